/*
 * Plays background music on one looping source and effects on a second source. The on/off flags
 * are static fields of the game manager. Awake sets both flags on, which overwrites any earlier
 * value. The music switches set the flag and then start or stop the source, while each effect
 * checks its flag when it plays.
 */
using UnityEngine;

/// <summary>
/// Plays the looping background music while music is on and the sound effects while effects are
/// on. Both start on.
/// </summary>
public class VALVONIXSoundManager : VALVONIXSingletonClass<VALVONIXSoundManager> {

	public AudioClip mGameBackgroundClip;
	public AudioClip mButtonClip1;
	public AudioClip mPutBlockClip;
	public AudioClip mGameOverClip;

	AudioSource mBGMSource;
	AudioSource mSFXSource;

	public override void Awake ()
	{
		base.Awake ();
		// Two sources, so a one-shot effect never replaces the music clip.
		mBGMSource = gameObject.AddComponent<AudioSource> ();
		mSFXSource = gameObject.AddComponent<AudioSource> ();
		VALVONIXGameManager.mGIsMusicOn = true;
		VALVONIXGameManager.mGIsSFXOn = true;
	}

	public void playGameBackgroundMusic(){
		// With music off this does nothing, and the source keeps whatever state it had.
		if (!VALVONIXGameManager.mGIsMusicOn)
			return;
		mBGMSource.clip = mGameBackgroundClip;
		mBGMSource.loop = true;
		mBGMSource.Play ();
	}

	public void stopBackgroundMusic(){
		mBGMSource.Stop ();
	}

	public void turnOnBGMMusic(){
		VALVONIXGameManager.mGIsMusicOn = true;
		// Play restarts the clip from its start.
		playGameBackgroundMusic ();
	}

	public void turnOffBGMMusic(){
		VALVONIXGameManager.mGIsMusicOn = false;
		stopBackgroundMusic ();
	}

	public void playButtonSound1(){
		playSFX (mButtonClip1);
	}

	public void playPutBlockSound(){
		playSFX (mPutBlockClip);
	}

	public void playGameOver(){
		playSFX (mGameOverClip);
	}

	void playSFX(AudioClip clip){
		if (VALVONIXGameManager.mGIsSFXOn)
			mSFXSource.PlayOneShot (clip);
	}
}
