/*
 * Contract for global setup: initialize with an app id, set the app's volume or mute it, and
 * toggle pausing on iOS when backgrounded.
 */
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for MobileAds client.
    /// </summary>
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
