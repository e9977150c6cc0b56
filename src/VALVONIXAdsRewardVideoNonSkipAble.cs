/*
 * Wraps Appodeal non-skippable video ads and grants in-game rewards. The caller names a reward
 * type when asking to show a video, and the type is kept in a field. The finished callback applies
 * that reward through VALVONIXGameManager and then resets the type to None.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class VALVONIXAdsRewardVideoNonSkipAble : INonSkippableVideoAdListener
{
    /// <summary>
    /// Reward to grant on the next finished video; None grants nothing.
    /// </summary>
    public eVideoRewardNonSkipAbleType mVideoRewardNonSkipAbleType;

	public VALVONIXAdsRewardVideoNonSkipAble(){
		
	}

	public void initRewardVideoNonSkippAble(){
        Appodeal.setNonSkippableVideoCallbacks(this);

        mVideoRewardNonSkipAbleType = eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeNone;

    }

	public bool checkIsRewardVideoNonSkippAbleLoad()
	{
		if (Appodeal.isLoaded (Appodeal.NON_SKIPPABLE_VIDEO))
		{
            return true;
		}
        return false;
	}

 	public void showRewardVideoNonSkippAble(eVideoRewardNonSkipAbleType videoType)
    {
        // Stored before the load check, so it stays set even when the popup is shown instead of a
        // video.
        mVideoRewardNonSkipAbleType = videoType;

        if ( checkIsRewardVideoNonSkippAbleLoad()) {
			Appodeal.show (Appodeal.NON_SKIPPABLE_VIDEO);
        }
        else {
            // With no loaded video, the player sees a popup instead of the request failing
            // silently.
            VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>.Instance.customPopUp("Try Again Later","No ads available");
        }
    }


	public void onNonSkippableVideoLoaded () {
		Debug.Log ("onNonSkippableVideoLoaded");
	}
	public void onNonSkippableVideoFailedToLoad () {
		Debug.Log("onNonSkippableVideoFailedToLoad");
        
	}
	public void onNonSkippableVideoShown () {
		Debug.Log ("onNonSkippableVideoShown");
	}
	public void onNonSkippableVideoFinished () {
		Debug.Log ("onNonSkippableVideoFinished");

        // Example: a Star request clears the panel stack and adds 1 to the player's currency.
        // Continue only clears the panel stack, and None does nothing.
        switch (mVideoRewardNonSkipAbleType) {
            case eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeNone :
                break;

            case eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeStar :
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel();
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.increasePlayerCurrency(1);
                break;

            case eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeContinue :
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mGameCanvas.ClearAllStackAndHidePanel();
                break;

        }

        // Reset so that a later finished event without a new request grants no reward.
        mVideoRewardNonSkipAbleType = eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeNone;

	}
	public void onNonSkippableVideoClosed () {
		Debug.Log ("onNonSkippableVideoClosed");
	}
}
