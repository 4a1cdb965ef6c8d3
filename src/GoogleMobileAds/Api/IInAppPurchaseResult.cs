namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A completed purchase result that exposes its product id and a FinishPurchase step.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        string ProductId
        {
            get;
        }
        void FinishPurchase();
    }
}
