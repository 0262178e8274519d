using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Shows the banner and interstitials while ads are visible; "ADS" is "NO" once remove ads is bought.
/// </summary>
public class AdmobManagar : MonoBehaviour
{
    public static AdmobManagar Inst;
    internal bool isAdsVisible;
    internal BannerView banner = new BannerView();
    internal InterstitialAd interstitial = new InterstitialAd();

    void Awake()
    {
        Inst = this;
        isAdsVisible = PlayerPrefs.GetString("ADS", "YES") == "YES";
    }

    void Start()
    {
        if (isAdsVisible)
        {
            banner.Show();
        }
    }

    internal void ShowInterstial()
    {
        if (isAdsVisible)
        {
            interstitial.Show();
        }
    }

    internal void HideBanner()
    {
        banner.Hide();
    }
}
