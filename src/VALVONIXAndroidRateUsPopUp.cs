using System;
using UnityEngine;

/// <summary>
/// Native rate-us popup. The Android plugin answers by sending OnRatePopUpCallBack to this
/// GameObject, "VALVONIXAndroidRateUsPopUp", with the pressed button's index.
/// </summary>
public class VALVONIXAndroidRateUsPopUp : MonoBehaviour {

	public string appLink;
	public static event Action<eMessageStateType> onRateUSPopupComplete;

	public static VALVONIXAndroidRateUsPopUp Create(string title, string message, string rate, string remind, string declined){
		VALVONIXAndroidRateUsPopUp popup = new GameObject ("VALVONIXAndroidRateUsPopUp").AddComponent<VALVONIXAndroidRateUsPopUp> ();
		VALVONIXAndroidNative.showRateUsPopUP (title, message, rate, remind, declined);
		return popup;
	}

	/// <summary>
	/// "0" is rate, which opens appLink; "1" is remind; anything else is declined.
	/// </summary>
	public void OnRatePopUpCallBack(string buttonIndex){
		eMessageStateType state = eMessageStateType.eMessageStateTypeTypeDeclined;
		if (buttonIndex == "0") {
			state = eMessageStateType.eMessageStateTypeTypeRated;
			VALVONIXAndroidNative.RedirectToAppStoreRatingPage (appLink);
		} else if (buttonIndex == "1") {
			state = eMessageStateType.eMessageStateTypeTypeRemind;
		}
		if (onRateUSPopupComplete != null)
			onRateUSPopupComplete (state);
		Destroy (gameObject);
	}
}
