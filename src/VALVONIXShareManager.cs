using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Shares a screenshot and a text through Android's share chooser.
/// </summary>
public class VALVONIXShareManager : VALVONIXSingletonClass<VALVONIXShareManager> {

	public void shareScreenShotAndroid(string text){
		StartCoroutine (shareScreenShot (text));
	}

	/// <summary>
	/// Waits for the end of the frame so that ReadPixels captures the fully rendered screen, writes
	/// it as Screenshot.png under persistentDataPath and sends its file URI with the text.
	/// </summary>
	IEnumerator shareScreenShot(string text){
		yield return new WaitForEndOfFrame ();
		Texture2D tex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		tex.Apply ();
		string path = Path.Combine (Application.persistentDataPath, "Screenshot.png");
		File.WriteAllBytes (path, tex.EncodeToPNG ());
		Destroy (tex);

		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intent = new AndroidJavaObject ("android.content.Intent");
		intent.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		AndroidJavaObject uri = new AndroidJavaClass ("android.net.Uri").CallStatic<AndroidJavaObject> ("parse", "file://" + path);
		intent.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), text);
		intent.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uri);
		intent.Call<AndroidJavaObject> ("setType", "image/png");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intent, "Share");
		AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call ("startActivity", chooser);
	}
}
