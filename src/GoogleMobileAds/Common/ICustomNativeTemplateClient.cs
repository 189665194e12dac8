/*
 * Contract for one native template ad: it returns the template id and the asset names, looks up
 * text or image bytes by asset key, and reports clicks on a named asset and impressions.
 */
using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for CustomeNativeTemplate ad client.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
