// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): ads are not rebuilt. Nothing is
// loaded from a network; a loaded ad prints what a player would see when it is shown or hidden.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public enum AdPosition
    {
        TopLeft,
        TopRight
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        AdPosition position;
        bool loaded;
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            // The ad counts as loaded at once, with no network. The real SDK loads asynchronously
            // and can fail.
            loaded = true;
        }

        public void Show()
        {
            Set(true);
        }

        public void Hide()
        {
            Set(false);
        }

        void Set(bool value)
        {
            if (loaded && shown != value)
            {
                shown = value;
                Console.WriteLine("ad: banner at " + position + (value ? " shown" : " hidden"));
            }
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            // IsLoaded turns true right after LoadAd here. The real SDK reports true only once an
            // asynchronous load succeeds.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("ad: interstitial shown");
            }
        }
    }
}
