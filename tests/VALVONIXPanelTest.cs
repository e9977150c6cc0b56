/*
 * Checks panels, native popups, notifications, pooled effects and animations. Buttons are pressed
 * through "press <object> <method> [argument]" lines. Results are read from the Java calls
 * recorded on AndroidJavaObject.Calls, the PlayGamesPlatform lists, files in persistentDataPath
 * and, through reflection, private pool lists and private static events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class VALVONIXPanelTest
{
	/// <summary>
	/// Matches on the method name alone, whatever Java class was called.
	/// </summary>
	static List<(string className, string method, object[] args)> calls(string method) { return AndroidJavaObject.Calls.FindAll(c => c.method == method); }

	/// <summary>The idle copies in a prefab's pool.</summary>
	static List<VALVONIXObjectPool> pool(VALVONIXObjectPool prefab)
	{
		return (List<VALVONIXObjectPool>)typeof(VALVONIXObjectPool).GetField("mPoolArray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prefab);
	}

	/// <summary>
	/// Positions are compared as two-decimal text so float noise cannot fail a test; for example, y
	/// = 2.999 prints as "3.00".
	/// </summary>
	static string at(Vector3 v) { return v.x.ToString("0.00") + "," + v.y.ToString("0.00"); }

	[Fact]
	public void gameOverButtons()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			// One placed cell gives the board something to lose, so closing the panel can be told
			// apart from starting a new game.
			game.pieces(eGroupType.eGroupTypeOne);
			game.drop(-1, 0, 0);
			VALVONIXGameCanvas canvas = VALVONIXGameManager.Instance.mGameCanvas;
			canvas.showGameOver();
			// Answer 0 to the rate popup is the one that opens the rating page. Sharing writes
			// Screenshot.png to persistentDataPath and starts an Android share intent.
			game.play("press GameOverPanel leaderboardButtonPressed", "press GameOverPanel rateButtonPressed",
				"press VALVONIXAndroidRateUsPopUp OnRatePopUpCallBack 0", "press GameOverPanel shareButtonPressed");
			Assert.Contains("leaderboards", PlayGamesPlatform.ShownScreens);
			Assert.Single(calls("ShowRatePopup"));
			Assert.Equal("https://play.google.com/store/apps/details?id=com.Zennelix.BlockPuzzle", calls("OpenAppRatingPage").Single().args[0]);
			byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Screenshot.png"));
			// The file must begin with the PNG signature.
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
			Assert.Contains(calls("putExtra"), c => c.args[0].Equals("EXTRA_TEXT") && ((string)c.args[1]).StartsWith("can u beat me"));
			Assert.Single(calls("startActivity"));

			// Closing hides the panel and gives touch back to the game, but keeps the board.
			game.play("press GameOverPanel closeButtonPressed");
			Assert.False(canvas.mGameOverPanel.gameObject.activeSelf);
			Assert.False(VALVONIXGameManager.Instance.mDisableGameTouch);
			Assert.True(game.occupied(0, 0));

			canvas.showGameOver();
			// The 1.5 seconds let the new game finish clearing the board and dealing three pieces.
			game.play("press GameOverPanel newGamePressed", "wait 1.5");
			Assert.False(canvas.mGameOverPanel.gameObject.activeSelf);
			Assert.False(game.occupied(0, 0));
			Assert.Equal(3, VALVONIXBlockSpawnManager.Instance.mChooseArray.Count);
		}
	}

	[Fact]
	public void pausePanelOpensAndCloses()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			VALVONIXGameManager manager = VALVONIXGameManager.Instance;
			GameObject pause = manager.mGameCanvas.mPausePanelUI.gameObject;
			AudioSource music = VALVONIXSoundManager.Instance.GetComponent<AudioSource>();
			game.pieces(eGroupType.eGroupTypeOne);
			game.drop(-1, 0, 0);
			game.play("press GameplayPanel pauseButtonPressed");
			Assert.True(pause.activeSelf);
			Assert.True(manager.mDisableGameTouch);
			// The music button toggles the AudioSource on the sound manager: the first press stops
			// it and the second starts it again.
			game.play("press MusicButton onClickButton");
			Assert.False(music.isPlaying);
			game.play("press MusicButton onClickButton");
			Assert.True(music.isPlaying);
			game.play("press PausePanel resumeButtonPressed");
			Assert.False(pause.activeSelf);
			Assert.False(manager.mDisableGameTouch);

			// Retry, like new game, needs 1.5 seconds before the board is empty and the score is
			// back to 0.
			game.play("press GameplayPanel pauseButtonPressed", "press PausePanel retryButtonPressed", "wait 1.5");
			Assert.False(pause.activeSelf);
			Assert.False(manager.mDisableGameTouch);
			Assert.False(game.occupied(0, 0));
			Assert.Equal(0, VALVONIXGameManager.mGPlayerScore);
		}
	}

	[Fact]
	public void nativePopupsAnswer()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			var states = new List<eMessageStateType>();
			// One list gathers all three static popup events, so the order of the answers can be
			// checked at the end.
			VALVONIXAndroidRateUsPopUp.onRateUSPopupComplete += states.Add;
			VALVONIXAndroidDialog.onDialogPopupComplete += states.Add;
			VALVONIXAndroidMessage.onMessagePopupComplete += states.Add;
			// Rate answers 0, 1 and 2 map to Rated, Remind and Declined.
			foreach (string answer in new[] { "0", "1", "2" })
				game.play("press AndroidNativePopupManager OnRatePopUp", "press VALVONIXAndroidRateUsPopUp OnRatePopUpCallBack " + answer);
			// Dialog answers 1 and 0 map to No and Yes; only one of the two opens the URL set on
			// the dialog.
			foreach (string answer in new[] { "1", "0" })
			{
				VALVONIXNativeDialog dialog = new VALVONIXNativeDialog("T", "M");
				dialog.SetUrlString("https://example.com/about");
				dialog.init();
				game.play("press VALVONIXAndroidDialog OnDialogPopUpCallBack " + answer);
			}
			game.play("press AndroidNativePopupManager OnMessagePopUp", "press VALVONIXAndroidMessage OnMessagePopUpCallBack 0");
			// A custom popup is sent as a message popup with "Ok" as its button text.
			VALVONIXAndroidNativePopupManager.Instance.customPopUp("Head", "Desc");

			// Three rate popups produce a single rating page, the one from answer 0.
			Assert.Equal(3, calls("ShowRatePopup").Count);
			Assert.Single(calls("OpenAppRatingPage"));
			Assert.Equal(2, calls("ShowDialogPopup").Count);
			Assert.Equal("https://example.com/about", calls("OpenWebPage").Single().args[0]);
			Assert.Equal(new object[] { "Head", "Desc", "Ok" }, calls("ShowMessagePopup").Last().args);
			Assert.Equal(new[] { eMessageStateType.eMessageStateTypeTypeRated, eMessageStateType.eMessageStateTypeTypeRemind,
				eMessageStateType.eMessageStateTypeTypeDeclined, eMessageStateType.eMessageStateTypeTypeNo,
				eMessageStateType.eMessageStateTypeTypeYes, eMessageStateType.eMessageStateTypeTypeOk }, states);
			foreach (var ev in new[] { (typeof(VALVONIXAndroidRateUsPopUp), "onRateUSPopupComplete"), (typeof(VALVONIXAndroidDialog), "onDialogPopupComplete"), (typeof(VALVONIXAndroidMessage), "onMessagePopupComplete") })
			{
				// The events are private statics, so reflection reads their delegates to prove
				// that the popup manager instance is subscribed to each one.
				Delegate handlers = (Delegate)ev.Item1.GetField(ev.Item2, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				Assert.Contains(handlers.GetInvocationList(), d => d.Target == (object)VALVONIXAndroidNativePopupManager.Instance);
			}
		}
	}

	[Fact]
	public void notificationsOnPauseAndResume()
	{
		using (var game = new VALVONIXTestGame())
		{
			// The scene is built by hand with one frame run, in place of start, so the handler can
			// be attached before the first resume.
			Host.Reset();
			VALVONIXExampleScene.build();
			Host.RunFrame();
			int entered = 0;
			VALVONIXGameManager.Instance.mFirstTimeEnterApplicationEvent += () => entered++;
			// Pausing schedules eight notifications with ids 0 to 7, due 1 to 8 days ahead in
			// milliseconds. For example, id 2 gets 3 × 86 400 000.
			game.play("resume", "pause");
			var set = calls("SetNotification");
			Assert.Equal(Enumerable.Range(0, 8), set.Select(c => (int)c.args[0]));
			Assert.Equal(Enumerable.Range(1, 8).Select(d => d * 86400000L), set.Select(c => (long)c.args[1]));
			AndroidJavaObject.Calls.Clear();
			// The next resume cancels ids 0 to 7 and calls CancelAll once. The first-time event
			// fires on only one of the two resumes.
			game.play("resume");
			Assert.Equal(Enumerable.Range(0, 8), calls("CancelNotification").Select(c => (int)c.args[0]));
			Assert.Single(calls("CancelAll"));
			Assert.Equal(1, entered);
		}
	}

	[Fact]
	public void rowClearEffectsGoBackToPools()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			// Two five-wide pieces at (0, 0) and (5, 0) fill and clear row 0; the one-second wait
			// lets every effect finish and return to its pool.
			game.pieces(eGroupType.eGroupTypeFiveHorizontal, eGroupType.eGroupTypeFiveHorizontal);
			game.drop(-1, 0, 0);
			game.drop(0, 5, 0);
			game.play("wait 1");
			var cells = VALVONIXBoardManager.Instance.mBackgroundTileArray.Take(10).Select(c => c.transform.position).ToList();
			var texts = pool(VALVONIXGameManager.Instance.mGameCanvas.mGameEffectUI.mScoreTextPool);
			var gems = pool(VALVONIXParticleManager.Instance.mStarParticlePrefabs);
			// Each cleared cell leaves a score text 0.5 units above it and a gem particle on it.
			// The gem takes the red sprite that the pieces were created with.
			Assert.Equal(cells.Select(p => at(p + Vector3.up * 0.5f)).OrderBy(s => s), texts.Select(t => at(t.transform.position)).OrderBy(s => s));
			Assert.Equal(cells.Select(at).OrderBy(s => s), gems.Select(g => at(g.transform.position)).OrderBy(s => s));
			Sprite red = VALVONIXSpriteSwapping.Instance.mTileDict[(int)eTileType.eTileTypeRed].image;
			Assert.All(gems, g => Assert.Same(red, g.GetComponent<SpriteRenderer>().sprite));
		}
	}

	[Fact]
	public void effectAnimations()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			VALVONIXGameEffectUI effect = VALVONIXGameManager.Instance.mGameCanvas.mGameEffectUI;
			// The text is expected to end at the second position, (1, 3), reading "+7".
			effect.showScoreText(7, new Vector3(-1, -1, 0), new Vector3(1, 3, 0), 2);
			VALVONIXParticleManager.Instance.showStarParticle(new Vector3(2, 2, 0));
			GameObject bounce = new GameObject("Bounce");
			bounce.SetActive(false);
			// The call activates the inactive object.
			VALVONIXAnimationFactory.scaleBounceType1(bounce);
			Assert.True(bounce.activeSelf);
			var scales = new List<float>();
			for (int i = 0; i < 72; i++) { Host.RunFrame(); scales.Add(bounce.transform.localScale.x); }
			// Both 36-frame halves swing between about 1.1 and 0.9, so the bounce keeps repeating
			// instead of settling after one swing.
			foreach (var loop in new[] { scales.Take(36), scales.Skip(36) })
			{
				Assert.Equal(1.1f, loop.Max(), 1);
				Assert.Equal(0.9f, loop.Min(), 1);
			}
			VALVONIXScoreUI text = (VALVONIXScoreUI)pool(effect.mScoreTextPool).Single();
			Assert.Equal("+7", text.mScoreText.text);
			Assert.Equal("1.00,3.00", at(text.transform.position));
			VALVONIXObjectPool star = pool(VALVONIXParticleManager.Instance.mStarParticlePrefabs).Single();
			Assert.Same(VALVONIXParticleManager.Instance.mStarParticlePrefabs.mStarSprite, star.GetComponent<SpriteRenderer>().sprite);
			Assert.Equal("2.00,2.00", at(star.transform.position));
		}
	}

	[Fact]
	public void panelPopOutEndsAtOriginAndCallsBack()
	{
		using (var game = new VALVONIXTestGame().start())
		{
			GameObject panel = new GameObject("Panel");
			panel.transform.position = new Vector3(1, 2, 0);
			bool done = false;
			// The panel jumps to y = 8.88 at once. After 0.1 seconds it has not arrived, and by
			// 0.6 seconds it is back at (1, 2) with the callback run.
			VALVONIXAnimationFactory.panelPopOutAnimType1(panel, () => done = true);
			Assert.Equal(8.88f, panel.transform.position.y, 3);
			Host.Run(0.1f);
			Assert.False(done);
			Host.Run(0.5f);
			Assert.Equal("1.00,2.00", at(panel.transform.position));
			Assert.True(done);
		}
	}
}
