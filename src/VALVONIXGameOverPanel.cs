/*
 * On show, the game-over panel deletes the saved board, posts the score, switches to the game-over
 * sound, marks gameplay as over and pops the panel in. Update then counts the displayed score up
 * toward mGPlayerScore. The buttons lead to a new game, the leaderboard, rating, sharing, or
 * closing with an interstitial.
 */
using UnityEngine;
using TMPro;


public class VALVONIXGameOverPanel : VALVONIXPanelUI<VALVONIXObjectPool> {

	public TextMeshProUGUI mScoreText;
	public TextMeshProUGUI mHighScoreText;
	float mCurrentScore = 0;

	bool	mIsStartCount = false;
	public override void Start ()
	{
		base.Start ();
	}

	public void Update(){
		if (mIsStartCount && mCurrentScore <= VALVONIXGameManager.mGPlayerScore) {
			float diff = VALVONIXGameManager.mGPlayerScore - mCurrentScore;
			// Each frame closes 5% of the remaining gap: counting from 0 toward 200 shows 10, then
			// 19.5, and so on. The gap shrinks by a fixed ratio, so the value is rounded up with
			// Ceil to reach the final number.
			mCurrentScore += diff * 0.05f;
			if (mCurrentScore >= VALVONIXGameManager.mGPlayerScore) {
				mCurrentScore = VALVONIXGameManager.mGPlayerScore;
				mIsStartCount = false;
			}
			mScoreText.SetText ( "" + Mathf.Ceil (mCurrentScore));
		}
	}

	public override void show ()
	{
		base.show ();
		// Deleting BoardData here, and on retry in the pause panel, means no saved board outlasts
		// a finished game.
		if (ES2.Exists("BoardData"))
			ES2.Delete("BoardData");

		mCurrentScore = 0;
		mIsStartCount = true;

		JFKGPSManager.Instance.postLeaderBoard ();
		VALVONIXSoundManager.Instance.stopBackgroundMusic ();
		VALVONIXSoundManager.Instance.playGameOver ();
		VALVONIXGameManager.mGIsOnGamePlay = false;
		// updateContent writes the final score at once; the next Update frames overwrite it with
		// the count rising from zero.
		updateContent ();
		VALVONIXAnimationFactory.panelPopOutAnimType1 (mPanel, showAnimFinish);
	}

	void showAnimFinish(){
		
	}

	public void closeButtonPressed(){
		VALVONIXGameManager.Instance.mGameCanvas.ClearAllStackAndHidePanel();
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		VALVONIXAdsManager.Instance.mInterstitial.showInterstitial ();
	}

	public void newGamePressed(){
		VALVONIXAdsManager.Instance.showInterstitialInGame ();
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		VALVONIXGameManager.Instance.mGameCanvas.ClearAllStackAndHidePanel();
		VALVONIXBoardManager.Instance.newGame ();
	}

	public void updateContent(){
		mScoreText.SetText ( "" + VALVONIXGameManager.mGPlayerScore);
		mHighScoreText.SetText ( "High Score : " + VALVONIXGameManager.mGPlayerBestScore);
	}

	public void leaderboardButtonPressed(){
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		JFKGPSManager.Instance.showLeaderboard ();
	}

	public void rateButtonPressed(){
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		VALVONIXAndroidNativePopupManager.Instance.OnRatePopUp ();
	}

	public void shareButtonPressed(){
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		VALVONIXShareManager.Instance.shareScreenShotAndroid("can u beat me on Block Puzzle Jewel \n Download now on Android \n https://play.google.com/store/apps/details?id=com.Zennelix.BlockPuzzle");

	}
}
