using UnityEngine;
using System.IO;

/// <summary>
/// Holds the dialog text until init shows it through VALVONIXAndroidDialog.
/// </summary>
public class VALVONIXNativeDialog
{

	private string title;
	private string message;
	private string yesButton;
	private string noButton;

	public string urlString;

	/// <summary>
	/// Initializes a new instance of the <see cref="VALVONIXNativeDialog"/> class.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	public VALVONIXNativeDialog (string title, 
	                        string message)
	{
		this.title = title;
		this.message = message;
		// The default buttons read "Yes" and "No".
		yesButton = "Yes";
		noButton = "No";
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="VALVONIXNativeDialog"/> class.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="yesButtonText">Yes button text.</param>
	/// <param name="noButtonText">No button text.</param>
	public VALVONIXNativeDialog (string title, string message, string yesButtonText, string noButtonText)
	{
		this.title = title;
		this.message = message;
		yesButton = yesButtonText;
		noButton = noButtonText;
	}

	/// <summary>
	/// Must be called before init, which copies urlString once at creation.
	/// </summary>
	public void SetUrlString(string urlString){
		this.urlString = urlString;
	}

	#region Android dialog

	/// <summary>
	/// Each call creates and shows a new native dialog.
	/// </summary>
	public void init(){
		VALVONIXAndroidDialog dialog = VALVONIXAndroidDialog.Create (title, message, yesButton, noButton);
		dialog.urlString = urlString;
	}
	#endregion
}
