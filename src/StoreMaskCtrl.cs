/*
 * Fills the mask shelf with each mask's owned count (column 0 under "MASK") and its price, and
 * opens the shared buy panel when a mask is tapped. Prices are built on enable, and the labels are
 * written once, on the first frame after StoreJson finishes fetching.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMaskCtrl : MonoBehaviour
{
    public Text[] maskPriceText;
    public Text[] maskCountText;

    private CommonController CommonControlObject;
    /// <summary>
    /// Set once the first fetch has been applied and not cleared afterward, so later enables do not
    /// rewrite the labels.
    /// </summary>
    private bool IsValueUpdated;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessMaskItemPriceList();
    }

    private void Update()
    {
        if (!IsValueUpdated && StoreJson.Instance.IsFetchCompleted)
        {
            IsValueUpdated = true;
            MDetailsUpdated();
        }
    }

    /// <summary>
    /// Passes 1 as the third argument, where the gun tables pass 0; the last argument is 1 when
    /// ItemType selects the Warbonds price.
    /// </summary>
    public void BtnClick(int type)
    {
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        if (PriceListScript.Instance.MaskItem[type].ItemType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.MaskItem[type].SovereignsCount, 1, 0);
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.MaskItem[type].WarbondsCount, 1, 1);
        }
    }

    public void MDetailsUpdated()
    {
        // The row count comes from maskCountText, so MaskItem and maskPriceText need at least as
        // many entries.
        for (int i = 0; i < maskCountText.Length; i++)
        {
            maskCountText[i].text = StoreDataBase.Instance.getUserDetilas("MASK", i, 0).ToString();
            if (PriceListScript.Instance.MaskItem[i].ItemType == 0)
            {
                maskPriceText[i].text = PriceListScript.Instance.MaskItem[i].SovereignsCount.ToString();
            }
            else
            {
                maskPriceText[i].text = PriceListScript.Instance.MaskItem[i].WarbondsCount.ToString();
            }
        }
    }
}
