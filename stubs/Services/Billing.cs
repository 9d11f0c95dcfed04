// Stands in for the app store's billing service (real-money in-app purchases). It serves the
// products' price strings from its catalogue file (a setting) and takes purchase requests. No
// payment can be made here: every purchase answers unpaid, unless a test has first approved that
// product itself with ApproveNext (as a store's test sandbox would). Every request is kept.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

public static class Billing
{
    /// <summary>The catalogue: a JSON object of product id and price string (the host sets the path).</summary>
    public static string CatalogFile = "Billing/products.json";

    /// <summary>The product ids asked for, in order.</summary>
    public static readonly List<string> Requests = new List<string>();

    static readonly List<string> approved = new List<string>();

    /// <summary>For tests only: the next purchase of this product answers paid.</summary>
    public static void ApproveNext(string productId)
    {
        approved.Add(productId);
    }

    /// <summary>Answers the price string of each product the catalogue holds.</summary>
    public static void FetchPrices(string[] productIds, Action<string, string> onPrice)
    {
        JsonData catalog = JsonMapper.ToObject(File.ReadAllText(CatalogFile));
        foreach (string productId in productIds)
        {
            if (catalog.Keys.Contains(productId)) onPrice(productId, catalog[productId].ToString());
        }
    }

    public static void Purchase(string productId, Action<string> onPaid, Action<string, string> onFailed)
    {
        Requests.Add(productId);
        if (approved.Remove(productId))
        {
            onPaid(productId);
        }
        else
        {
            onFailed(productId, "unpaid");
        }
    }
}
