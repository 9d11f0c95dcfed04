/*
 * Shows the rifle shelf, pairing each rifle's owned count from column 0 under "RIFLEGUNS" with its
 * price in Sovereigns or Warbonds. Prices are built on enable, the labels are filled once after
 * StoreJson's fetch completes, and a tap stores the index in the store UI controller before
 * opening the shared buy panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreRifleGuns : MonoBehaviour
{

    public Text[] rPriceText;
    public Text[] rGunCountText;

    private CommonController CommonControlObject;
    /// <summary>
    /// Guards the one-time label fill in Update; nothing here sets it back to false.
    /// </summary>
    private bool IsValueUpdated;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessRifilePriceList();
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
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        // The price sent depends on WeaponType: 0 sends Sovereigns with a last argument of 0,
        // anything else sends Warbonds with 1.
        if (PriceListScript.Instance.RifileGunGunPricrData[type].WeaponType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.RifileGunGunPricrData[type].SovereignsCount, 0, 0);
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.RifileGunGunPricrData[type].WarbondsCount, 0, 1);
        }
    }

    public void MDetailsUpdated()
    {
       
        // Fixed at four rows rather than an array length, so both label arrays and the rifle price
        // data need at least four entries.
        for (int i = 0; i < 4; i++)
        {
            rGunCountText[i].text = StoreDataBase.Instance.getUserDetilas("RIFLEGUNS", i,0).ToString();
            if (PriceListScript.Instance.RifileGunGunPricrData[i].WeaponType == 0)
            {
                rPriceText[i].text = PriceListScript.Instance.RifileGunGunPricrData[i].SovereignsCount.ToString();
            }
            else
            {
                rPriceText[i].text = PriceListScript.Instance.RifileGunGunPricrData[i].WarbondsCount.ToString();
            }
        }
    }
}
