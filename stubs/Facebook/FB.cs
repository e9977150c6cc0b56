// Stand-in for the Facebook Unity SDK: each call answers its callback at once from its own arguments and FB's host-set profile/recipients; no network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
	public interface IGraphResult : IResult { }
	public interface IShareResult : IResult { string PostId { get; } }
	public interface IAppRequestResult : IResult { }
	public interface IAppInviteResult : IResult { }
	public interface IAppLinkResult : IResult { string Url { get; } }

	class Result : ILoginResult, IGraphResult, IShareResult, IAppRequestResult, IAppInviteResult, IAppLinkResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public AccessToken AccessToken { get; set; }
		public string PostId { get; set; }
		public string Url { get; set; }

		public Result(IDictionary<string, object> dict)
		{
			ResultDictionary = dict;
			RawResult = JsonSerializer.Serialize(dict);
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; set; }

		public IEnumerable<string> Permissions { get; set; }
		public string UserId { get; set; }
	}

	public static class FB
	{
		/// <summary>Host/test hook: the user's profile; graph calls answer the fields they ask for from it ("id" is the user id).</summary>
		public static IDictionary<string, object> Profile = new Dictionary<string, object>();
		/// <summary>Host/test hook: the friend ids that an app request "sends" to (none: the request is cancelled).</summary>
		public static List<string> RequestRecipients = new List<string>();
		/// <summary>Host/test hook: the app link Url that GetAppLink and FetchDeferredAppLinkData answer.</summary>
		public static string AppLinkUrl = "";
		/// <summary>Host/test hook: the user turns the login down.</summary>
		public static bool RefuseLogin;

		static int sPostCount;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		/// <summary>Host/test hook: not initialized, logged out.</summary>
		public static void Reset()
		{
			IsInitialized = false;
			AccessToken.CurrentAccessToken = null;
			Profile = new Dictionary<string, object>();
			RequestRecipients.Clear();
			AppLinkUrl = "";
			RefuseLogin = false;
		}

		static void answer<T>(FacebookDelegate<T> callback, Result result, string call) where T : IResult
		{
			Debug.Log("FB." + call + " -> " + result.RawResult);
			callback?.Invoke((T)(IResult)result);
		}

		/// <summary>
		/// The SDK is marked ready and onInitComplete runs at once; onHideUnity and authResponse
		/// are ignored. The Facebook SDK completes Init asynchronously and calls onHideUnity when
		/// one of its dialogs covers the game.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			Debug.Log("FB.Init");
			onInitComplete?.Invoke();
		}

		public static void ActivateApp() { Debug.Log("FB.ActivateApp"); }

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			answer(callback, appLink(), "GetAppLink");
		}

		static Result appLink() { return new Result(new Dictionary<string, object> { { "url", AppLinkUrl } }) { Url = AppLinkUrl }; }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			logIn(permissions, callback, "LogInWithReadPermissions");
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			logIn(permissions, callback, "LogInWithPublishPermissions");
		}

		/// <summary>Grants the permissions asked for, added to those already granted.</summary>
		static void logIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback, string call)
		{
			if (RefuseLogin)
			{
				answer(callback, new Result(new Dictionary<string, object>()) { Cancelled = true }, call);
				return;
			}
			// No login dialog opens. The new token holds the union of the permissions already
			// granted and those asked for, and its user id comes from Profile, or is empty when
			// Profile has no "id".
			IEnumerable<string> granted = AccessToken.CurrentAccessToken?.Permissions ?? new string[0];
			object id;
			AccessToken token = new AccessToken {
				Permissions = granted.Union(permissions ?? new string[0]).ToList(),
				UserId = Profile.TryGetValue("id", out id) ? id.ToString() : "",
			};
			AccessToken.CurrentAccessToken = token;
			var dict = new Dictionary<string, object> { { "user_id", token.UserId }, { "granted_permissions", string.Join(",", token.Permissions) } };
			answer(callback, new Result(dict) { AccessToken = token }, call);
		}

		public static void LogOut()
		{
			Debug.Log("FB.LogOut");
			AccessToken.CurrentAccessToken = null;
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			share(callback, "ShareLink", new Dictionary<string, object> {
				{ "contentURL", contentURL?.ToString() }, { "contentTitle", contentTitle }, { "contentDescription", contentDescription }, { "photoURL", photoURL?.ToString() } });
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			share(callback, "FeedShare", new Dictionary<string, object> {
				{ "toId", toId }, { "link", link?.ToString() }, { "linkName", linkName }, { "linkCaption", linkCaption },
				{ "linkDescription", linkDescription }, { "picture", picture?.ToString() }, { "mediaSource", mediaSource } });
		}

		static void share(FacebookDelegate<IShareResult> callback, string call, Dictionary<string, object> dict)
		{
			// The post id is a running counter ("post_1", "post_2" and so on) and no share dialog
			// appears. In the Facebook SDK, the id comes back from the dialog the user fills in.
			string postId = "post_" + (++sPostCount);
			dict["postId"] = postId;
			answer(callback, new Result(dict) { PostId = postId }, call);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			var dict = new Dictionary<string, object> { { "message", message } };
			// to, filters, excludeIds, maxRecipients, data and title are all ignored here. Only
			// RequestRecipients decides who receives the request, whereas the SDK lets the user
			// pick friends in a dialog limited by those arguments.
			if (RequestRecipients.Count > 0)
				dict["to"] = string.Join(",", RequestRecipients);
			answer(callback, new Result(dict) { Cancelled = RequestRecipients.Count == 0 }, "AppRequest");
		}

		/// <summary>Answers the fields that the query asks for ("me?fields=id,gender") that the profile holds.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			var dict = new Dictionary<string, object>();
			int at = query.IndexOf("fields=");
			if (at >= 0)
				foreach (string field in query.Substring(at + 7).Split('&')[0].Split(','))
					if (Profile.ContainsKey(field))
						dict[field] = Profile[field];
			answer(callback, new Result(dict), "API " + method + " " + query);
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
		{
			// formData is dropped in this overload and ignored by the other, so a POST sends
			// nothing. The answer, like every graph call here, comes only from Profile and never
			// from the Graph API.
			API(query, method, callback, (IDictionary<string, string>)null);
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
			{
				answer(callback, new Result(new Dictionary<string, object> { { "appLinkUrl", appLinkUrl?.ToString() }, { "previewImageUrl", previewImageUrl?.ToString() } }), "Mobile.AppInvite");
			}

			public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
			{
				answer(callback, appLink(), "Mobile.FetchDeferredAppLinkData");
			}
		}
	}
}
