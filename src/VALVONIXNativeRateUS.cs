/// <summary>
/// Holds the rate-us text and app link until InitRateUS shows it through
/// VALVONIXAndroidRateUsPopUp.
/// </summary>
public class VALVONIXNativeRateUS
{

	private string title;
	private string message;
	private string rateButton;
	private string remindButton;
	private string declinedButton;
	private string appLink;

	/// <summary>
	/// The default buttons read "Rate", "Later" and "No, thanks".
	/// </summary>
	public VALVONIXNativeRateUS (string title, string message)
		: this (title, message, "Rate", "Later", "No, thanks")
	{
	}

	public VALVONIXNativeRateUS (string title, string message, string rate, string remind, string declined)
	{
		this.title = title;
		this.message = message;
		rateButton = rate;
		remindButton = remind;
		declinedButton = declined;
	}

	/// <summary>
	/// Must be called before InitRateUS, which copies the link once at creation.
	/// </summary>
	public void SetAppLink(string appLink){
		this.appLink = appLink;
	}

	/// <summary>
	/// Each call creates and shows a new native rate-us popup.
	/// </summary>
	public void InitRateUS(){
		VALVONIXAndroidRateUsPopUp popup = VALVONIXAndroidRateUsPopUp.Create (title, message, rateButton, remindButton, declinedButton);
		popup.appLink = appLink;
	}
}
