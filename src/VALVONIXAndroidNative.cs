/*
 * Bridges to Java plugin classes for local notifications and native popups through Unity's
 * AndroidJavaObject interop. Each public method packs its arguments into the positional list that
 * the Java static method expects. It then hands them to one of two helpers, which post the call
 * onto the current activity's UI thread. Exceptions raised while setting up the call are logged as
 * warnings instead of being thrown to the caller.
 */
using System;
using UnityEngine;

public class VALVONIXAndroidNative
{


	/// <summary>
	/// Passed as the last argument of both notification calls.
	/// </summary>
	private const string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";

	public enum NotificationExecuteMode
	{
		Inexact = 0,
		Exact = 1,
		ExactAndAllowWhileIdle = 2
	}

	public static void callLocalNotif(String methodName, params System.Object[] args)
	{
		try {
			String localNotifClassName = "com.zennelix.AndroidLocalNotification.LocalNotifManager";
			var plugin = new AndroidJavaObject (localNotifClassName);
			AndroidJavaClass javaUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = javaUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() => plugin.CallStatic(methodName, args)));
		} catch(Exception e){
			Debug.LogWarning (e.Message);
		}

	}

	public static void SendNotification(int id, TimeSpan delay, string title, string message)
	{
		// The (int) cast drops fractional seconds: a 90.7-second delay becomes 90, then 90000 ms
		// in the overload below.
		SendNotification(id, (int)delay.TotalSeconds, title, message, Color.white, true, true, true);
	}

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "", NotificationExecuteMode executeMode = NotificationExecuteMode.Inexact)
	{
		// Argument order must match the Java method's parameters. The delay becomes milliseconds,
		// the message is sent twice, the flags become 1 or 0, and the color is packed as r*65536 +
		// g*256 + b with alpha dropped, so (255, 68, 68) gives 16729156.
		callLocalNotif ("SetNotification", id, delay*1000, title, message, message, sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, bigIcon,
			"notify_icon_small", bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, (int)executeMode, mainActivityClassName);
	}

	public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
	{
		// Uses the same packing as SendNotification. The timeout is also converted to milliseconds
		// and placed after the second message, and no execute mode is sent.
		callLocalNotif ("SetRepeatingNotification", id, delay * 1000, title, message, message, timeout*1000, sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, bigIcon,
			"notify_icon_small", bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, mainActivityClassName);
	}

	public static void CancelNotification(int id)
	{
		callLocalNotif ("CancelNotification", id);
	}

	public static void CancelAllNotifications()
	{
		callLocalNotif ("CancelAll");
	}

	public static void CallStaticPopup(String methodName, params System.Object[] args)
	{
		try {
			String popupClassName = "com.zennelix.AndroidNativePopup.PopupManager";
			var plugin = new AndroidJavaObject (popupClassName);
			AndroidJavaClass javaUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = javaUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("runOnUiThread", new AndroidJavaRunnable(() => plugin.CallStatic(methodName, args)));
		} catch(Exception e){
			Debug.LogWarning (e.Message);
		}
		
	}

	public static void showRateUsPopUP(string title, string message, string rate, string remind, string declined){
		CallStaticPopup ("ShowRatePopup", title, message, rate, remind, declined);
	}

	public static void showDialog(string title, string message, string yes, string no){
		CallStaticPopup ("ShowDialogPopup", title, message, yes, no);
	}

	public static void showMessage(string title, string message, string ok = "Ok"){
		CallStaticPopup ("ShowMessagePopup", title, message, ok);
	}

	public static void RedirectToAppStoreRatingPage (string appLink)
	{
		CallStaticPopup ("OpenAppRatingPage", appLink);
	}

	public static void RedirectToWebPage (string urlString)
	{
		CallStaticPopup("OpenWebPage", urlString);
	}
}
