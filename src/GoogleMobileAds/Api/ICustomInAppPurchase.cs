namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A purchase, identified by product id, whose outcome is reported through RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {

        string ProductId {
            get;
        }

        void RecordResolution(
            PurchaseResolutionType resolution);

    }
}
