// Stand-in for the Google Play Games plugin: sign-in answers at once, reports and shown screens are kept in lists; no native library.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}

	public enum CommonStatusCodes
	{
		SuccessCached = -1,
		Success = 0,
		SignInRequired = 4,
		NetworkError = 7,
		InternalError = 8,
		Timeout = 15,
	}

	public class PlayerStats
	{
		/// <summary>-1 when unknown.</summary>
		public int DaysSinceLastPlayed { get; set; } = -1;

		public bool HasDaysSinceLastPlayed() { return DaysSinceLastPlayed >= 0; }
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	// The game imports this namespace but uses nothing from it.
	internal class SavedGamePlaceholder { }
}

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			// No sign-in screen or network is involved: the result depends only on SignInFails.
			authenticated = !PlayGamesPlatform.SignInFails;
			Debug.Log("PlayGames: Authenticate -> " + authenticated);
			callback?.Invoke(authenticated);
		}

		public void GetStats(Action<CommonStatusCodes, PlayerStats> callback)
		{
			// These stats always carry DaysSinceLastPlayed 0, even with SignInRequired. The plugin
			// instead reads the player's real stats from Play Games.
			callback(authenticated ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, new PlayerStats { DaysSinceLastPlayed = 0 });
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;

		// Host/test hooks: make sign-in fail; read what was reported and shown.
		public static bool SignInFails;
		public static List<(string id, long score)> ReportedScores = new List<(string, long)>();
		public static List<(string id, double progress)> AchievementProgress = new List<(string, double)>();
		public static List<(string id, int steps)> AchievementSteps = new List<(string, int)>();
		public static List<string> ShownScreens = new List<string>();

		static PlayGamesPlatform sInstance;

		public static PlayGamesPlatform Instance { get { return sInstance ??= new PlayGamesPlatform(); } }

		readonly PlayGamesLocalUser mUser = new PlayGamesLocalUser();

		public ILocalUser localUser { get { return mUser; } }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { sInstance = new PlayGamesPlatform(); }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>Host/test hook: drops the instance (signed out), clears the lists and SignInFails; Social has no active platform.</summary>
		public static void Reset()
		{
			sInstance = null;
			Social.Active = null;
			SignInFails = false;
			DebugLogEnabled = false;
			ReportedScores.Clear(); AchievementProgress.Clear(); AchievementSteps.Clear(); ShownScreens.Clear();
		}

		public void SignOut()
		{
			Debug.Log("PlayGames: SignOut");
			mUser.authenticated = false;
		}

		/// <summary>
		/// This report, like IncrementAchievement and ReportScore, is only appended to its list,
		/// and its callback always gets true. The plugin sends reports to Play Games and can report
		/// failure.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("PlayGames: ReportProgress " + achievementID + " " + progress);
			AchievementProgress.Add((achievementID, progress));
			callback?.Invoke(true);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Debug.Log("PlayGames: IncrementAchievement " + achievementID + " " + steps);
			AchievementSteps.Add((achievementID, steps));
			callback?.Invoke(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("PlayGames: ReportScore " + score + " " + board);
			ReportedScores.Add((board, score));
			callback?.Invoke(true);
		}

		public void ShowAchievementsUI() { show("achievements"); }

		public void ShowLeaderboardUI() { show("leaderboards"); }

		public void ShowLeaderboardUI(string leaderboardId) { show("leaderboard " + leaderboardId); }

		static void show(string screen)
		{
			Debug.Log("PlayGames: show " + screen);
			ShownScreens.Add(screen);
		}
	}
}

namespace GooglePlayGames.Native.Cwrapper
{
	public static class CommonErrorStatus
	{
		/// <summary>Above zero means success.</summary>
		public enum ResponseStatus { Valid = 1, Error = -1 }
	}

	/// <summary>No native library here: the response is always an error with no data.</summary>
	public static class VideoManager
	{
		public static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self) { }

		public static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self) { return CommonErrorStatus.ResponseStatus.Error; }

		public static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self) { return IntPtr.Zero; }
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public abstract class BaseReferenceHolder : IDisposable
	{
		readonly HandleRef mSelfPointer;

		protected BaseReferenceHolder(IntPtr pointer) { mSelfPointer = new HandleRef(this, pointer); }

		protected HandleRef SelfPtr() { return mSelfPointer; }

		protected abstract void CallDispose(HandleRef selfPointer);

		public void Dispose() { CallDispose(mSelfPointer); }
	}

	public class NativeVideoCapabilities
	{
		public static NativeVideoCapabilities FromPointer(IntPtr pointer) { return pointer == IntPtr.Zero ? null : new NativeVideoCapabilities(); }
	}
}
