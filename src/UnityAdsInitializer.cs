using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer : MonoBehaviour
{
    [SerializeField]
    private bool testMode = false; // Cambiar a true solo para pruebas

    [SerializeField]
    private string androidGameId = "YOUR_ANDROID_GAME_ID"; // ID de Android

    [SerializeField]
    private string iosGameId = "YOUR_IOS_GAME_ID"; // ID de iOS

    private void Start()
    {
        string gameId = null;

#if UNITY_ANDROID
        gameId = androidGameId;
#elif UNITY_IOS
        gameId = iosGameId;
#endif
        Advertisement.Initialize(gameId, testMode);
    }
}
