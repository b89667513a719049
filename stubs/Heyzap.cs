// Stand-in for the Heyzap ad service: no ad is shown. An ad is available once fetched; a shown
// rewarded ad reports its result to the display listener, incomplete where HEYZAP_INCOMPLETE=1 says
// the viewer closed it early (tests set viewerClosesEarly).
namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static bool started;

        public static void Start(string publisherId, int options) { started = true; }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;
        public static int shown;

        public static void Fetch() { fetched = true; }
        public static bool IsAvailable() => fetched;
        public static void Show()
        {
            if (!fetched) return;
            shown++;
            UnityEngine.Debug.Log("Heyzap interstitial shown");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        static bool fetched;
        public static bool viewerClosesEarly = System.Environment.GetEnvironmentVariable("HEYZAP_INCOMPLETE") == "1";

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
        public static void Fetch() { fetched = true; }
        public static bool IsAvailable() => fetched;

        public static void Show()
        {
            if (!fetched) return;
            string result = viewerClosesEarly ? "incentivized_result_incomplete" : "incentivized_result_complete";
            UnityEngine.Debug.Log("Heyzap rewarded ad shown: " + result);
            listener?.Invoke(result, "default");
        }
    }
}
