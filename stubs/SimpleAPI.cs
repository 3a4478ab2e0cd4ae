// Plain stand-in for the ad service: each request prints one line naming it. No network.
using UnityEngine;

public static class SimpleAPI {
    public static void CacheAd() { Debug.Log("SimpleAPI: CacheAd"); }

    public static void ShowAd() { Debug.Log("SimpleAPI: ShowAd"); }

    public static void ShowGetMoreGames() { Debug.Log("SimpleAPI: ShowGetMoreGames"); }
}
