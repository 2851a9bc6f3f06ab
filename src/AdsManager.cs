/*
 * Wraps Unity Ads for a rewarded video. Initialize starts the SDK only on supported platforms.
 * ShowRewardedAd stores a callback and plays the "rewardedVideo" placement, and HandleShowResult
 * runs that callback only when the ad plays to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Holds the callback from the latest ShowRewardedAd call; each show replaces it.
    /// </summary>
    private System.Action onAdFinishAction { get; set; } = null;

    #endregion

    #region Methods

    public void Initialize(string gameId, bool testMode = false)
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, testMode);
        }
    }

    public void ShowRewardedAd(System.Action action)
    {
        // When the placement is not ready, the call does nothing and the given action is not run.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            onAdFinishAction = action;
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                onAdFinishAction.Invoke();
                break;
        }
    }

    #endregion
}
