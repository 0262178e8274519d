// Stand-in for the ad network: a banner that is shown and hidden and an interstitial that is shown,
// each logged; no ad is fetched.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public bool visible;

        public void Show()
        {
            visible = true;
            Debug.Log("Ads: banner shown");
        }

        public void Hide()
        {
            visible = false;
            Debug.Log("Ads: banner hidden");
        }
    }

    public class InterstitialAd
    {
        public int shown;

        public void Show()
        {
            shown++;
            Debug.Log("Ads: interstitial shown");
        }
    }
}
