/*
 * Wraps Appodeal rewarded video. It registers itself as the rewarded listener, shows a video only
 * when one is loaded, and handles each callback by logging alone.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class VALVONIXAdsRewardVideoNonSkippAble : IRewardedVideoAdListener
{
    public VALVONIXAdsRewardVideoNonSkippAble()
    {

    }

    public void initRewardVideoNonSkippAble()
    {
        Appodeal.setRewardedVideoCallbacks(this);
    }

    public bool checkIsRewardVideoNonSkippAbleLoad()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// If no video is loaded, the call does nothing and tells the caller nothing.
    /// </summary>
    public void showRewardVideoNonSkippAble()
    {
        if (checkIsRewardVideoNonSkippAbleLoad()) {
            Appodeal.show(Appodeal.REWARDED_VIDEO);
        }
    }


	public void onRewardedVideoLoaded () {
		Debug.Log ("onRewardedVideoLoaded");
    }
	public void onRewardedVideoFailedToLoad () {
		Debug.Log("onRewardedVideoFailedToLoad");
	}
	public void onRewardedVideoShown () {
		Debug.Log ("onRewardedVideoShown");
	}
	/// <summary>
	/// The amount and name are only logged; no reward is granted here.
	/// </summary>
	public void onRewardedVideoFinished (int amount, string name) {
        Debug.Log ("onRewardedVideoFinished  amount =" + amount + " name = " + name);

	}
	public void onRewardedVideoClosed () {
        Debug.Log ("onRewardedVideoClosed");
	}
}
