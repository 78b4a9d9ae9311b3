namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents values that specify where ads are positioned within the game view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top, according to Unity transforms.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom, according to Unity transforms.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top left of the viewable game area, according to Unity transforms. This is an Android
        /// only feature.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top right of the viewable game area, according to Unity transforms. This is an Android
        /// only feature.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom left of the viewable game area, according to Unity transforms. This is an
        /// Android only feature.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom right of the viewable game area, according to Unity transforms. This is an
        /// Android only feature.
        /// </summary>
        BottomRight,
    }
}
