/*
 * Singleton that sets up Appodeal in Awake and builds the ad wrapper objects in Start. Unity runs
 * Awake before Start, so every callback is registered only after the SDK has been initialized. It
 * also paces in-game interstitials with a shared counter and raises an event when ads are removed.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;


public class VALVONIXAdsManager : VALVONIXSingletonClass<VALVONIXAdsManager>
{
    //Banner Ads
    public VALVONIXAdsBanner mBanner;

    //Interstitial Ads
    public VALVONIXAdsInterstitial mInterstitial;

    //Skippable Ads
    public VALVONIXAdsVideoRewardSkippAble mVideoRewardSkippAble;

    //nOn-Skippable Ads
    public VALVONIXAdsRewardVideoNonSkipAble mVideoRewardNonSkippAble;

    public VALVONIXAdsNative mNativeAds;

    //ទប់ Remove Ads
    public event System.Action mRemoveAdsEvent;


    public const string AppODealKey_BlockPuzzle = "YOUR_APPODEAL_APP_KEY";

	public override void Awake()
	{
        Appodeal.confirm(Appodeal.SKIPPABLE_VIDEO);

        // These calls come before initialize, so the SDK starts with the listed networks already
        // excluded.
        Appodeal.disableNetwork( "chartboost");
        Appodeal.disableNetwork( "amazon_ads");
        Appodeal.disableNetwork( "mopub");
        Appodeal.disableNetwork( "mailru");
        Appodeal.disableNetwork( "vungle");
        Appodeal.disableNetwork( "yandex");
        Appodeal.disableNetwork( "startapp");
        Appodeal.disableNetwork( "avocarrot");
        Appodeal.disableNetwork( "flurry");
        Appodeal.disableNetwork( "pubnative");
        Appodeal.disableNetwork( "cheetah");
        Appodeal.disableNetwork( "inner-active");
        Appodeal.disableNetwork( "revmob");

        //Disable access of location
        Appodeal.disableLocationPermissionCheck();


        // The type mask requests only interstitial and banner ads.
        Appodeal.initialize(AppODealKey_BlockPuzzle, Appodeal.INTERSTITIAL | Appodeal.BANNER );

 		Appodeal.setTesting(false); 
	}

    public  void Start()
    {
        // banner ads
        mBanner = new VALVONIXAdsBanner();
        mBanner.initBanner();
        // The bottom banner is requested right away, whether or not one has loaded yet.
        mBanner.showBannerBottom();

        // interstitial
        mInterstitial = new VALVONIXAdsInterstitial();
        mInterstitial.initInterstitial();

        mVideoRewardSkippAble = new VALVONIXAdsVideoRewardSkippAble();
        mVideoRewardSkippAble.initVideoRewardSkippAble();

        // reward video non skipable
        mVideoRewardNonSkippAble = new VALVONIXAdsRewardVideoNonSkipAble();
        mVideoRewardNonSkippAble.initRewardVideoNonSkippAble();
    }

	public void showInterstitialInGame(){
		// Every third call tries to show an ad. With the counter at 0 or 1 it only counts up. At 2
		// it resets to 0 and calls showInterstitial, which still shows nothing if no ad is loaded.
		if (VALVONIXGameManager.mGAdsCountInGame >= 2) {
			VALVONIXGameManager.mGAdsCountInGame = 0;
			mInterstitial.showInterstitial ();
		} else {
			VALVONIXGameManager.mGAdsCountInGame++;
		}
    }

    public void removeAdsEvent()
    {
        mBanner.hideBanner();
        // The null check is needed because an event with no subscribers is null.
        if (mRemoveAdsEvent != null)
            mRemoveAdsEvent();
    }
}
