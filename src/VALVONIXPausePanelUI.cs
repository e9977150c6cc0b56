/*
 * On show, the pause panel pops in. Resume hides it; retry deletes the saved board, shows an
 * in-game interstitial and starts a new game; the music toggle switches background music.
 */
using UnityEngine;

public class VALVONIXPausePanelUI : VALVONIXPanelUI<VALVONIXObjectPool> {

	public VALVONIXSpriteSwapTonggle mMusicButton;

	public override void Awake ()
	{
		base.Awake ();
		// The button starts as on each time the panel wakes, and the handler turns music on or off
		// to match mIsOn.
		mMusicButton.mIsOn = true;
		mMusicButton.mIsOnEvent += musicTonggleEvent;

	}

	public override void Start ()
	{
		base.Start ();
	}

	public override void show ()
	{
		base.show ();
		VALVONIXAnimationFactory.panelPopOutAnimType1 (mPanel, showAnimFinish);
	}

	void showAnimFinish(){

	}

	public void resumeButtonPressed(){
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		hide (false, null);
	}

	public void retryButtonPressed(){
		if (ES2.Exists("BoardData"))
			ES2.Delete("BoardData");
		
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		VALVONIXAdsManager.Instance.showInterstitialInGame ();
		VALVONIXBoardManager.Instance.newGame ();
		hide (false, null);
	}


	public void musicTonggleEvent(){
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		if (mMusicButton.mIsOn)
			VALVONIXSoundManager.Instance.turnOnBGMMusic ();
		else
			VALVONIXSoundManager.Instance.turnOffBGMMusic ();
	}
}
