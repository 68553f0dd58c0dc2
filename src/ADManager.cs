using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Ad manager kept across scene loads: a banner at the top left, one at the top right, and an
/// interstitial shown on a level's result or pause, on back presses and on exit.
/// </summary>
public class ADManager : MonoBehaviour
{
    public string bannerId;
    public string interstitialId;

    BannerView bannerTopLeft;
    BannerView bannerTopRight;
    InterstitialAd interstitial;
    static ADManager instance;
    public static ADManager Instance{get{return instance;}}

    void Awake()
    {
        // The Menu scene holds a copy each time it loads; the first one stays.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        bannerTopLeft = new BannerView(bannerId, AdSize.Banner, AdPosition.TopLeft);
        bannerTopLeft.LoadAd(new AdRequest.Builder().Build());
        bannerTopRight = new BannerView(bannerId, AdSize.Banner, AdPosition.TopRight);
        bannerTopRight.LoadAd(new AdRequest.Builder().Build());
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// An interstitial is shown once, so the next one is requested straight after.
    /// </summary>
    void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        RequestInterstitial();
    }

    public void ShowBannerTopLeft()
    {
        bannerTopLeft.Show();
    }

    public void ShowBannerTopRight()
    {
        bannerTopRight.Show();
    }

    public void HideBannerTopLeft()
    {
        bannerTopLeft.Hide();
    }

    public void HideBannerTopRight()
    {
        bannerTopRight.Hide();
    }

    public void GamePlay()
    {
        ShowInterstitial();
    }

    public void BackPress()
    {
        ShowInterstitial();
    }

    public void Exit()
    {
        ShowInterstitial();
    }
}
