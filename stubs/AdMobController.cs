// Stand-in for the AdMob ad service: there is no ad network here, so no interstitial loads and a
// rewarded video fails unless a test's own code sets rewarded.
using System;
using UnityEngine;

public class AdMobController
{
    public static AdMobController Instance = new AdMobController();
    public bool rewarded;

    public void SceneLoading()
    {
        Debug.Log("AdMob: no interstitial loaded");
    }

    public void ShowRewardedVideo(Action onRewarded, Action onFailed)
    {
        Debug.Log("AdMob: rewarded video " + (rewarded ? "watched" : "failed"));
        if (rewarded)
            onRewarded();
        else
            onFailed();
    }
}
