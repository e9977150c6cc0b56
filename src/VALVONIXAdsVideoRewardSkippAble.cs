/*
 * Wraps Appodeal skippable video. After initVideoRewardSkippAble registers this object as the
 * listener, showSkippableRewardVideo plays a video if one is loaded, and each callback only writes
 * a log line.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class VALVONIXAdsVideoRewardSkippAble : ISkippableVideoAdListener
{
    public VALVONIXAdsVideoRewardSkippAble()
    {
    }

    public void initVideoRewardSkippAble()
    {
        Appodeal.setSkippableVideoCallbacks(this);
    }

    public bool checkSkippableRewardVideoIsLoad()
    {
        if (Appodeal.isLoaded(Appodeal.SKIPPABLE_VIDEO))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// With nothing loaded, the request is dropped silently.
    /// </summary>
    public void showSkippableRewardVideo()
    {
        if (checkSkippableRewardVideoIsLoad()) {
            Appodeal.show(Appodeal.SKIPPABLE_VIDEO);
        }
    }


	public void onSkippableVideoLoaded () {
		Debug.Log ("onSkippableVideoLoaded");
	}
	public void onSkippableVideoFailedToLoad () {
		Debug.Log("onSkippableVideoFailedToLoad");
	}
	public void onSkippableVideoShown () {
		Debug.Log ("onSkippableVideoShown");
	}
	/// <summary>
	/// Finishing a video grants nothing here; only a log line is written.
	/// </summary>
	public void onSkippableVideoFinished () {
		Debug.Log ("onSkippableVideoFinished");
	}
	public void onSkippableVideoClosed () {
        Debug.Log ("onSkippableVideoClosed");

	}
}
