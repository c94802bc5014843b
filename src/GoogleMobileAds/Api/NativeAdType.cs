namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Type for native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Ad type for ads which created from pre-defined template with custom assets
        /// provided from ad publishers.
        /// </summary>
        CustomTemplate
    }
}
