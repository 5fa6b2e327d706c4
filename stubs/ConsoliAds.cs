// Stand-in for the ConsoliAds ad SDK: shows no ad, logs what it would show.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public void HideNativeAd() => Debug.Log("ad: native ad hidden");

    public void LogScreen(string screen) => Debug.Log("ad: screen " + screen);

    public void ShowInterstitial(int sceneIndex) => Debug.Log("ad: interstitial " + sceneIndex);
}
