/*
 * Wraps Google Play Games sign-in, achievements, leaderboards and player stats behind one
 * singleton. Awake configures and activates the Play Games platform before the first sign-in, so
 * the Social calls here go to it. Each later report or UI call first checks
 * Social.localUser.authenticated; when signed out it does nothing or, for the UI calls, retries
 * sign-in. Sign-in and sign-out results go out through two events that listeners subscribe to.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using System;

public class JFKGPSManager : VALVONIXSingletonClass<JFKGPSManager> {

	public event Action<bool> mGPSLoginEvent;
	public event Action<bool> mGPSSignOutEvent;

	public bool mIsConnect;

	public override void Awake ()
	{
		base.Awake ();
		// Activate must run before connectGPS, or Social.localUser would not be the Play Games
		// user.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().Build ();
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();
		connectGPS ();
	}

	public void connectGPS(){
		// Skipped once an earlier attempt succeeded; a failed attempt leaves mIsConnect false, so
		// the next call tries again.
		if (!mIsConnect) {
			Social.localUser.Authenticate ((bool success) => {
				mIsConnect = success;
				GPSLoginEvent (mIsConnect);
			});
		}
	}

	//============== Sign out GPS ===========
	public void signOut () {
		PlayGamesPlatform.Instance.SignOut();
		signOutEvent (false);
		mIsConnect = false;
	}

	public void playerStatistic(){
		if (Social.localUser.authenticated){
			((PlayGamesLocalUser)Social.localUser).GetStats((rc, stats) => {
				// Any status code at or below CommonStatusCodes.Success counts as a good result.
				if (rc <= CommonStatusCodes.Success)
				{
					if (stats.HasDaysSinceLastPlayed())
					{
						Debug.Log("It has been " + stats.DaysSinceLastPlayed + " days");
					}
				}
			});
		}
	}

	public void unlockAchievement(string achievementID, float value){
		if (Social.localUser.authenticated) {
			Social.ReportProgress (achievementID, value, (bool success) => {
			});
		}
	}

	public void unlockAchievementWithStep(string achievementID, int step){
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.IncrementAchievement (achievementID, step, (bool success) => {
			}
			);
		}
	}

	public void postingScore(long score, string leaderboardID){
		if (Social.localUser.authenticated) {
			
			Social.ReportScore(score, leaderboardID, (bool success) => {
			});
		}
	}


	public void showAchievement(){
		if (Social.localUser.authenticated){
			Social.ShowAchievementsUI();
		}
		else if (Application.platform == RuntimePlatform.Android) { 
			connectGPS ();
		}
	}

	public void showLeaderboard(){
		if (Social.localUser.authenticated){
			Social.ShowLeaderboardUI();
		}
		else if (Application.platform == RuntimePlatform.Android) { 
			connectGPS ();
		}
	}

	/// <summary>
	/// Unlike the parameterless overload, this one retries sign-in on every platform when signed
	/// out, and opens the board only on Android.
	/// </summary>
	public void showLeaderboard(string leaderboardID){
		if (Social.localUser.authenticated){
			if (Application.platform == RuntimePlatform.Android) { 
				PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboardID);
			}
		}else{
			connectGPS ();
		}
	}
	public void postLeaderBoard(){
		postingScore (VALVONIXGameManager.mGPlayerScore,"LEADERBOARD_ID");
	}

	public void GPSLoginEvent(bool status){
		if (mGPSLoginEvent != null)
			mGPSLoginEvent (status);
	}

	public void signOutEvent(bool status){
		if (mGPSSignOutEvent != null)
			mGPSSignOutEvent (status);
	}

}
