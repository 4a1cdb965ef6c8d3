namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contract for handling completed purchases, vetting product ids through IsValidPurchase and
    /// supplying an Android public key.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        
        void ProcessCompletedInAppPurchase
            (IInAppPurchaseResult result);
        
        bool IsValidPurchase(string sku);

        string AndroidPublicKey
        {
            get;
        }

    }
}
