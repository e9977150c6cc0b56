/*
 * Wraps Appodeal banner calls. initBanner registers this object as the banner listener, the show
 * methods request a banner at the default, top or bottom position, and the callbacks mostly write
 * log lines.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class VALVONIXAdsBanner : IBannerAdListener
{
    public VALVONIXAdsBanner()
    {
    }

   public void initBanner(){
		Appodeal.setBannerCallbacks (this);
    }

	public bool checkBannerIsLoad()
	{
		if (Appodeal.isLoaded (Appodeal.BANNER))
		{
            return true;
		}
        return false;
	}

	/// <summary>
	/// Shows a banner only if one has already loaded, and does nothing otherwise; the top and
	/// bottom variants skip this check.
	/// </summary>
	public void showBanner(){
		if (checkBannerIsLoad()) {
			Appodeal.show (Appodeal.BANNER);
		}
    }

    public void showBannerTop()
    {
        Appodeal.show(Appodeal.BANNER_TOP);
    }

    public void showBannerBottom()
    {
        Appodeal.show(Appodeal.BANNER_BOTTOM);
    }

	public void hideBanner(){
		Appodeal.hide(Appodeal.BANNER);
	}

	public void onBannerLoaded () {
		Debug.Log ("onBannerLoaded");
	}

	/// <summary>
	/// After a failed load, a banner show at the top position is requested.
	/// </summary>
	public void onBannerFailedToLoad () {
		Debug.Log("onBannerFailedToLoad");
        showBannerTop();
	}

	public void onBannerShown () {
		Debug.Log ("onBannerShown");
	}

	public void onBannerClicked () {
		Debug.Log ("onBannerClicked");
	}
}
