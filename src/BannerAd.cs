/*
 * Starts the Google Mobile Ads SDK and shows a smart banner at the chosen position unless the
 * saved "ads" flag is nonzero; Remove sets that flag to 1 and destroys the banner, so later starts
 * skip it.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class BannerAd : MonoBehaviour
{
    public string appID = "";
    public string bannerID = "";

    private BannerView banner;
    public AdPosition position;

    private void Start()
    {
        MobileAds.Initialize(initStatus => { });
        if (PlayerPrefs.GetInt("ads") == 0)
        {
            Banner();
        }
    }

    public void Banner()
    {
        banner = new BannerView(bannerID, AdSize.SmartBanner,position);
        AdRequest request = new AdRequest.Builder().Build();
        banner.LoadAd(request);
        banner.Show();
    }

    public void Remove()
    {
        PlayerPrefs.SetInt("ads", 1);
        banner.Destroy();
    }

}
