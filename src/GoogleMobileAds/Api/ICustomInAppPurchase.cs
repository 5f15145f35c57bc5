namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the resolution of the IAP.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Purchase flow failure.
        /// </summary>
        Failure,

        /// <summary>
        /// Purchase flow success.
        /// </summary>
        Success,

        /// <summary>
        /// Cancelled purchase flow.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The Google Play product is invalid.
        /// </summary>
        InvalidProduct
    }

    /// <summary>
    /// Represents an in-app purchase offered by an ad.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the in-app purchase product identifier.
        /// </summary>
        /// <value>The in app purchase product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// This method records the resolution of the user's in-app purchase attempt.
        /// </summary>
        /// <param name="resolution">The resolution of the in-app purchase attempt.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
