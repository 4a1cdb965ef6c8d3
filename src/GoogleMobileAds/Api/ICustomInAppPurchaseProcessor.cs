namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contract for an object that is handed a custom in-app purchase to process.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
