namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Interface for banner ad listener.
    /// </summary>
    public interface IBannerAdListener
    {
        /// <summary>
        /// Called when banner is loaded
        /// </summary>
        void onBannerLoaded();

        /// <summary>
        /// Called when banner is failed to load
        /// </summary>
        void onBannerFailedToLoad();

        /// <summary>
        /// Called when banner is shown
        /// </summary>
        void onBannerShown();

        /// <summary>
        /// Called when banner is clicked
        /// </summary>
        void onBannerClicked();
    }
}
