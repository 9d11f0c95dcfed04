/*
 * Shows the pistol shelf: each row's owned count from column 0 under "PISTOLGUNS" and its price in
 * Sovereigns or Warbonds, chosen by WeaponType. OnEnable builds the pistol price list, Update
 * writes the labels once after StoreJson's fetch completes, and BtnClick records the tapped index
 * before opening the shared buy panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePistolCtrl : MonoBehaviour
{
    public Text[] pistolPriceText;
    public Text[] pistolGunCountText;

    private CommonController CommonControlObject;
    /// <summary>
    /// Flips to true after the first fill and is never cleared here, so the labels do not refresh
    /// on later enables.
    /// </summary>
    private bool IsValueUpdated;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessPistolGunPriceList();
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
        // A WeaponType of 0 sends the Sovereigns price with a last argument of 0; any other value
        // sends Warbonds with 1.
        if (PriceListScript.Instance.pistolGun[type].WeaponType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.pistolGun[type].SovereignsCount, 0, 0);
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.pistolGun[type].WarbondsCount, 0, 1);
        }
    }

    public void MDetailsUpdated()
    {
        // Row count follows pistolGunCountText, so pistolGun and pistolPriceText need at least
        // that many entries.
        for (int i = 0; i < pistolGunCountText.Length; i++)
        {
            pistolGunCountText[i].text = StoreDataBase.Instance.getUserDetilas("PISTOLGUNS", i, 0).ToString();
            if (PriceListScript.Instance.pistolGun[i].WeaponType == 0)
            {
                pistolPriceText[i].text = PriceListScript.Instance.pistolGun[i].SovereignsCount.ToString();
            }
            else
            {
                pistolPriceText[i].text = PriceListScript.Instance.pistolGun[i].WarbondsCount.ToString();
            }
        }
    }
}
