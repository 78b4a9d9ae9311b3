namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents gender options.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Represents a female gender.
        /// </summary>
        Female
    }
}
