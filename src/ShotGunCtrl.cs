/*
 * Keeps the two shotgun store slots showing price and owned count and opens the buy panel for a
 * chosen slot. OnEnable re-parses the shotgun table, Update fills the texts once after StoreJson
 * finishes fetching, and BtnClick sends the slot's price and currency to StoreUiCtrl.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShotGunCtrl : MonoBehaviour {

    public Text[] shotGunPriceText;
    public Text[] shotGunCountText;

    CommonController CommonControlObject;

    void Awake()
    {

        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));

    }
    public void OnEnable()
    {

        PriceListScript.Instance.ProcessShotGunPriceList();
    }
    /// <summary>
    /// Set once and never cleared, so the texts are filled a single time per component.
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

        // WeaponType 0 sends the Sovereigns price with last argument 0, else the Warbonds price
        // with 1; the cast to int drops any fraction.
        if (PriceListScript.Instance.ShotGunGun[type].WeaponType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0,
                                                       (int)PriceListScript.Instance.ShotGunGun[type].SovereignsCount,
                                                        0, 0);
          
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0,
                                                       (int)PriceListScript.Instance.ShotGunGun[type].WarbondsCount,
                                                       0, 1);

        }


    }

    public void MDetailsUpdated()
    {
        // Reads slots 0 and 1 only; both Text arrays and ShotGunGun need two elements.
        for (int i = 0; i < 2; i++)
        {
            shotGunCountText[i].text = StoreDataBase.Instance.getUserDetilas("SHOTGUNS", i).ToString();

            if (PriceListScript.Instance.ShotGunGun[i].WeaponType == 0)
            {
                shotGunPriceText[i].text = PriceListScript.Instance.ShotGunGun[i].SovereignsCount.ToString();
            }
            else
            {
                shotGunPriceText[i].text = PriceListScript.Instance.ShotGunGun[i].WarbondsCount.ToString();
            }



        }
    }
}
