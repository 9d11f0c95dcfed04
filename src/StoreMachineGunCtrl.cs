/*
 * Lists six machine guns in the store, showing each gun's owned count and price and routing a tap
 * to the shared buy panel. OnEnable asks PriceListScript to build the machine gun price list, and
 * Update waits until StoreJson reports its fetch complete before filling the labels once. BtnClick
 * records the chosen index in the store UI controller, then opens the buy panel with a first
 * argument of 1 when the stored count is 0 and 2 otherwise. It passes the Sovereigns or Warbonds
 * price, as WeaponType picks.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMachineGunCtrl : MonoBehaviour
{
    public Text[] mPriceText;
    public Text[] mGunCountText;
    private CommonController CommonControlObject;

    /// <summary>
    /// Never reset in this class, so the labels are filled only on the first completed fetch seen
    /// while this component lives.
    /// </summary>
    private bool IsValueUpdated;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessPriceList();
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
        if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", type, 0)) == 0)
        {
            if (PriceListScript.Instance.MachineGunPricrData[type].WeaponType == 0)
            {
                // The last argument is 0 alongside a Sovereigns price and 1 alongside a Warbonds
                // price, the same pairing used in the owned branch below.
                CommonControlObject.StoreUiCtrl.BuyPanelFn(1, System.Convert.ToInt32(PriceListScript.Instance.MachineGunPricrData[type].SovereignsCount), 0, 0);
            }
            else
            {
                CommonControlObject.StoreUiCtrl.BuyPanelFn(1, System.Convert.ToInt32(PriceListScript.Instance.MachineGunPricrData[type].WarbondsCount), 0, 1);
            }
        }
        else
        {
            // Only indices 0 to 3 drive the equip panel: it opens when the tapped gun is not the
            // one saved under "GunEquiped".
            if (type < 4)
            {
                if (type != PlayerPrefs.GetInt("GunEquiped"))
                {
                    CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(true);
                }
                else
                {
                    CommonControlObject.StoreUiCtrl.GunEquipPanel.SetActive(false);
                }
            }
            if (PriceListScript.Instance.MachineGunPricrData[type].WeaponType == 0)
            {
                CommonControlObject.StoreUiCtrl.BuyPanelFn(2, System.Convert.ToInt32(PriceListScript.Instance.MachineGunPricrData[type].SovereignsCount), 0, 0);
            }
            else
            {
                CommonControlObject.StoreUiCtrl.BuyPanelFn(2, System.Convert.ToInt32(PriceListScript.Instance.MachineGunPricrData[type].WarbondsCount), 0, 1);
            }
        }
    }

    public void MDetailsUpdated()
    {
        for (int i = 0; i < 6; i++)
        {
            mGunCountText[i].text = StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", i, 0).ToString();
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so gun 0 shows as equipped before
        // anything is saved.
        int Aii = PlayerPrefs.GetInt("GunEquiped");
        for (int i = 0; i < 6; i++)
        {
            // The equipped check comes first, so the equipped gun reads "EQUIPED" even when it has
            // a price; other owned guns get an empty price label.
            if (i == Aii)
            {
                mPriceText[i].text = "EQUIPED";
            }
            else if (System.Convert.ToInt16(StoreDataBase.Instance.getUserDetilas("MACHINEGUNS", i, 0)) == 0)
            {
                if (PriceListScript.Instance.MachineGunPricrData[i].WeaponType == 0)
                {
                    mPriceText[i].text = PriceListScript.Instance.MachineGunPricrData[i].SovereignsCount.ToString();
                }
                else
                {
                    mPriceText[i].text = PriceListScript.Instance.MachineGunPricrData[i].WarbondsCount.ToString();
                }
            }
            else
            {
                mPriceText[i].text = string.Empty;
            }
        }
    }
}
