using System;
using UnityEngine;

/// <summary>
/// Native message with one button. The Android plugin answers by sending OnMessagePopUpCallBack to
/// this GameObject, "VALVONIXAndroidMessage".
/// </summary>
public class VALVONIXAndroidMessage : MonoBehaviour {

	public static event Action<eMessageStateType> onMessagePopupComplete;

	public static VALVONIXAndroidMessage Create(string title, string message, string ok){
		VALVONIXAndroidMessage popup = new GameObject ("VALVONIXAndroidMessage").AddComponent<VALVONIXAndroidMessage> ();
		VALVONIXAndroidNative.showMessage (title, message, ok);
		return popup;
	}

	public void OnMessagePopUpCallBack(string buttonIndex){
		if (onMessagePopupComplete != null)
			onMessagePopupComplete (eMessageStateType.eMessageStateTypeTypeOk);
		Destroy (gameObject);
	}
}
