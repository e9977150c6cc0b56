/*
 * Sends fixed-name Unity Analytics custom events for UI actions, and passes purchase and user
 * profile data to the Analytics transaction and user calls.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class VALVONIXAnalyticManager : VALVONIXSingletonClass<VALVONIXAnalyticManager>
{
	public void trackRateUs(){
		Analytics.CustomEvent ("RATE_US_BUTTON_PRESSED");	
	}

	public void trackOpenIAP(){
		Analytics.CustomEvent ("OPEN_IAP");
	}

	public void trackContinueYESButtonPressed(){
		Analytics.CustomEvent ("YES_CONTINUE_BUTTON_PRESSED");
	}

	public void trackContinueNoButtonPressed(){
		Analytics.CustomEvent ("NO_CONTINUE_BUTTON_PRESSED");
	}

	public void trackExitMenu(){
		Analytics.CustomEvent ("EXIT_AND_SAVE");
	}

	public void trackLoadButtonPressed(){
		Analytics.CustomEvent ("LOAD_GAME_BUTTON_PRESSED");
	}

	public void trackOpenAchievement(){
		Analytics.CustomEvent ("OPEN_ACHIEVEMENT");
	}

	public void trackOpenLeaderboard(){
		Analytics.CustomEvent ("OPEN_LEADERBOARD");
	}

	public void trackOpenLeaderboardGameOver(){
		Analytics.CustomEvent ("OPEN_LEADERBOARD_GAME_OVER");
	}

	public void trackOpenPauseUI(){
		Analytics.CustomEvent ("OPEN_PAUSE_UI");
	}

	public void trackNativeShare(){
		Analytics.CustomEvent ("NATIVE_SHARE_BUTTON_PRESSED");
	}

	/// <summary>
	/// The store type's enum name serves as the product id, and the receipt and signature arguments
	/// are null.
	/// </summary>
	public void trackIAP(eIAPStoreType iapType, decimal price, string currency){
		Analytics.Transaction (iapType.ToString(), price, currency, null, null);
	}

	public void trackUserId(string userId){
		Analytics.SetUserId (userId);
	}

	/// <summary>
	/// int.Parse throws on null or non-numeric text, so the caller must pass digits only.
	/// </summary>
	public void trackUserBirthday(string birthday){
		Analytics.SetUserBirthYear (int.Parse (birthday));
	}

	/// <summary>
	/// Matching is exact and case-sensitive, so "Male" or null falls through to Gender.Unknown.
	/// </summary>
	public void trackGender(string gender){
		if (gender == "male") {
			Analytics.SetUserGender (Gender.Male);
		} else if (gender == "female") {
			Analytics.SetUserGender (Gender.Female);
		} else {
			Analytics.SetUserGender (Gender.Unknown);
		}
	}
}
