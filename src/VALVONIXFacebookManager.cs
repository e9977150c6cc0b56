/*
 * Wraps the Facebook SDK: setup and app activation, read and publish logins, link and feed
 * sharing, app requests and invites, and a screenshot upload to the user's photos. Awake calls
 * activeFacebookApp, which starts the SDK if needed; onInitComplete then activates the app on
 * Android. Logins go through callFBLoginButton, which switches between logging in and logging out.
 * A successful read login fires four Graph requests whose callbacks fill the profile fields and
 * analytics. Results go out through the public events, and invited user ids collect in
 * mFacebookRequestDict.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using System;

public class VALVONIXFacebookManager : VALVONIXSingletonClass<VALVONIXFacebookManager> {

	/// <summary>
	/// Ids of friends invited through inviteAppRequest, each stored as both key and value; this
	/// class only adds entries.
	/// </summary>
	public Dictionary<string, string> mFacebookRequestDict = new Dictionary<string, string>();

	public event Action<IShareResult> mShareResultEvent;
	public event Action mFacebookFailedLoginEvent;
	public event Action mFacebookSuccessLoginEvent;
	public event Action<bool> mFacebookConnectEvent;
	public event Action<bool> mFacebookDisconnectEvent;
	public event Action mFacebookRequestFinishEvent;

	public string mFirstName;
	public string mLastName;
	public string mBirthday;
	public string mGender;


	public override void Awake ()
	{
		base.Awake ();
		activeFacebookApp ();

	}
	private void deepLinkCallback(IAppLinkResult result)
	{
		
		if (!string.IsNullOrEmpty(result.Url))
		{
			Uri uri = new System.Uri(result.Url);
			// Only the found or not-found result matters here; -1 means request_ids is absent.
			int requestIdsIndex = uri.Query.IndexOf("request_ids");

			Debug.Log("deepLinkCallback index" + requestIdsIndex);

			if (requestIdsIndex != -1 )
			{

			}
				
		}
	}

	public void activeFacebookApp(){
		// When the SDK is ready, the app is activated at once and, on Android, the app link is
		// fetched. Otherwise init runs, and onInitComplete does the activation later.
		if (FB.IsInitialized) 
		{
			FB.ActivateApp();

			if (Application.platform == RuntimePlatform.Android) 
			{
				FB.GetAppLink(deepLinkCallback);
			}
		}
		else
		{
			callFBInit ();
		}
	}

	//============= Login ========
	public void autoLogin(){
		callFBLoginButton ();
	}

	public bool isFBLogin(){
		return FB.IsLoggedIn;
	}


	public void shareContent(string header, string Desc){
		FB.ShareLink( 
			null, //contentURl
			header, //contentTitle
			Desc,  //contentDescription
			null,//photoURI
			shareResult);
	}


	public void shareContent(System.Uri link, string header, string desc, System.Uri imageLink){
		FB.ShareLink( 
			link, //contentURl
			header, //contentTitle
			desc,
			imageLink, //photoURI
			shareResult);
	}

	public void shareScreenshootFacebookAPI(){

		//if we already have publish actions
		if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.Permissions.Contains ("publish_actions")) {
			Debug.Log("have publish actions");
			// The coroutine must wait for the end of the frame before reading the screen, so it is
			// started rather than called directly.
			StartCoroutine (shareScreenshotFacebook());
		}
		//else attempting to ask for the publish permission
		else {
			Debug.Log("no publish actions");
			// Without publish_actions the user is asked for it, but the upload does not start
			// afterwards by itself, so shareScreenshootFacebookAPI must be called again.
			callFBLoginPublishPermissions ();
		}
	}

	public void postFeedShare(){
		System.Uri uri = new System.Uri("https://example.com/myapp/?storyID=thelarch");
		FB.FeedShare(
			string.Empty,
			uri,
			"The Larch",
			"I thought up a witty tagline about larches",
			"There are a lot of larch trees around here, aren't there?",
			new System.Uri("http://www.freedigitalphotos.net/images/previews/marble-texture-back-color-for-design-background-texture-abstra-100465599.jpg"),
			string.Empty,
			delegate (IShareResult result) {
				Debug.Log(result.RawResult);
			});
	}
	private void feedShareResult(IShareResult feedShareResult){

	}

	public void sendGiftToFriend(){
		string title = "Here is a free gift!";
		List<object> filters = new List<object>() { "app_users" };

		FB.AppRequest(
			title,
			null,
			filters,null,
			null,
			null,
			null,
			delegate (IAppRequestResult result) {
				Debug.Log(result.RawResult);
			}
		);
	}

	public void inviteAppRequest(){
		if (!FB.IsLoggedIn){
			autoLogin ();
			return;
		}
		List<object> filters = new List<object>() { "app_non_users" };

		FB.AppRequest(
			"Come play and discover cute monster",
			null,
			filters,
			null,
			null,
			null,
			null,
			delegate (IAppRequestResult result) {

				// The result's "to" entry holds the chosen recipients as one comma-separated
				// string. For example, "11,22" adds keys 11 and 22, and an id already present is
				// skipped so repeats across invites do not throw.
				foreach (KeyValuePair<string, object> entry in result.ResultDictionary)
				{
					if (entry.Key == "to"){
						List<string> toIdList = entry.Value.ToString().Split(',').ToList();
						foreach (string id in toIdList)
						{
							if (!mFacebookRequestDict.ContainsKey(id)){
								mFacebookRequestDict.Add(id, id);
							}
						}
						toIdList.Clear();
					}
				}
					
				// The finish event fires on every callback, including results that carry no "to"
				// entry.
				if (mFacebookRequestFinishEvent != null)
					mFacebookRequestFinishEvent ();
			}
		);
	}

	public void inviteAppFromMobile(){

		FB.Mobile.AppInvite(
			new Uri("https://fb.me/APP_LINK_ID"),
			new Uri("http://i.imgur.com/vSmVIyH.png"),
			appInviteCallback
		);

	}

	private void appInviteCallback(IAppInviteResult result) {
		Debug.Log("result invite" + result.RawResult);
	}

	IEnumerator shareScreenshotFacebook() {
		// ReadPixels needs the frame fully rendered, which waiting for end of frame ensures.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		// The texture is freed once the PNG bytes are taken, since only the bytes are uploaded.
		Destroy(tex);
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "Screenshot.png");
		FB.API("me/photos", HttpMethod.POST, resultScreenshootFacebookApi, wwwForm);
	}

	IEnumerator shareImageFacebook(string imagesName, int imageWidth, int imageHeight) {
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", VALVONIXUtil.loadImage(imagesName, imageWidth, imageHeight), "Screenshot.png");

		FB.API("me/photos", HttpMethod.POST, resultScreenshootFacebookApi, wwwForm);
	}
	private void resultScreenshootFacebookApi(IGraphResult result){
	}

	private void shareResult(IShareResult shareResult)
	{
		Debug.Log(shareResult.ResultDictionary + "raw result" + shareResult.RawResult + "post id" + shareResult.PostId);
		if (mShareResultEvent != null )
			mShareResultEvent (shareResult);
	}

	void checkFacebookStatus(){
	}

	public void callFBLoginButton(){
		// When logged out, init runs first if needed, and login is not started after init;
		// otherwise login starts. When logged in, the same button logs out.
		if (!FB.IsLoggedIn) {
			if (!FB.IsInitialized)
				callFBInit ();
			else
				callFBLoginReadPermissions ();
		} else {
			logoutFacebook ();
		}
	}

	public void logoutFacebook(){
		if (FB.IsLoggedIn) {
			FB.LogOut ();
			// The disconnect event fires only when there was a session to close.
			if (mFacebookDisconnectEvent != null)
				mFacebookDisconnectEvent (false);
		}
	}

	void callFBInit()
	{
		FB.Init(onInitComplete, onHideUnity, null);
	}

	void onInitComplete(){//onInitComplete
		// Activation after init happens only on Android; other platforms get no ActivateApp from
		// this path.
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (FB.IsInitialized) 
			{
				FB.ActivateApp ();
				FB.Mobile.FetchDeferredAppLinkData (deepLinkCallback);
			}

		}
	}

	private void onHideUnity(bool isUnityShown)
	{
		Debug.Log("is game showing" + isUnityShown);
	}

	public void callFBLoginPublishPermissions(){
		FB.LogInWithPublishPermissions(new List<string>(){"publish_actions"});
	}

	/// <summary>
	/// On success raises the login and connect events and asks the Graph API for id, first name,
	/// birthday and gender; otherwise raises the failed event.
	/// </summary>
	void callFBLoginReadPermissions() {
		FB.LogInWithReadPermissions(new List<string>(){"public_profile","email","user_birthday"}, delegate (ILoginResult result) {
			if (FB.IsLoggedIn) {
				if (mFacebookSuccessLoginEvent != null)
					mFacebookSuccessLoginEvent ();
				if (mFacebookConnectEvent != null)
					mFacebookConnectEvent (true);
				// Each field comes from its own request, so the four callbacks may finish in any
				// order, and each writes only its own field.
				FB.API ("/me?fields=id", HttpMethod.GET, fetchId);
				FB.API ("/me?fields=first_name", HttpMethod.GET, fetchName);
				FB.API ("/me?fields=birthday", HttpMethod.GET, fetchBirthday);
				FB.API ("/me?fields=gender", HttpMethod.GET, fetchGender);
			} else if (mFacebookFailedLoginEvent != null) {
				mFacebookFailedLoginEvent ();
			}
		});
	}

	public void fetchId(IGraphResult result){
		VALVONIXAnalyticManager.Instance.trackUserId (result.ResultDictionary["id"].ToString());
	}

	public void fetchName(IGraphResult result){
		mFirstName = result.ResultDictionary["first_name"].ToString();
	}

	public void fetchBirthday(IGraphResult result){
		mBirthday = result.ResultDictionary["birthday"].ToString();
		Debug.Log ("facebook birthday =" + mBirthday);
	}
	public void fetchGender(IGraphResult result){
		mGender = result.ResultDictionary["gender"].ToString ();
		// Gender is both kept in mGender and sent to analytics. The id is only sent, and first
		// name and birthday are only kept.
		VALVONIXAnalyticManager.Instance.trackGender (mGender);
	}






}
