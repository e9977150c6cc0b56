using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On/off button: each click flips mIsOn, shows the matching sprite and raises mIsOnEvent.
/// </summary>
public class VALVONIXSpriteSwapTonggle : MonoBehaviour {

	public bool mIsOn;
	public event Action mIsOnEvent;

	public Image mImage;
	public Sprite mOnSprite;
	public Sprite mOffSprite;

	public void onClickButton(){
		mIsOn = !mIsOn;
		mImage.sprite = mIsOn ? mOnSprite : mOffSprite;
		if (mIsOnEvent != null)
			mIsOnEvent ();
	}
}
