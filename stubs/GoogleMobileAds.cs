// Stand-in for the Google Mobile Ads banner: no ad is fetched or drawn. A banner keeps its size and
// whether it is shown, and a load request raises OnAdLoaded.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public int Width, Height;
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        public AdSize Size;
        public bool IsShown;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { Size = adSize; }

        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);
        public void Show()
        {
            IsShown = true;
            UnityEngine.Debug.Log("Banner shown, " + Size.Width + "x" + Size.Height);
        }

        public void Hide()
        {
            IsShown = false;
            UnityEngine.Debug.Log("Banner hidden");
        }
    }
}
