/*
 * Scene-side bridge to AdMobAds: it requests both ads on Start, destroys the banner when disabled
 * and shows the interstitial on demand.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour {

    void Start() {
        Singleton<AdMobAds>.Instance.RequestBanner();
        Singleton<AdMobAds>.Instance.RequestInterstitial();
    }

    void OnDisable() {
        Singleton<AdMobAds>.Instance.DestroyBanner();
    }

    public static void ShowInterstatialAd() {
        Singleton<AdMobAds>.Instance.ShowInterstitial();
    }
}
