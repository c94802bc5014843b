/*
 * Contract for starting the mobile ads SDK with an app id.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}
