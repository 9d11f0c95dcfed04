/*
 * Runs the squad-mate supplies shelf, which shows one category at a time alongside cash and gold
 * currency rows. The category is grenades, bayonets or perks, read from the PlayerPrefs key
 * "GunType" as 13, 14 or 15. OnEnable reloads StoreJson prices, builds the price list for that
 * category only and clears IsValueUpdated. Update then waits for StoreJson's fetch to complete and
 * fills the currency rows plus the chosen category once per enable. Taps record the row in
 * selectedItem and SelectGunNo before opening the shared buy panel, and the collect effects later
 * read selectedItem to show the matching effect object for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreSquadMateItemsCtrl : MonoBehaviour
{
    public Text[] grenadePriceText;
    public Text[] grenadeCountText;

    public Text[] bayonetPriceText;
    public Text[] bayonetCountText;

    public Text[] perksPriceText;
    public Text[] perksCountText;

    public Text[] cashPriceText;
    public Text[] cashCountText;

    public Text[] goldPriceText;
    public Text[] goldCountText;


    private CommonController CommonControlObject;
   
    public GameObject[] goldCollectEffect;
    public GameObject[] perksCollectEffect;

    private int selectedItem;

    /// <summary>
    /// Cached at enable, so changing "GunType" while the shelf is open has no effect until the next
    /// enable.
    /// </summary>
    int selectItemType;

    /// <summary>
    /// Starts true so Update does nothing before OnEnable has chosen a category. OnEnable clears it
    /// each time, so unlike the gun tables this shelf refreshes its labels on every reopen.
    /// </summary>
    private bool IsValueUpdated = true;

    void Awake()
    {
        CommonControlObject = (CommonController)FindObjectOfType(typeof(CommonController)); ;
    }

    public void OnEnable()
    {
        selectItemType = PlayerPrefs.GetInt("GunType");
        StoreJson.Instance.ProcessPriceList();
        // Any value other than 13, 14 or 15 builds no category list; Update still fills the cash
        // and gold rows.
        switch (selectItemType)
        {
            case 13:
                PriceListScript.Instance.ProcessGrenadeItemPriceList();
                break;
            case 14:
                PriceListScript.Instance.ProcessBayonertItemPriceList();
                break;
            case 15:
                PriceListScript.Instance.ProcessPerksItemPriceList();
                break;
            default:
                break;
        }
        IsValueUpdated = false;

      
    }

    private void Update()
    {

        if (!IsValueUpdated && StoreJson.Instance.IsFetchCompleted)
        {
            IsValueUpdated = true;
            cashDttailUpdated();
            GoldDttailUpdated();
            switch (selectItemType)
            {
                case 13:
                    GDetailsUpdated();
                    break;
                case 14:
                    BDetailsUpdated();
                    break;
                case 15:
                    perksDetailsUpdated();
                    break;
                default:
                    break;
            }
        }
    }

    public void BtnClick(int type)
    {
        selectedItem = type;
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        // With "storeTut" still 0, the tap hides tutorial popup 2 and shows the tutorial buy
        // button.
        if(PlayerPrefs.GetInt("storeTut") == 0)
        {
            CommonControlObject.StoreUiCtrl.tutorialPopUp[2].SetActive(false);
            CommonControlObject.StoreUiCtrl.TutGunBuyBtn.SetActive(true);
        }
        switch (selectItemType)
        {          
            case 13:
                if (PriceListScript.Instance.GrenadeItem[type].ItemType == 0)
                {
                    CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.GrenadeItem[type].SovereignsCount, 1, 0);
                }
                else
                {
                    CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.GrenadeItem[type].WarbondsCount, 1, 1);
                }
                break;
            case 14:
                if (PriceListScript.Instance.BayonetItem[type].ItemType == 0)
                {
                    CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.BayonetItem[type].SovereignsCount, 1, 0);
                }
                else
                {
                    CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.BayonetItem[type].WarbondsCount, 1, 1);
                }
                break;
            case 15:
                // Perks rows 0 and 1 are swapped here: tapping row 0 prices PerksItem[1] and row 1
                // prices PerksItem[0], while rows 2 and up map directly. selectedItem and
                // SelectGunNo already hold the unswapped row.
                if (type == 0)
                {
                    type = 1;
                }
                else if (type == 1)
                {
                    type = 0;
                }
                if (PriceListScript.Instance.PerksItem[type].ItemType == 0)
                {
                    CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.PerksItem[type].SovereignsCount, 1, 0);
                }
                else
                {
                    CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)PriceListScript.Instance.PerksItem[type].WarbondsCount, 1, 1);
                }
                break;
            case 16:
                // Passes the row index itself as the second argument rather than a price from a
                // list.
                CommonControlObject.StoreUiCtrl.BuyPanelFn(0, type, 1, 0);
                break;
            case 17:
                // Gold reads the shared currency table at index type and passes its war-bond
                // price with flag 1, the price the gold rows show.
                CommonControlObject.StoreUiCtrl.BuyPanelFn(0, (int)StoreJson.Instance.CurrencyPricrData[type].Sovereignsprice, 1, 1);
                break;
        }

    }

    /// <summary>
    /// Sends the row index as the second argument with a first argument of 1, unlike the category
    /// taps, which use 0.
    /// </summary>
    public void CashBtnClick(int type)
    {
        selectedItem = type;
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        CommonControlObject.StoreUiCtrl.BuyPanelFn(1, type, 1, 1);
    }

    /// <summary>
    /// Reads the same currency row as case 17 in BtnClick, but opens the panel with a first
    /// argument of 1.
    /// </summary>
    public void GoldBtnClick(int type)
    {
        selectedItem = type;
        CommonControlObject.StoreUiCtrl.SelectGunNo = type;
        CommonControlObject.StoreUiCtrl.BuyPanelFn(1, (int)StoreJson.Instance.CurrencyPricrData[type].Sovereignsprice, 1, 1);
    }

    public void GDetailsUpdated()
    {
        for (int i = 0; i < grenadeCountText.Length; i++)
        {
            grenadeCountText[i].text = StoreDataBase.Instance.getUserDetilas("GRENADE", i, 0).ToString();
            if (PriceListScript.Instance.GrenadeItem[i].ItemType == 0)
            {
                grenadePriceText[i].text = PriceListScript.Instance.GrenadeItem[i].SovereignsCount.ToString();
            }
            else
            {
                grenadePriceText[i].text = PriceListScript.Instance.GrenadeItem[i].WarbondsCount.ToString();
            }
        }
    }

    public void BDetailsUpdated()
    {
        for (int i = 0; i < bayonetCountText.Length; i++)
        {
            bayonetCountText[i].text = StoreDataBase.Instance.getUserDetilas("OTHERS", i, 0).ToString();
            if (PriceListScript.Instance.BayonetItem[i].ItemType == 0)
            {
                bayonetPriceText[i].text = PriceListScript.Instance.BayonetItem[i].SovereignsCount.ToString();
            }
            else
            {
                bayonetPriceText[i].text = PriceListScript.Instance.BayonetItem[i].WarbondsCount.ToString();
            }
        }
    }

    public void perksDetailsUpdated()
    {
        for (int i = 0; i < perksCountText.Length; i++)
        {
            perksCountText[i].text = CommonControlObject.StoreUiCtrl.perkscount(i).ToString(); ;
            if (PriceListScript.Instance.PerksItem[i].ItemType == 0)
            {
                perksPriceText[i].text = PriceListScript.Instance.PerksItem[i].SovereignsCount.ToString();
            }
            else
            {
                perksPriceText[i].text = PriceListScript.Instance.PerksItem[i].WarbondsCount.ToString();
            }
        }
    }

    /// <summary>
    /// Each cash row shows that row's Warbonds count with a suffix, e.g. a count of 500 reads "500
    /// WAR BONDS".
    /// </summary>
    public void cashDttailUpdated()
    {
        for (int i = 0; i < cashPriceText.Length; i++)
        {
            cashCountText[i].text = StoreJson.Instance.CurrencyPricrData[i].WarbondsCount.ToString() + " WAR BONDS";
        }
    }

    /// <summary>
    /// The row count is taken from cashPriceText, so both gold label arrays need at least that many
    /// entries; the price label gets Sovereignsprice and the count label gets SovereignsCount with
    /// a suffix.
    /// </summary>
    public void GoldDttailUpdated()
    {
        for (int i = 0; i < cashPriceText.Length; i++)
        {
            goldPriceText[i].text = StoreJson.Instance.CurrencyPricrData[i].Sovereignsprice.ToString();
            goldCountText[i].text = StoreJson.Instance.CurrencyPricrData[i].SovereignsCount.ToString() + " SOVEREIGNS";
        }
    }

    /// <summary>
    /// Stops the named coroutine before starting it again, so a second purchase within three
    /// seconds restarts the timer instead of running two timers at once.
    /// </summary>
    public void BuyPerks()
    {
        StopCoroutine("perksCollectEffectAnim");
        StartCoroutine("perksCollectEffectAnim");
    }

    /// <summary>
    /// Starts the gold collect effect and updates no labels; the stop-then-start order restarts a
    /// running effect timer.
    /// </summary>
    public void goldDttailUpdated()
    {
        StopCoroutine("goldCollectEffectAnim");
        StartCoroutine("goldCollectEffectAnim");
    }
    /// <summary>
    /// Reads selectedItem when it turns the effect on and again when it turns it off, so the index
    /// must be valid for goldCollectEffect.
    /// </summary>
    IEnumerator goldCollectEffectAnim()
    {
        goldCollectEffect[selectedItem].SetActive(true);
        yield return new WaitForSeconds(3);
        goldCollectEffect[selectedItem].SetActive(false);
    }
    /// <summary>
    /// Shows the perks effect for the last tapped row for three seconds; perksCollectEffect needs
    /// an entry at selectedItem.
    /// </summary>
    IEnumerator perksCollectEffectAnim()
    {
        perksCollectEffect[selectedItem].SetActive(true);
        yield return new WaitForSeconds(3);
        perksCollectEffect[selectedItem].SetActive(false);
    }
}
