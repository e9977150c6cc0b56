/*
 * Wraps Appodeal interstitials and ties their load event to a shared ad counter, kept as static
 * fields on VALVONIXGameManager and saved through VALVONIXSaveManager.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class VALVONIXAdsInterstitial : IInterstitialAdListener
{
    public VALVONIXAdsInterstitial()
    {
    }

    public void initInterstitial()
    {
        Appodeal.setInterstitialCallbacks(this);
    }

	public bool checkInterstitialIsLoad()
	{
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
            return true;
		}
        return false;
	}

	/// <summary>
	/// Returns true only if a loaded interstitial was sent to show, so callers can tell whether an
	/// ad appeared.
	/// </summary>
	public bool showInterstitial(){
        if ( checkInterstitialIsLoad()) {
			Appodeal.show (Appodeal.INTERSTITIAL);
            return true;
        }
        return false;
    }

	public void onInterstitialLoaded () {
		Debug.Log ("onInterstitialLoaded");
        // This block runs only while the shared flag is false, and it then sets the flag to true,
        // so later loads skip the counter until other code clears it. The counter goes 0, then 1,
        // then 2, and on the next pass it resets to 0 and shows the ad.
        if (!VALVONIXGameManager.mGEnterShowAds)
        {
            VALVONIXGameManager.mGEnterShowAds = true;
            if (VALVONIXGameManager.mGAdsCount >= 2)
            {
                VALVONIXGameManager.mGAdsCount = 0;
                showInterstitial();
            }
            else
            {
                VALVONIXGameManager.mGAdsCount++;
            }
            VALVONIXSingletonClass<VALVONIXSaveManager>.Instance.saveAdsCount();
        }
	}
	public void onInterstitialFailedToLoad () {
		Debug.Log("onInterstitialFailedToLoad");
    }
	public void onInterstitialShown () {
		Debug.Log ("onInterstitialShown");
	}
	public void onInterstitialClosed () {
        Debug.Log ("onInterstitialClosed");
	}
	public void onInterstitialClicked () {
		Debug.Log ("onInterstitialClicked");
	}
}
