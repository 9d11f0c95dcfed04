/*
 * Runs the sub-machine gun shelf: three rows of owned count (column 0 under "SUB_MACHINEGUNS") and
 * price, filled once after StoreJson finishes fetching. A tap can advance the store tutorial,
 * hands this table to the store UI controller, records the tapped index, and opens the shared buy
 * panel with the price that WeaponType picks.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreSMGTable : MonoBehaviour
{
    public Text[] PriceText;
    public Text[] GunCount;

    private CommonController CommonControlObject;
    /// <summary>
    /// Holds this same component, set in Awake, and is what BtnClick hands to DataFromTableSMGun.
    /// </summary>
    private StoreSMGTable SMGTableScript;

    private bool IsValueUpdated;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
        SMGTableScript = this;
    }

    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessSubMachineGunPriceList();
    }

    private void Update()
    {
        if (!IsValueUpdated && StoreJson.Instance.IsFetchCompleted)
        {
            IsValueUpdated = true;
            MDetailsUpdated();
        }
    }

    public void BtnClick(int type)
    {
        // When the saved tutorial level is 2, the tutorial action with argument 3 runs before the
        // purchase UI opens.
        if(PlayerPrefs.GetInt("ttLevel") == 2)
        {
            CommonControlObject.StoreUiCtrl.TutorialActions(3);
        }
        CommonControlObject.StoreUiCtrl.DataFromTableSMGun(SMGTableScript);
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        if (PriceListScript.Instance.SubMachineGunGun[type].WeaponType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.SubMachineGunGun[type].SovereignsCount, 0, 0);
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.SubMachineGunGun[type].WarbondsCount, 0, 1);
        }
    }

    public void MDetailsUpdated()
    {

        // Fixed at three rows, so PriceText, GunCount and SubMachineGunGun need at least three
        // entries.
        for (int i = 0; i < 3; i++)
        {           
            GunCount[i].text = StoreDataBase.Instance.getUserDetilas("SUB_MACHINEGUNS", i, 0).ToString();
            if (PriceListScript.Instance.SubMachineGunGun[i].WeaponType == 0)
            {
                PriceText[i].text = PriceListScript.Instance.SubMachineGunGun[i].SovereignsCount.ToString();
            }
            else
            {
                PriceText[i].text = PriceListScript.Instance.SubMachineGunGun[i].WarbondsCount.ToString();
            }
        }
    }

}
