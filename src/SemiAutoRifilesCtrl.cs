/*
 * Shows semi-auto rifle prices and owned counts in the store and opens the buy panel for a chosen
 * slot. OnEnable re-parses the semi-auto price table, Update waits for StoreJson to report its
 * fetch complete before filling the texts once, and BtnClick passes the slot's price and currency
 * to StoreUiCtrl.
 */
using UnityEngine;
using UnityEngine.UI;
public class SemiAutoRifilesCtrl : MonoBehaviour
{

    public Text[] semiRiflePriceText;
    public Text[] semiRifleGunCountText;

    CommonController CommonControlObject;

    void Awake()
    {

        // Looked up once by type; BtnClick needs it, so a CommonController must exist when this
        // wakes.
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));

    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessSemiAutoPriceList();
        

    }
    /// <summary>
    /// Stays true after the first fill and is never cleared, so later re-enables re-parse prices
    /// but do not refresh the texts.
    /// </summary>
    bool IsValueUpdated;
    // Update is called once per frame
    void Update()
    {
        if (!IsValueUpdated)
        {
            if (StoreJson.Instance.IsFetchCompleted)
            {
                IsValueUpdated = true;
                MDetailsUpdated();
            }
               
        }
    }
    public void BtnClick(int type)
    {
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;

        // WeaponType 0 charges the Sovereigns price with last argument 0; any other value charges
        // Warbonds with 1. The float price is cast to int, so 12.9 becomes 12.
        if (PriceListScript.Instance.SemiAutoGun[type].WeaponType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0,
                                                       (int)PriceListScript.Instance.SemiAutoGun[type].SovereignsCount,
                                                        0, 0);
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0,
                                                       (int)PriceListScript.Instance.SemiAutoGun[type].WarbondsCount,
                                                       0, 1);
        }


    }

    public void MDetailsUpdated()
    {
        // Fills exactly four slots, so both Text arrays and SemiAutoGun need at least four
        // elements.
        for (int i = 0; i < 4; i++)
        {
            semiRifleGunCountText[i].text = StoreDataBase.Instance.getUserDetilas("SEMIRIFLEGUNS", i).ToString();

            if (PriceListScript.Instance.SemiAutoGun[i].WeaponType == 0)
            {
                semiRiflePriceText[i].text = PriceListScript.Instance.SemiAutoGun[i].SovereignsCount.ToString();
            }
            else
            {
                semiRiflePriceText[i].text = PriceListScript.Instance.SemiAutoGun[i].WarbondsCount.ToString();
            }



        }
    }


}
