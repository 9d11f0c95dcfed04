/*
 * Shows the helmet rows of the store and sends a clicked helmet to the shared buy panel. Enabling
 * the panel asks PriceListScript to build its helmet price list; Update then waits until StoreJson
 * reports its fetch complete and fills every row once, with the owned count from the HELMET table
 * and the price in sovereigns or war bonds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists helmets with owned counts and prices; the number of rows follows the length of
/// helmetCountText, which must not be longer than HelmetItem or helmetPriceText.
/// </summary>
public class StoreHelmetCtrl : MonoBehaviour
{
    public Text[] helmetPriceText;
    public Text[] helmetCountText;

    private CommonController CommonControlObject;
    /// <summary>
    /// Set after the first fill and never cleared here, so Update fills the rows at most once while
    /// this component lives.
    /// </summary>
    private bool IsValueUpdated;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController));
    }

    public void OnEnable()
    {
        PriceListScript.Instance.ProcessHelmetItemPriceList();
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
        // ItemType 0 prices the helmet in sovereigns and passes 0 as the last BuyPanelFn argument;
        // any other ItemType uses war bonds and passes 1.
        if (PriceListScript.Instance.HelmetItem[type].ItemType == 0)
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.HelmetItem[type].SovereignsCount, 1, 0);
        }
        else
        {
            CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.HelmetItem[type].WarbondsCount, 1, 1);
        }
    }

    public void MDetailsUpdated()
    {
        for (int i = 0; i < helmetCountText.Length; i++)
        {
            helmetCountText[i].text = StoreDataBase.Instance.getUserDetilas("HELMET", i, 0).ToString();
            if (PriceListScript.Instance.HelmetItem[i].ItemType == 0)
            {
                helmetPriceText[i].text = PriceListScript.Instance.HelmetItem[i].SovereignsCount.ToString();
            }
            else
            {
                helmetPriceText[i].text = PriceListScript.Instance.HelmetItem[i].WarbondsCount.ToString();
            }
        }
    }
}
