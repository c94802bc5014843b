/*
 * Reads a loaded custom-template native ad: template id, asset names, text and image bytes by key,
 * plus click and impression reporting.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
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
