using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;
using Common;

/// <summary>
/// The store's product ids, read from StreamingAssets/ShopProducts.json, and their prices.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
    public Dictionary<string, string> productPrices = new Dictionary<string, string>();
    string[] m_productIds = JsonMapper.ToObject<string[]>(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "ShopProducts.json")));

    public string GetIOSProductIds()
    {
        return string.Join(",", m_productIds);
    }

    public string GetAndroidProductIds(bool firstHalf)
    {
        int half = m_productIds.Length / 2;
        return firstHalf ? string.Join(",", m_productIds, 0, half) : string.Join(",", m_productIds, half, m_productIds.Length - half);
    }

    // result is a JSON object of product id to price.
    public void RefreshProductPriceInfo(string result)
    {
        JsonData prices = JsonMapper.ToObject(result);
        foreach (string productId in prices.Keys)
        {
            productPrices[productId] = prices[productId].ToString();
        }
    }
}
