namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender choices for the Audience Network targeting API
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so a default Gender value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
