namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender enum.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is member zero, so an unset field defaults to it.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
