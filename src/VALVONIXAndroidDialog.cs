using System;
using UnityEngine;

/// <summary>
/// Native yes/no dialog. The Android plugin answers by sending OnDialogPopUpCallBack to this
/// GameObject, "VALVONIXAndroidDialog", with the pressed button's index.
/// </summary>
public class VALVONIXAndroidDialog : MonoBehaviour {

	public string urlString;
	public static event Action<eMessageStateType> onDialogPopupComplete;

	public static VALVONIXAndroidDialog Create(string title, string message, string yes, string no){
		VALVONIXAndroidDialog dialog = new GameObject ("VALVONIXAndroidDialog").AddComponent<VALVONIXAndroidDialog> ();
		VALVONIXAndroidNative.showDialog (title, message, yes, no);
		return dialog;
	}

	/// <summary>
	/// "0" is yes, which opens urlString when it is set; anything else is no.
	/// </summary>
	public void OnDialogPopUpCallBack(string buttonIndex){
		eMessageStateType state = eMessageStateType.eMessageStateTypeTypeNo;
		if (buttonIndex == "0") {
			state = eMessageStateType.eMessageStateTypeTypeYes;
			if (!string.IsNullOrEmpty (urlString))
				VALVONIXAndroidNative.RedirectToWebPage (urlString);
		}
		if (onDialogPopupComplete != null)
			onDialogPopupComplete (state);
		Destroy (gameObject);
	}
}
