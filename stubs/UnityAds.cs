// Stand-in for the Unity Ads service: initializing records the game id; no ad is fetched or shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;
        public static string gameId;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
            Debug.Log("Unity Ads initialized with game id " + gameId);
        }
    }
}
