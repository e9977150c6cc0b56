/*
 * Covers ads, purchases, Google Play Games, Facebook, Unity Analytics and input, each test started
 * through VALVONIXTestGame. Results are read from the flags and call lists recorded on Appodeal,
 * PlayGamesPlatform, FB, Analytics and AndroidJavaObject. Lines the game writes to the captured
 * console are checked too, along with the events each manager raises.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AppodealAds.Unity.Api;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class VALVONIXServiceTest
{
	/// <summary>
	/// Same two-decimal text as in the panel tests, for Vector2.
	/// </summary>
	static string at(Vector2 v) { return v.x.ToString("0.00") + "," + v.y.ToString("0.00"); }

	[Fact]
	public void interstitialOnEveryThirdLaunchAndRequest()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			// The banner is already up after the first start.
			Assert.True(Appodeal.bannerShowing);
			// The output keeps growing across restarts, so counting the matches gives the total
			// number of interstitials shown so far.
			int shown() { return Regex.Matches(game.output, "onInterstitialShown").Count; }
			game.restart();
			Assert.Equal(0, shown());
			game.restart();
			// The first and second launches show none; the third is the first that shows an
			// interstitial.
			Assert.Equal(1, shown());
			var counts = new List<int>();
			// In-game requests show on the first and the fourth: the count goes 1 to 2, holds for
			// two requests, then rises to 3.
			for (int i = 0; i < 4; i++) { VALVONIXAdsManager.Instance.showInterstitialInGame(); counts.Add(shown()); }
			Assert.Equal(new[] { 2, 2, 2, 3 }, counts);
		}
	}

	[Fact]
	public void videoAdsRewardOrApologise()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			VALVONIXAdsManager ads = VALVONIXAdsManager.Instance;
			VALVONIXGameCanvas canvas = VALVONIXGameManager.Instance.mGameCanvas;
			// With the non-skippable video loaded, the Star reward adds one coin (5 to 6). It also
			// closes the pause panel and leaves no other panel open.
			Appodeal.setLoaded(Appodeal.NON_SKIPPABLE_VIDEO, true);
			canvas.showPausepanel();
			ads.mVideoRewardNonSkippAble.showRewardVideoNonSkippAble(eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeStar);
			Assert.Equal(6, VALVONIXGameManager.mGPlayerMoney);
			Assert.False(canvas.checkAnotherPanelExist());
			Assert.False(canvas.mPausePanelUI.gameObject.activeSelf);
			canvas.showPausepanel();
			// The Continue reward closes the pause panel but adds no coin.
			ads.mVideoRewardNonSkippAble.showRewardVideoNonSkippAble(eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeContinue);
			Assert.Equal(6, VALVONIXGameManager.mGPlayerMoney);
			Assert.False(canvas.mPausePanelUI.gameObject.activeSelf);
			Appodeal.setLoaded(Appodeal.NON_SKIPPABLE_VIDEO, false);
			// When nothing is loaded there is no reward; a "Try Again Later" message popup is
			// shown instead.
			ads.mVideoRewardNonSkippAble.showRewardVideoNonSkippAble(eVideoRewardNonSkipAbleType.eVideoRewardNonSkipAbleTypeStar);
			Assert.Equal(6, VALVONIXGameManager.mGPlayerMoney);
			Assert.Contains(AndroidJavaObject.Calls, c => c.method == "ShowMessagePopup" && c.args[0].Equals("Try Again Later"));

			ads.mVideoRewardSkippAble.showSkippableRewardVideo();
			// Splitting on new lines makes the check compare whole lines. An unloaded skippable
			// video logs no shown line; once loaded, it logs its finished line.
			Assert.DoesNotContain("onSkippableVideoShown", game.output.Split('\n'));
			Appodeal.setLoaded(Appodeal.SKIPPABLE_VIDEO, true);
			ads.mVideoRewardSkippAble.showSkippableRewardVideo();
			Assert.Contains("onSkippableVideoFinished", game.output.Split('\n'));
			// A separately created instance needs initRewardVideoNonSkippAble before it shows the
			// rewarded video, which reports an amount of 1.
			var rewarded = new VALVONIXAdsRewardVideoNonSkippAble();
			rewarded.initRewardVideoNonSkippAble();
			Appodeal.setLoaded(Appodeal.REWARDED_VIDEO, true);
			rewarded.showRewardVideoNonSkippAble();
			Assert.Contains("onRewardedVideoFinished  amount =1 name = reward", game.output);
		}
	}

	[Fact]
	public void removeAdsPurchaseHidesBanner()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			int removed = 0;
			VALVONIXAdsManager.Instance.mRemoveAdsEvent += () => removed++;
			// Buying another product leaves the ads alone. Only the remove-ads purchase sets the
			// flag, hides the banner and raises the event, exactly once.
			JFKIAPManager.Instance.SuccessBuyIAP(eIAPStoreType.eIAPStoreTypeFind10x);
			Assert.False(VALVONIXGameManager.mGRemoveAds);
			Assert.True(Appodeal.bannerShowing);
			JFKIAPManager.Instance.SuccessBuyIAP(eIAPStoreType.eIAPStoreTypeRemoveAds);
			Assert.True(VALVONIXGameManager.mGRemoveAds);
			Assert.False(Appodeal.bannerShowing);
			Assert.Equal(1, removed);
		}
	}

	[Fact]
	public void playGamesReportsWhenSignedIn()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			JFKGPSManager gps = JFKGPSManager.Instance;
			// Sign-in succeeds by default when the game starts.
			Assert.True(gps.mIsConnect);
			VALVONIXGameManager.mGPlayerScore = 42;
			gps.postLeaderBoard();
			gps.unlockAchievement("ach", 100);
			gps.unlockAchievementWithStep("steps", 3);
			// The screens are recorded in call order: the pressed achievements, then the default
			// leaderboard, then the named one.
			game.play("press GPSManager showAchievement");
			gps.showLeaderboard();
			gps.showLeaderboard("LB");
			gps.playerStatistic();
			// The score set above goes to the leaderboard id used when none is given.
			Assert.Equal(("LEADERBOARD_ID", 42L), PlayGamesPlatform.ReportedScores.Single());
			Assert.Equal(("ach", 100.0), PlayGamesPlatform.AchievementProgress.Single());
			Assert.Equal(("steps", 3), PlayGamesPlatform.AchievementSteps.Single());
			Assert.Equal(new[] { "achievements", "leaderboards", "leaderboard LB" }, PlayGamesPlatform.ShownScreens);
			// playerStatistic reports the days since the player was last seen, 0 here.
			Assert.Contains("It has been 0 days", game.output);
			bool? signedOut = null;
			gps.mGPSSignOutEvent += s => signedOut = s;
			// Signing out raises the event with false and leaves the player disconnected and
			// unauthenticated.
			gps.signOut();
			Assert.False(signedOut);
			Assert.False(gps.mIsConnect);
			Assert.False(Social.localUser.authenticated);
		}
	}

	[Fact]
	public void playGamesRefusedReportsNothing()
	{
		using (var game = new VALVONIXTestGame())
		{
			// Set before start, so the sign-in made at start is refused.
			PlayGamesPlatform.SignInFails = true;
			game.start();
			JFKGPSManager gps = JFKGPSManager.Instance;
			bool? login = null;
			gps.mGPSLoginEvent += s => login = s;
			gps.postLeaderBoard();
			gps.unlockAchievement("ach", 100);
			gps.unlockAchievementWithStep("steps", 3);
			gps.showAchievement();
			gps.showLeaderboard();
			gps.playerStatistic();
			Assert.False(gps.mIsConnect);
			// Assert.False fails on null, so at least one of the calls above, made while
			// disconnected, raised the login event with false.
			Assert.False(login);
			Assert.Empty(PlayGamesPlatform.ReportedScores);
			Assert.Empty(PlayGamesPlatform.AchievementProgress);
			Assert.Empty(PlayGamesPlatform.AchievementSteps);
			Assert.Empty(PlayGamesPlatform.ShownScreens);
			// No call reaches the platform, and playerStatistic prints nothing.
			Assert.DoesNotContain("days", game.output);
		}
	}

	static void profile()
	{
		// The profile that the Facebook login hands back to the manager.
		FB.Profile = new Dictionary<string, object> { { "id", "42" }, { "first_name", "Ann" }, { "birthday", "1990" }, { "gender", "female" } };
	}

	[Fact]
	public void facebookLoginSharesAndLogout()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			profile();
			VALVONIXFacebookManager fb = VALVONIXFacebookManager.Instance;
			var connected = new List<bool>();
			fb.mFacebookConnectEvent += connected.Add;
			fb.mFacebookDisconnectEvent += connected.Add;
			IShareResult shared = null;
			fb.mShareResultEvent += r => shared = r;
			// Logging in passes the profile id and gender on to Analytics, lower-case "female"
			// becoming Female, and keeps the first name.
			game.play("press FacebookManager callFBLoginButton");
			Assert.Contains("SetUserId 42", Analytics.Calls);
			Assert.Contains("SetUserGender Female", Analytics.Calls);
			Assert.Equal("Ann", fb.mFirstName);
			fb.shareContent("Head", "Desc");
			Assert.Equal("Head", shared.ResultDictionary["contentTitle"]);
			game.play("press FacebookManager postFeedShare", "press FacebookManager sendGiftToFriend", "press FacebookManager inviteAppFromMobile");
			Assert.Contains("FB.FeedShare", game.output);
			Assert.Contains("Here is a free gift!", game.output);
			Assert.Contains("result invite", game.output);

			// The first screenshot share only asks for the publish permission, with no upload. The
			// second, with the permission granted, posts to me/photos.
			game.play("press FacebookManager shareScreenshootFacebookAPI");
			Assert.Contains("publish_actions", AccessToken.CurrentAccessToken.Permissions);
			Assert.DoesNotContain("me/photos", game.output);
			game.play("press FacebookManager shareScreenshootFacebookAPI");
			Assert.Contains("FB.API POST me/photos", game.output);

			// The same button logs out when logged in, so the connect event gave true and the
			// disconnect event false.
			game.play("press FacebookManager callFBLoginButton");
			Assert.False(FB.IsLoggedIn);
			Assert.Equal(new[] { true, false }, connected);
			// Logged out, sharing the screenshot asks for the permission.
			game.play("press FacebookManager shareScreenshootFacebookAPI");
			Assert.Contains("publish_actions", AccessToken.CurrentAccessToken.Permissions);
		}
	}

	/// <summary>The player turns the login down.</summary>
	[Fact]
	public void facebookFailedLoginRaisesEvent()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			int failed = 0;
			VALVONIXFacebookManager.Instance.mFacebookFailedLoginEvent += () => failed++;
			// A refused login raises the failed event once and leaves the player logged out.
			FB.RefuseLogin = true;
			VALVONIXFacebookManager.Instance.callFBLoginButton();
			Assert.Equal(1, failed);
			Assert.False(FB.IsLoggedIn);
		}
	}

	[Fact]
	public void facebookInviteKeepsRecipients()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			profile();
			VALVONIXFacebookManager fb = VALVONIXFacebookManager.Instance;
			int finished = 0;
			fb.mFacebookRequestFinishEvent += () => finished++;
			// The first invite, while logged out, logs in instead of sending a request.
			fb.inviteAppRequest();
			Assert.True(FB.IsLoggedIn);
			Assert.DoesNotContain("FB.AppRequest", game.output);
			foreach (var ids in new[] { new List<string> { "1", "2" }, new List<string> { "2", "3" } })
			{
				FB.RequestRecipients = ids;
				fb.inviteAppRequest();
			}
			// Recipient "2" is in both lists but kept once, while the finish event fires once per
			// sent request.
			Assert.Equal(new[] { "1", "2", "3" }, fb.mFacebookRequestDict.Keys);
			Assert.Equal(2, finished);
			FB.AppLinkUrl = "https://fb.me/app?request_ids=5";
			// An app link carrying request ids triggers the deep-link callback.
			fb.activeFacebookApp();
			Assert.Contains("deepLinkCallback index1", game.output);
		}
	}

	[Fact]
	public void analyticsCalls()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			VALVONIXAnalyticManager analytics = VALVONIXAnalyticManager.Instance;
			analytics.trackRateUs();
			analytics.trackIAP(eIAPStoreType.eIAPStoreTypeRemoveAds, 0.99m, "USD");
			analytics.trackUserId("7");
			analytics.trackUserBirthday("1990");
			// The gender match is case-sensitive: "male" gives Male, "female" gives Female, and
			// "Male" falls through to Unknown.
			foreach (string gender in new[] { "male", "female", "Male" }) analytics.trackGender(gender);
			Assert.Equal(new[] { "CustomEvent RATE_US_BUTTON_PRESSED", "Transaction eIAPStoreTypeRemoveAds 0.99 USD", "SetUserId 7",
				"SetUserBirthYear 1990", "SetUserGender Male", "SetUserGender Female", "SetUserGender Unknown" }, Analytics.Calls);
		}
	}

	[Fact]
	public void inputIntoWorldAndCanvasSpace()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			var world = new List<string>();
			var ui = new List<string>();
			VALVONIXInputManager input = VALVONIXInputManager.Instance;
			input.mTouchBeganEvent += p => world.Add(at(p));
			input.mTouchMoveEvent += p => world.Add(at(p));
			input.mTouchEndEvent += p => world.Add(at(p));
			VALVONIXInputUIManager inputUI = VALVONIXInputUIManager.Instance;
			inputUI.mTouchBeganUIEvent += p => ui.Add(at(p));
			inputUI.mTouchMoveUIEvent += p => ui.Add(at(p));
			inputUI.mTouchEndUIEvent += p => ui.Add(at(p));
			// World events map the screen centre to (0, 0) and the top-right corner to (2.50,
			// 4.44), half the view's width and height in units. UI events give pixels from the
			// centre: (1080, 1920) becomes (540, 960).
			game.play("down 540 960", "move 1080 1920", "up 1080 1920");
			Assert.Equal(new[] { "0.00,0.00", "2.50,4.44", "2.50,4.44" }, world);
			Assert.Equal(new[] { "0.00,0.00", "540.00,960.00", "540.00,960.00" }, ui);

			// Disabling game touch silences only the world events, and disabling UI touch only the
			// UI ones, so each list gains two entries to reach 5.
			VALVONIXGameManager.Instance.mDisableGameTouch = true;
			game.play("down 540 960", "up 540 960");
			VALVONIXGameManager.Instance.mDisableGameTouch = false;
			VALVONIXGameManager.Instance.mDisableUITouch = true;
			game.play("down 540 960", "up 540 960");
			Assert.Equal(5, world.Count);
			Assert.Equal(5, ui.Count);
		}
	}

	[Fact]
	public void analogFollowsTheDragWithinItsRadius()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			GameObject root = new GameObject("Analog", typeof(RectTransform));
			root.transform.SetParent(VALVONIXGameManager.Instance.mGameCanvas.transform, false);
			RectTransform background = (RectTransform)new GameObject("Background", typeof(RectTransform)).transform;
			background.SetParent(root.transform, false);
			RectTransform knob = (RectTransform)new GameObject("Knob", typeof(RectTransform)).transform;
			knob.SetParent(background, false);
			VALVONIXAnalogController analog = root.AddComponent<VALVONIXAnalogController>();
			analog.mAnalogBackground = background;
			analog.mAnalog = knob;
			Host.RunFrame();
			// The stick stays hidden until the screen is pressed.
			Assert.False(background.gameObject.activeSelf);
			game.play("down 300 400");
			Assert.True(knob.gameObject.activeInHierarchy);
			// The background jumps to the press: (300 − 540, 400 − 960) = (−240, −560) from the
			// canvas centre.
			Assert.Equal("-240.00,-560.00", at(background.anchoredPosition));
			game.play("move 330 440");
			// A drag of (30, 40) is 50 long, within reach, so the knob follows it exactly.
			Assert.Equal("30.00,40.00", at(knob.position - background.position));
			game.play("move 630 840");
			// A drag of (330, 440) is 550 long, so it is cut to 100 along the same direction: (60,
			// 80).
			Assert.Equal("60.00,80.00", at(knob.position - background.position));
			game.play("up 630 840");
			// Releasing hides both the background and the knob.
			Assert.False(background.gameObject.activeSelf);
			Assert.False(knob.gameObject.activeSelf);
		}
	}
}
