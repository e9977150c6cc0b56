// Stand-in for the Appodeal ads SDK: ads "load" and "play" at once, calling the listeners; nothing is shown.
using System.Collections.Generic;
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
	public interface IBannerAdListener
	{
		void onBannerLoaded();
		void onBannerFailedToLoad();
		void onBannerShown();
		void onBannerClicked();
	}

	public interface IInterstitialAdListener
	{
		void onInterstitialLoaded();
		void onInterstitialFailedToLoad();
		void onInterstitialShown();
		void onInterstitialClosed();
		void onInterstitialClicked();
	}

	public interface ISkippableVideoAdListener
	{
		void onSkippableVideoLoaded();
		void onSkippableVideoFailedToLoad();
		void onSkippableVideoShown();
		void onSkippableVideoFinished();
		void onSkippableVideoClosed();
	}

	public interface INonSkippableVideoAdListener
	{
		void onNonSkippableVideoLoaded();
		void onNonSkippableVideoFailedToLoad();
		void onNonSkippableVideoShown();
		void onNonSkippableVideoFinished();
		void onNonSkippableVideoClosed();
	}

	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(int amount, string name);
		void onRewardedVideoClosed();
	}
}

namespace AppodealAds.Unity.Api
{
	public class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int SKIPPABLE_VIDEO = 2;
		public const int BANNER = 4;
		public const int BANNER_BOTTOM = 8;
		public const int BANNER_TOP = 16;
		public const int REWARDED_VIDEO = 32;
		public const int NON_SKIPPABLE_VIDEO = 64;

		static readonly int[] TYPES = { BANNER, INTERSTITIAL, SKIPPABLE_VIDEO, NON_SKIPPABLE_VIDEO, REWARDED_VIDEO };

		static int mLoaded;
		static IBannerAdListener mBanner;
		static IInterstitialAdListener mInterstitial;
		static ISkippableVideoAdListener mSkippable;
		static INonSkippableVideoAdListener mNonSkippable;
		static IRewardedVideoAdListener mRewarded;

		// Kept so that a test can read them.
		public static string appKey;
		public static bool bannerShowing;
		public static int confirmedTypes;
		public static List<string> disabledNetworks = new List<string>();
		public static bool locationCheckDisabled;
		public static bool testing;

		/// <summary>BANNER_TOP and BANNER_BOTTOM count as BANNER.</summary>
		static int norm(int adTypes)
		{
			if ((adTypes & (BANNER_TOP | BANNER_BOTTOM)) != 0)
				adTypes = (adTypes & ~(BANNER_TOP | BANNER_BOTTOM)) | BANNER;
			return adTypes;
		}

		/// <summary>
		/// Every given type loads at once, and its Loaded listener fires during this call. The
		/// Appodeal SDK instead caches ads over the network and reports each load later.
		/// </summary>
		public static void initialize(string key, int adTypes)
		{
			appKey = key;
			setLoaded(adTypes, true);
		}

		/// <summary>Host/test hook: loads (calling the Loaded listeners) or unloads the given types.</summary>
		public static void setLoaded(int adTypes, bool loaded)
		{
			int t = norm(adTypes);
			if (!loaded) { mLoaded &= ~t; return; }
			mLoaded |= t;
			foreach (int type in TYPES)
				if ((t & type) != 0) onLoaded(type);
		}

		/// <summary>Host/test hook: forgets every load, listener and setting.</summary>
		public static void reset()
		{
			mLoaded = 0;
			mBanner = null; mInterstitial = null; mSkippable = null; mNonSkippable = null; mRewarded = null;
			appKey = null; bannerShowing = false; confirmedTypes = 0; locationCheckDisabled = false; testing = false;
			disabledNetworks.Clear();
		}

		static void onLoaded(int type)
		{
			if (type == BANNER) mBanner?.onBannerLoaded();
			else if (type == INTERSTITIAL) mInterstitial?.onInterstitialLoaded();
			else if (type == SKIPPABLE_VIDEO) mSkippable?.onSkippableVideoLoaded();
			else if (type == NON_SKIPPABLE_VIDEO) mNonSkippable?.onNonSkippableVideoLoaded();
			else if (type == REWARDED_VIDEO) mRewarded?.onRewardedVideoLoaded();
		}

		public static bool isLoaded(int adTypes)
		{
			return (mLoaded & norm(adTypes)) != 0;
		}

		/// <summary>
		/// Nothing is displayed in this stub. Within this call, each loaded type runs its listeners
		/// through the whole ad (Shown, then Finished and Closed where the type has them) and then
		/// counts as loaded again. With Appodeal, these callbacks come as the user watches and
		/// closes the ad.
		/// </summary>
		public static bool show(int adTypes)
		{
			int t = norm(adTypes) & mLoaded;
			Debug.Log("Appodeal.show(" + adTypes + ")" + (t == 0 ? ": not loaded" : ""));
			if (t == 0) return false;
			foreach (int type in TYPES)
			{
				if ((t & type) == 0) continue;
				// A rewarded video always pays an amount of 1 named "reward" here, unlike
				// Appodeal, which pays the amount and name set for the app.
				if (type == BANNER) { bannerShowing = true; mBanner?.onBannerShown(); }
				else if (type == INTERSTITIAL) { mInterstitial?.onInterstitialShown(); mInterstitial?.onInterstitialClosed(); }
				else if (type == SKIPPABLE_VIDEO) { mSkippable?.onSkippableVideoShown(); mSkippable?.onSkippableVideoFinished(); mSkippable?.onSkippableVideoClosed(); }
				else if (type == NON_SKIPPABLE_VIDEO) { mNonSkippable?.onNonSkippableVideoShown(); mNonSkippable?.onNonSkippableVideoFinished(); mNonSkippable?.onNonSkippableVideoClosed(); }
				else if (type == REWARDED_VIDEO) { mRewarded?.onRewardedVideoShown(); mRewarded?.onRewardedVideoFinished(1, "reward"); mRewarded?.onRewardedVideoClosed(); }
				onLoaded(type);
			}
			return true;
		}

		public static void hide(int adTypes)
		{
			Debug.Log("Appodeal.hide(" + adTypes + ")");
			if ((norm(adTypes) & BANNER) != 0) bannerShowing = false;
		}

		public static void setBannerCallbacks(IBannerAdListener listener) { mBanner = listener; if (isLoaded(BANNER)) onLoaded(BANNER); }
		public static void setInterstitialCallbacks(IInterstitialAdListener listener) { mInterstitial = listener; if (isLoaded(INTERSTITIAL)) onLoaded(INTERSTITIAL); }
		public static void setSkippableVideoCallbacks(ISkippableVideoAdListener listener) { mSkippable = listener; if (isLoaded(SKIPPABLE_VIDEO)) onLoaded(SKIPPABLE_VIDEO); }
		public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener listener) { mNonSkippable = listener; if (isLoaded(NON_SKIPPABLE_VIDEO)) onLoaded(NON_SKIPPABLE_VIDEO); }
		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { mRewarded = listener; if (isLoaded(REWARDED_VIDEO)) onLoaded(REWARDED_VIDEO); }

		public static void confirm(int adTypes) { confirmedTypes |= adTypes; }
		public static void disableNetwork(string network) { disabledNetworks.Add(network); }
		public static void disableLocationPermissionCheck() { locationCheckDisabled = true; }
		public static void setTesting(bool test) { testing = test; }
	}
}
