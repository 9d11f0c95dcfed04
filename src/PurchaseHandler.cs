using UnityEngine;

/// <summary>
/// Buys the real-money war-bond packs ("zwarpack1" to "zwarpack3") through the billing service.
/// On start it keeps each pack's store price as PlayerPrefs "Price0" to "Price2", which the buy
/// panel shows. A paid pack is handed to the store as its index (pack 1 is 0), and
/// StoreUICtrl.PurchaseSucces credits its war bonds.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
    static readonly string[] productIds = { "zwarpack1", "zwarpack2", "zwarpack3" };

    void Start()
    {
        Billing.FetchPrices(productIds, (productId, price) =>
        {
            PlayerPrefs.SetString("Price" + System.Array.IndexOf(productIds, productId), price);
        });
    }

    public void Purchase(string productId)
    {
        Billing.Purchase(productId, OnPurchased, OnFailed);
    }

    void OnPurchased(string productId)
    {
        StoreUICtrl store = (StoreUICtrl)FindObjectOfType(typeof(StoreUICtrl));
        store.PurchaseSucces(System.Array.IndexOf(productIds, productId));
    }

    void OnFailed(string productId, string reason)
    {
        Debug.Log("Purchase failed: " + productId + " " + reason);
    }
}
