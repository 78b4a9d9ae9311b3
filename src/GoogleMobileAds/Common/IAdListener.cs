namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Each member raises one ad lifecycle event toward Unity code. Implementers forward it to the
    /// matching handlers.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is clicked and a Uniform Resource Identifier (URI) click handler is
        /// about to be launched or a native application has been launched.
        /// </summary>
        void FireAdLeftApplication();

        /// <summary>
        /// Called when an ad opens within the client app, covering the screen. The opened ad
        /// retains the screen until the user has closed the ad.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is closed and placed back to the app screen.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad fails to load in Unity.
        /// </summary>
        /// <param name="message">Error message</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is loaded in Unity.
        /// </summary>
        void FireAdLoaded();
        void FireAdClosing();
    }
}
