/*
 * Shows armor store prices and owned counts, and opens the buy panel for a chosen armor item.
 * Enabling asks for the armor price list to be processed, and Update fills the labels once the
 * store fetch completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreArmorCtrl : MonoBehaviour {

    public Text[] ArmorPriceText;
    public Text[] ArmorCountText;
    CommonController CommonControlObject;
    /// <summary>
    /// Set once and never cleared, so the labels are filled only once per component, even if it is
    /// re-enabled.
    /// </summary>
    bool IsValueUpdated;

    // Use this for initialization
    void Awake () {
		CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));
    }

    public void OnEnable(){
        PriceListScript.Instance.ProcessArmourItemPriceList();
    }

    // Update is called once per frame
    void Update () {
        if (!IsValueUpdated && StoreJson.Instance.IsFetchCompleted) {
            IsValueUpdated = true;
            MDetailsUpdated();
        }
    }

    public void BtnClick(int type){
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        // ItemType 0 sends the Sovereigns price with currency flag 0, and any other type sends the
        // Warbonds price with flag 1.
        if(PriceListScript.Instance.ArmourItem[type].ItemType == 0){
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.ArmourItem[type].SovereignsCount, 1, 0);
        }else{
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.ArmourItem[type].WarbondsCount, 1, 1);
        }
    }

    public void MDetailsUpdated(){
        // ArmorCountText's length sets the loop, so ArmorPriceText and ArmourItem need at least as
        // many entries.
        for(int i=0;i<ArmorCountText.Length;i++){
            ArmorCountText[i].text = StoreDataBase.Instance.getUserDetilas("ARMOR",i,0)+"";
            if(PriceListScript.Instance.ArmourItem[i].ItemType == 0){
                ArmorPriceText[i].text = PriceListScript.Instance.ArmourItem[i].SovereignsCount+"";
            }else{
                ArmorPriceText[i].text = PriceListScript.Instance.ArmourItem[i].WarbondsCount+"";
            }
        }
    }
}
