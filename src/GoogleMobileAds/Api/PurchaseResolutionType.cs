namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Outcomes a purchase can be recorded with; Failure is declared first, so it is the default
    /// value.
    /// </summary>
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
