/*
 * Shows the in-game score and high score, subscribing at Start to the game manager's score events.
 * Score changes ease in: updateScoreEvent sets a target, and Update closes 5% of the gap each
 * frame. updateInstantScoreText jumps straight to the value instead.
 */
using UnityEngine;
using TMPro;

public class VALVONIXGameplayPanelUI : MonoBehaviour {

	public TextMeshProUGUI mScoreText;
	public TextMeshProUGUI mHighScoreText;
	// update ui score to make it looks smooth
	public float mTargetUIScore;
	public float mCurrentUIScore;

	void Awake(){

	}

	void Start () {

		VALVONIXGameManager.Instance.mHandleEvent.mUpdateScoreEvent += updateScoreEvent;
		VALVONIXGameManager.Instance.mHandleEvent.mUpdateInstantScoreEvent += updateInstantScoreText;
		VALVONIXGameManager.Instance.mHandleEvent.mUpdateHighScoreEvent += updateHighScoreEvent;
	}

	public void resetScore(){
		mTargetUIScore = 0;
		mCurrentUIScore = 0;
	}

	void Update () {
		//animation score
		if (mCurrentUIScore <= mTargetUIScore) {
			float diff = mTargetUIScore- mCurrentUIScore;
			mCurrentUIScore += diff * 0.05f;
			if (mCurrentUIScore >= mTargetUIScore) {
				mCurrentUIScore = mTargetUIScore;
			}
			mScoreText.SetText ( "" + Mathf.Ceil (mCurrentUIScore));
		}
	}

	public void updateInstantScoreText(int score){
		mCurrentUIScore = score;
		mTargetUIScore = score;
		mScoreText.SetText ( "" + score);
	}
	public void updateScoreText(int score){
		mTargetUIScore = score;
		// The text is set at once, but mCurrentUIScore is left as it was, so the following frames
		// rewrite the text with the eased value.
		mScoreText.SetText ( "" + score);
	}

	void updateScoreEvent(int score){
		mTargetUIScore = score;
	}

	void updateHighScoreEvent(int highScore){
		mHighScoreText.SetText ( "" + highScore);
	}

	public void pauseButtonPressed(){
		VALVONIXSoundManager.Instance.playButtonSound1 ();
		VALVONIXGameManager.Instance.mGameCanvas.showPausepanel();
	}
}
