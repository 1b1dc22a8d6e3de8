using UnityEngine;

public class InApp_Manager : MonoBehaviour
{
    public static InApp_Manager instance;

    void Awake()
    {
        instance = this;
    }

    public bool checkValidPurchase(string productId)
    {
        return Store.HasReceipt(productId);
    }

    /// <summary>
    /// Ad removal is recorded only when the store says the purchase succeeded.
    /// </summary>
    public void Buy_noAds()
    {
        Store.Purchase("noads", success =>
        {
            if (success)
                Elnovexlocal.Ads_purchase = true;
        });
    }
}
