namespace AdColony
{
    /// <summary>
    /// Ad zone type.
    /// </summary>
    public enum AdZoneType {
        /// <summary>
        /// Implicit values run 0 to 2 in declaration order, so reordering changes them.
        /// </summary>
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    };

    /// <summary>
    /// Ad in app purchase action types.
    /// </summary>
    public enum AdsIAPEngagementType {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    };
}
