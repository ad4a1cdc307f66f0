/*
 * Talks to the Facebook SDK directly for init, login state, profile, app link, sharing, invites,
 * app requests and the app's score leaderboard. Each request replies later, and its callback fills
 * the public properties that FBMScript and other components poll. A leaderboard read goes from
 * GetScore to GetScoresCallback to HandleScoresData to HandleFriendsData. ScoreSetUp marks the
 * rows ready, and FriendsPic is filled only after every picture reply. SetScore clears ScoreSetUp
 * and raises scoreBeingSend until its POST reply arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Facebook.Unity;

public class FBManager : MonoBehaviour {

	private static FBManager _instance;

	// public Property Accessors
	public static FBManager Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("FBManager");
				// AddComponent runs Awake, which assigns _instance, so the getter returns the new
				// component.
				go.AddComponent<FBManager>();
			}
			return _instance;
		}
	}
	public bool IsLoggedIn{
		get;
		set;
	}
	public string ProfileName{
		get;
		set;
	}
	public Sprite ProfilePic{
		get;
		set;
	}
	public Texture ProfilePicTex{
		get;
		set;
	}
	public string AppLinkUrl{
		get;
		set;
	}
	public bool ScoreSetUp{
		get;
		set;
	}
	public string ScoresDebug{
		get;
		set;
	}
	public int TopScore{
		get;
		set;
	}
	public int UserPosition{
		get;
		set;
	}
	public List<string> ScoresDebugList{
		get;
		set;
	}
	public List<string> NamesDebugList{
		get;
		set;
	}
	public List<Texture> FriendsPic{
		get;
		set;
	}
	public Dictionary<string, Texture> FriendsList{
		get;
		set;
	}
	public Dictionary<string, string> FriendsScore{
		get;
		set;
	}
	/// <summary>
	/// Stays true from SetScore until its POST reply; readers wait while it is set.
	/// </summary>
	public bool scoreBeingSend{
		get;
		set;
	}
	
	void Awake()
	{
		TopScore = 0;
		// Keeps this object and its data across scene loads.
		DontDestroyOnLoad(this.gameObject);
		ScoreSetUp = false;
		_instance = this;
		IsLoggedIn = true;
		ScoresDebugList = new List<string>();
		FriendsPic = new List<Texture>();
		FriendsList = new Dictionary<string, Texture>();
		FriendsScore = new Dictionary<string, string>();
		NamesDebugList = new List<string>();
		// A value of -1 means the player was not found in the last leaderboard.
		UserPosition = -1;
		scoreBeingSend = false;
	}
	
	public void InitFB() {
		// Initialize Facebook Object
		if (!FB.IsInitialized) {
			// SetInit runs when init completes, and OnHideUnity runs whenever the SDK hides or
			// shows the game.
			FB.Init(SetInit, OnHideUnity, null);
		}
		
		// This is read at once, so it may still be false before init finishes; SetInit sets it
		// again.
		IsLoggedIn = FB.IsLoggedIn;
	}

	private void SetInit()
	{
		// Check if FB is logged in -> refresh token and gather profile info
		if (FB.IsLoggedIn) {
			// With a saved session, the token is refreshed and profile data is fetched without a
			// login prompt.
			FB.Mobile.RefreshCurrentAccessToken (null);
			GetProfile ();
		}
		
		IsLoggedIn = FB.IsLoggedIn;
	}

	/// <summary>
	/// Freezes game time while the game is hidden, and restores the stored GV._timeScale when it is
	/// shown again.
	/// </summary>
	private void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown) {
			Time.timeScale = 0.0f;
		} else {
			Time.timeScale = GV._timeScale;
		}
	}

	public void FBLogout() {
		FB.LogOut ();
		Clear();
	}
	
	public void Clear()
	{
		ScoreSetUp = false;
		ScoresDebugList.Clear();
		FriendsPic.Clear(); 
		FriendsList.Clear();
		FriendsScore.Clear();
		NamesDebugList.Clear();
		UserPosition = -1;

		IsLoggedIn = false;
		ProfileName = null;
		ProfilePic = null;
		AppLinkUrl = null;
		ScoreSetUp = false;
		ScoresDebug = null;
		scoreBeingSend = false;
		// After Clear, TopScore is -1, so the next score passed to SetScore becomes the top. For
		// example, SetScore(0) gives 0 >= -1, and TopScore becomes 0.
		TopScore = -1;
	}

	public void DeleteCache(){
		Debug.Log("Cache deleted");
		FB.API ("/app/scores?access_token=APP_ID|APP_SECRET", HttpMethod.DELETE, null);
	}
	
	public void GetProfile() {
		// The three requests reply independently and in any order. Each property stays null until
		// its reply arrives, and that null is what callers poll for.
		FB.API ("/me?fields=first_name", HttpMethod.GET, DisplayUsername);
		
		FB.API ("/me/picture?type=square&height=128&width=128", HttpMethod.GET, DisplayProfilePic);

		FB.GetAppLink (DealWithAppLink);
	}
	
	
	private void DisplayUsername (IResult result) {
		if (result.Error == null) {
			// Joining the value to an empty string turns it into a string.
			ProfileName = "" + result.ResultDictionary ["first_name"];
		} else {
			Debug.Log (result.Error);
		}
	}
	
	private void DisplayProfilePic (IGraphResult result) {
		if (result.Texture != null) {
			// The rect assumes the 128 by 128 picture requested above. The default Vector2 puts
			// the pivot at the bottom-left corner.
			ProfilePic = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2());
			ProfilePicTex = result.Texture;
		}
	}

	private void DealWithAppLink (IAppLinkResult result){
		// When no app link URL comes back, a fixed store listing address is used, so Share and
		// Invite still have a link.
		if (!String.IsNullOrEmpty (result.Url)) {
			AppLinkUrl = "" + result.Url;
			Debug.Log(AppLinkUrl);
		} else {
			AppLinkUrl = "https://play.google.com/store/apps/details?id=com.example.ara";
		}
	}
	
	public void Share(int score){
		// AppLinkUrl must already be set by DealWithAppLink, since new Uri throws on null. The
		// message is the F008 text, then the score, then the F009 text.
		FB.FeedShare ("", new Uri (AppLinkUrl), Lang.Get ("F008") + score + Lang.Get ("F009"),
		              Lang.Get ("F010"), Lang.Get ("F011"),
		              new Uri ("https://images.example/ara/icon.png"),
		              "https://play.google.com/store/apps/details?id=com.example.ara",
		              ShareCallback);
	}
	
	private void ShareCallback (IResult result) {
		// Cancelled is checked first, then the error, then a non-empty raw reply; when none of
		// these holds, nothing is logged.
		if (result.Cancelled) {
			Debug.Log ("Share cancelled.");
		} else if (!String.IsNullOrEmpty (result.Error)) {
			Debug.Log ("Error on share! " );
		} else if (!String.IsNullOrEmpty (result.RawResult)) {
			Debug.Log ("Success on share.");
		}
	}

	public void Invite(){
		FB.Mobile.AppInvite (
			new Uri (AppLinkUrl),
			new Uri ("https://images.example/ara/icon.png"),
		    InviteCallback);      
	}
	
	private void InviteCallback (IResult result) {
		if (result.Cancelled) {
			Debug.Log ("Invite cancelled.");
		} else if (!String.IsNullOrEmpty (result.Error)) {
			Debug.Log ("Error on invite! " );
		} else if (!String.IsNullOrEmpty (result.RawResult)) {
			Debug.Log ("Success on invite.");
		}
	}

	public void ShareWithUsers()
	{
		string challenge = "Come and join me, I bet you can't beat my score!";
		// Limits the recipient picker to friends who already use the app.
		List<object> filter = new List<object> () { "app_users" };
		FB.AppRequest(challenge, null, filter, null, null, null, null, ShareWithUsersCallback);      
	}
	
	private void ShareWithUsersCallback (IAppRequestResult result) {
		if (result.Cancelled) {
			Debug.Log ("Challenge with friends cancelled.");
		} else if (!String.IsNullOrEmpty (result.Error)) {
			Debug.Log ("Error on challenge! " );
		} else if (!String.IsNullOrEmpty (result.RawResult)) {
			Debug.Log ("Success on challenge.");
		}
	}

	/*
	 * 	Leaderboards 
	 */
	public void GetScore(){
		FB.API ("/app/scores?fields=score", HttpMethod.GET, GetScoresCallback);
	}
	
	private void GetScoresCallback (IGraphResult result) {
		if (result.Error == null) {
			ScoresDebug = string.Empty;
			List<object> scoresList = new List<object> ();
			object scoresh;
			// A missing data entry leaves the list empty. The empty leaderboard is then still
			// marked as set up.
			if(result.ResultDictionary.TryGetValue ("data", out scoresh)) {
				scoresList = (List<object>)scoresh;
			}
			// Rows are stored first; HandleFriendsData then waits for the picture replies those
			// rows start.
			HandleScoresData (scoresList);
			HandleFriendsData (scoresList);
		} else {
			Debug.Log (result.Error);
		}
	}

	private void HandleScoresData (List<object> scoresResponse) {
		ScoresDebugList.Clear ();
		NamesDebugList.Clear ();
		FriendsList.Clear ();

		// i is the row index, and the player's 1-based rank is i + 1. A player in the third row
		// gets UserPosition 3.
		int i = 0;
		foreach (object score in scoresResponse) {
			var entry = (Dictionary<string, object>)score;
			var user = (Dictionary<string, object>)entry["user"];
			// Declared inside the loop, so each picture callback captures its own id.
			string userId = (string)user["id"];

			// If the player has no row, TopScore and UserPosition keep their previous values.
			if(String.Equals(userId, Facebook.Unity.AccessToken.CurrentAccessToken.UserId)){
				var leaderboardData = entry;
				TopScore = Convert.ToInt32(leaderboardData["score"]);
				UserPosition = i+1;
			}
			// get profile pic
			FB.API(userId + "/picture?type=square&height=128&width=128",
			       HttpMethod.GET,
			       pictureResult => {
				// Picture replies arrive later and in any order, keyed by user id. A failed reply
				// adds an entry with no texture.
				if (pictureResult.Error != null){          
					Debug.Log(pictureResult.Error);
					FriendsList[userId] = null;
				} else{                            
					FriendsList[userId] = pictureResult.Texture;
				}
			});
			
			// Names and scores are added in row order, so index k in both lists is the same entry.
			NamesDebugList.Add (user ["name"].ToString ());
			ScoresDebugList.Add (entry ["score"].ToString ());

			ScoresDebug += " " + user["name"] + " Score: " + entry["score"] + " ";
			i++;
		}

		// This is set before the pictures arrive; readers that need pictures also compare picture
		// counts.
		ScoreSetUp = true;
	}

	private void HandleFriendsData(List<object> scoresResponse){
		// Every row has had its picture reply once FriendsList holds one key per row. FriendsPic
		// is then rebuilt in row order, with null where a picture failed.
		if (FriendsList.Count == ScoresDebugList.Count) {
			FriendsPic.Clear();
			foreach (object score in scoresResponse) {
				var entry = (Dictionary<string, object>)score;
				var user = (Dictionary<string, object> )entry["user"];
				string userId = (string)user["id"];

				FriendsPic.Add( FriendsList[userId] );
			}
		} else{
			StartCoroutine(WaitForFriendsPictures(scoresResponse));
		}
	}

	private IEnumerator WaitForFriendsPictures(List<object> scoresResponse){
		// Polls once per frame.
		while(FriendsList.Count != ScoresDebugList.Count){
			yield return null;
		}

		HandleFriendsData (scoresResponse);
	}

	public void SetScore(int myScore){

		// ScoreSetUp stays false until the next GetScoresCallback; the POST reply below does not
		// set it back.
		ScoreSetUp = false;
		scoreBeingSend = true;
		Dictionary<string, string> scoreData = new Dictionary<string, string> ();
		// Only the higher of the new score and TopScore is posted. With TopScore 500,
		// SetScore(300) posts 500, while SetScore(700) posts 700 and makes it the new TopScore.
		if (myScore >= TopScore) {
			TopScore = myScore;
		} else {
			myScore = TopScore;
		}
		scoreData ["score"] = myScore.ToString ();
		
		FB.API("/me/scores", HttpMethod.POST, delegate (IGraphResult result)
		       {
			Debug.Log ("Score submit result:" + result.RawResult);
			// The flag stays true until the POST response arrives.
			scoreBeingSend = false;
		}, scoreData);
	}
}
