/*
 * Singleton that opens native Android popups and schedules or cancels local notifications. On
 * Android only, it subscribes completion handlers to the static popup events. The popup methods
 * build VALVONIXNativeDialog, VALVONIXNativeRateUS or VALVONIXNativeMessage objects, which show
 * the popup when initialized or constructed. The notification methods forward to
 * VALVONIXAndroidNative.
 */
using UnityEngine;

public class VALVONIXAndroidNativePopupManager : VALVONIXSingletonClass<VALVONIXAndroidNativePopupManager>
{
	[HideInInspector]
	public string gameLink = "https://play.google.com/store/apps/details?id=com.Zennelix.BlockPuzzle";

	public override void Awake ()
	{
		base.Awake ();
		// Handlers are added only on Android, so on other platforms no completion callback reaches
		// this class.
		if (Application.platform == RuntimePlatform.Android) {
			VALVONIXAndroidRateUsPopUp.onRateUSPopupComplete += OnRateUSPopupComplete;
			VALVONIXAndroidDialog.onDialogPopupComplete += OnDialogPopupComplete;
			VALVONIXAndroidMessage.onMessagePopupComplete += OnMessagePopupComplete;

			gameLink = "https://play.google.com/store/apps/details?id=com.Zennelix.BlockPuzzle";
		}
	}

	void OnRateUSPopupComplete(eMessageStateType state){
		switch(state){
		case eMessageStateType.eMessageStateTypeTypeRated:

			break;
		case eMessageStateType.eMessageStateTypeTypeRemind:

			break;
		case eMessageStateType.eMessageStateTypeTypeDeclined:

			break;
		}
	}

	void OnDialogPopupComplete(eMessageStateType state){
		switch (state) {
		case eMessageStateType.eMessageStateTypeTypeYes:

			break;
		case eMessageStateType.eMessageStateTypeTypeNo:

			break;
		}
	}

	void OnMessagePopupComplete(eMessageStateType state){
	}

	public void OnDialogPopUp(){

		VALVONIXNativeDialog dialog = new VALVONIXNativeDialog ("ZENNELIX", "Do you wants to know about ZENNELIX");
		dialog.SetUrlString (string.Empty);
		// init copies urlString onto the dialog it creates, so SetUrlString must be called first.
		dialog.init ();


	}

	public void OnRatePopUp(){
		VALVONIXNativeRateUS rateus = new VALVONIXNativeRateUS ("Like this game?", "Please rate to support future updates!");
		rateus.SetAppLink (gameLink);
		rateus.InitRateUS ();
	}

	public void OnMessagePopUp(){
		// The constructor shows the popup.
		new VALVONIXNativeMessage ("ZENNELIX", "Do you wants to know about ZENNELIX");
	}

	public void customPopUp(string header, string desc){
		new VALVONIXNativeMessage (header, desc);
	}

	public void setLocalNotif(int id, int time, string title, string desc){
		// time is treated as seconds and sent as milliseconds; this Color32 becomes the packed
		// value 16729156.
		VALVONIXAndroidNative.SendNotification (id, time, title, desc, new Color32(255,68,68,255));
	}

	public void cancelLocalAllNotif(){
		VALVONIXAndroidNative.CancelAllNotifications ();
	}

	public void cancelAlarmId(int id){
		VALVONIXAndroidNative.CancelNotification (id);
	}
}
