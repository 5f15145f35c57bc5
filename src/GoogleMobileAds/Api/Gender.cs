namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates the available gender values for ad targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>Unknown gender setting.</summary>
        Unknown = 0,

        /// <summary>Male gender identification for ad targeting.</summary>
        Male = 1,

        /// <summary>Female gender identification for ad targeting.</summary>
        Female = 2
    }
}
