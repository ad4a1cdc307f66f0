/*
 * Mirrors the login, profile and leaderboard state that FBManager gathers from the Facebook SDK,
 * and exposes it to the game. Login, QueryScore and SetScore are passed on to FBManager, whose
 * replies arrive later. Coroutines poll FBManager's fields, each frame or each second, and copy
 * them here once they are filled. DealWithFBMenus is the common step after init, login and profile
 * replies, and it sets LogText and IsLoggedIn. Score data goes from QueryScore to FetchScores to
 * FetchPics, and each stage waits on FBManager's ScoreSetUp, its send flag or its picture count.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class FBMScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; the Instance getter depends on that.
	/// </summary>
	private static FBMScript _instance;

	// friends variables
	private bool _isLoggedIn;
	private string _ProfileName;
	private Sprite _ProfilePic;
	private Texture _ProfilePicTex;
	private string _appLinkUrl;

	private bool _scoreSetUp;
	private string _ScoresDebug;
	private List<string> _NamesDebugList;
	private List<string> _ScoresDebugList;
	private int _TopScore;
	/// <summary>
	/// The player's 1-based rank in the last leaderboard copied here. Awake sets it to 0 and Clear
	/// sets it to -1.
	/// </summary>
	private int _UserPosition;
	/// <summary>
	/// Filled by FBManager in leaderboard row order, so entry k belongs with NamesDebugList[k] and
	/// ScoresDebugList[k].
	/// </summary>
	private List<Texture> _FriendsPic;
	private Dictionary<string, Texture> _FriendsList;
	
	// public Property Accessors
	public bool IsLoggedIn{
		get{ return _isLoggedIn; }
		set{ _isLoggedIn = value; }
	}
	
	public string LogText{
		get;
		set;
	}
	public string ProfileName{
		get{ return _ProfileName; }
		set{ _ProfileName = value; }
	}
	public Sprite ProfilePic{
		get{ return _ProfilePic; }
		set{ _ProfilePic = value; }
	}
	public Texture ProfilePicTex{
		get{ return _ProfilePicTex; }
		set{ _ProfilePicTex = value; }
	}
	public string AppLinkUrl{
		get{ return _appLinkUrl; }
		set{ _appLinkUrl = value; }
	}

	// public Property Accessors
	public bool ScoreSetUp{
		get{ return _scoreSetUp; }
		set{ _scoreSetUp = value; }
	}
	public string ScoresDebug{
		get{ return _ScoresDebug; }
		set{ _ScoresDebug = value; }
	}
	public List<string> NamesDebugList{
		get{ return _NamesDebugList; }
		set{ _NamesDebugList = value; }
	}
	public List<string> ScoresDebugList{
		get{ return _ScoresDebugList; }
		set{ _ScoresDebugList = value; }
	}
	public int TopScore{
		get{ return _TopScore; }
		set{ _TopScore = value; }
	}
	public int UserPosition{
		get{ return _UserPosition; }
		set{ _UserPosition = value; }
	}
	public Dictionary<string, Texture> FriendsList{
		get{ return _FriendsList; }
		set{ _FriendsList = value; }
	}
	public List<Texture> FriendsPic{
		get{ return _FriendsPic; }
		set{ _FriendsPic = value; }
	}

	public static FBMScript Instance
	{
		get
		{
			// AddComponent runs Awake at once, and Awake assigns _instance, so the new component
			// is returned on this same call.
			if (_instance == null)
			{
				GameObject go = new GameObject("FBMScript");
				go.AddComponent<FBMScript>();
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_instance = this;

		_scoreSetUp = false;
		_ScoresDebugList = new List<string>();
		_FriendsPic = new List<Texture>();
		_FriendsList = new Dictionary<string, Texture>();
		_NamesDebugList = new List<string>();
		_UserPosition = 0;

		// SDK setup starts from Awake, so touching Instance is enough to begin init.
		initFacebook();
	}
	
	/// <summary>
	/// Resets to the logged-out state. TopScore and UserPosition become -1, whereas Awake leaves
	/// UserPosition at 0.
	/// </summary>
	public void Clear()
	{
		_scoreSetUp = false;
		_ScoresDebugList.Clear();
		_FriendsPic.Clear(); 
		_FriendsList.Clear();
		_NamesDebugList.Clear();
		_UserPosition = 0;

		_isLoggedIn = false;
		_ProfileName = null;
		_ProfilePic = null;
		_appLinkUrl = null;
		_scoreSetUp = false;
		_ScoresDebug = null;
		_TopScore = -1;
		_UserPosition = -1;
	}

	/*
	 *	Set up Facebook API
	 */
	private void SetInit ()
	{
		// Check if FB is logged in
		if (FB.IsLoggedIn){
			// Reached only from WaitForInit after FB.IsInitialized is true, so FB.IsLoggedIn
			// reflects any saved session.
			Debug.Log( "FB is logged in" );
		} else{
			Debug.Log( "FB is not logged in" );
		}
		// Call dealwithFBMenus
		DealWithFBMenus (FB.IsLoggedIn);
		
	}
	
	/*
	 *	Pause / unpause game
	 */
	private void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown){
			Time.timeScale = 0.0f;
		} else{
			Time.timeScale = GV._timeScale;
		}
	}
	
	/*
	 *	Logout from Facebook
	 */
	public void FBlogout() {
		// FBManager logs out and clears its own state first. DealWithFBMenus therefore sees
		// FB.IsLoggedIn false and sets the logged-out LogText before this object's fields are
		// cleared.
		FBManager.Instance.FBLogout ();
		
		DealWithFBMenus (FB.IsLoggedIn);

		Clear();
	}

	/*
	 *	General Facebook interfacing
	 */
	public void initFacebook()
	{
		FBManager.Instance.InitFB ();

		// This is read right after InitFB, so it may still be false while init is pending; SetInit
		// refreshes it later through DealWithFBMenus.
		IsLoggedIn = FBManager.Instance.IsLoggedIn;
		// The coroutine is started by name, so renaming WaitForInit breaks this call without a
		// compile error.
		StartCoroutine("WaitForInit");
	}

	private IEnumerator WaitForInit(){
		// Polls once per frame until the SDK reports that init is complete.
		while (!FB.IsInitialized) {
			yield return null;
		}
		SetInit ();
	}

	/*
	 *	Login into Facebook main call
	 */
	public void FBlogin2()
	{
		// Login has to wait for init. When init is not done, it is requested here and WaitForLogin
		// starts the login once it completes.
		if (FB.IsInitialized) {
			FBlogin();
		} else {
			FBManager.Instance.InitFB ();
			StartCoroutine("WaitForLogin");
		}
	}
	
	/*
	 *	Calling facebook for login permissions
	 */
	public void FBlogin()
	{
		// Read and publish permissions are asked for in two calls, the publish one only after the
		// read one succeeds, and AuthCallback runs once per login.
		List <string> permissions = new List<string>() { "public_profile", "user_friends" };
		List<string> publishPermissions = new List<string>() { "publish_actions" };
		FB.LogInWithReadPermissions(permissions, delegate (ILoginResult result) {
			if (result.Error == null && FB.IsLoggedIn) {
				FB.LogInWithPublishPermissions (publishPermissions, AuthCallback);
			} else {
				// A failed or cancelled read login still goes to AuthCallback, so its outcome is
				// logged and the menus are updated.
				AuthCallback (result);
			}
		});
	}
	
	
	/*
	 *	Facebook Login Callback
	 */
	void AuthCallback (IResult result) {
		// On error only the message is logged; the menus and IsLoggedIn stay as they were.
		if (result.Error != null) {
			Debug.Log(result.Error);
		} else {
			if (FB.IsLoggedIn) {
				IsLoggedIn = true;
				FBManager.Instance.IsLoggedIn = true;
				// Starts the name, picture and app link requests whose results DealWithFBMenus
				// copies or waits for.
				FBManager.Instance.GetProfile();
				Debug.Log( "FB is logged in" );
			} else {
				Debug.Log( "FB is not logged in" );
			}
			DealWithFBMenus (FB.IsLoggedIn);
		}
	}
	
	/*
	 *	Login and active profile pictures and names
	 */
	private void DealWithFBMenus (bool isLoggedIn)
	{
		if (isLoggedIn) {
			LogText = Lang.Get("F002");
			// Profile data comes from FBManager's GetProfile replies. While it is missing, a
			// coroutine checks once a second and calls this method again when it appears.
			if(FBManager.Instance.ProfileName != null){
				ProfileName = FBManager.Instance.ProfileName;
			} else {
				StartCoroutine("WaitForProfileName");
			}
			if(FBManager.Instance.ProfilePic != null){
				ProfilePic = FBManager.Instance.ProfilePic;
				ProfilePicTex = FBManager.Instance.ProfilePicTex;
			} else {
				StartCoroutine("WaitForProfilePic");
			}
		} else {
			LogText = Lang.Get("F001");
		}

		// The final flag follows the SDK, not the isLoggedIn argument.
		IsLoggedIn = FB.IsLoggedIn;
	}

	private IEnumerator WaitForLogin(){
		while (!FB.IsInitialized) {
			yield return null;
		}
		FBlogin ();
		// FBlogin only starts the login. FBManager.IsLoggedIn here holds the value set by InitFB
		// or by the last login callback.
		DealWithFBMenus (FBManager.Instance.IsLoggedIn);
	}

	private IEnumerator WaitForProfileName(){
		while(FBManager.Instance.ProfileName == null){
			yield return new WaitForSeconds(1);
		}
		DealWithFBMenus (FBManager.Instance.IsLoggedIn);
	}
	private IEnumerator WaitForProfilePic(){
		while(FBManager.Instance.ProfilePic == null){
			yield return new WaitForSeconds(1);
		}
		DealWithFBMenus (FBManager.Instance.IsLoggedIn);
	}

	/*
	 *	Share functions
	 */
	public void Share(int score)
	{
		if (IsLoggedIn) {
			FBManager.Instance.Share (score);
		} else {
			Debug.Log ("Not connected to Share ");
		}
	}
	
	public void Invite()
	{
		if (IsLoggedIn) {
			FBManager.Instance.Invite ();
		}
	}
	
	public void ShareWithUsers()
	{
		if (IsLoggedIn) {
			FBManager.Instance.ShareWithUsers ();
		}
	}
	
	/*
	 *	Obtain score from Facebook API
	 */
	public void QueryScore()
	{
		// GetScore replies later. If ScoreSetUp is already true from an earlier reply, FetchScores
		// copies that older data at once.
		if (IsLoggedIn) {
			FBManager.Instance.GetScore ();
			FetchScores();
		} else {
			// When not logged in, WaitForLoginForScore checks once a second and then calls
			// QueryScore again.
			StartCoroutine("WaitForLoginForScore");
		}
	}
	
	private void FetchScores(){
		// Data is copied only when a leaderboard is loaded and no score POST is pending.
		// FBManager.SetScore clears ScoreSetUp and raises scoreBeingSend, so this waits instead.
		if (FBManager.Instance.ScoreSetUp && !FBManager.Instance.scoreBeingSend) {
			ScoresDebug = FBManager.Instance.ScoresDebug;
			// These assignments share FBManager's list objects, so later changes there show here
			// too.
			NamesDebugList = FBManager.Instance.NamesDebugList;
			ScoresDebugList = FBManager.Instance.ScoresDebugList;
			TopScore = FBManager.Instance.TopScore;
			UserPosition = FBManager.Instance.UserPosition;
			ScoreSetUp = FBManager.Instance.ScoreSetUp;
			FetchPics ();
		} else {
			StartCoroutine("WaitForScore");
		}
	}
	
	private IEnumerator WaitForLoginForScore(){
		while(!Instance.IsLoggedIn){
			yield return new WaitForSeconds(1);
		}

		QueryScore();
	}

	/*
	 *	Load up list of friends profile pictures
	 */
	private void FetchPics(){
		// Pictures are ready once FBManager holds one texture per leaderboard row.
		if (FBManager.Instance.ScoreSetUp && FBManager.Instance.FriendsPic.Count == FBManager.Instance.ScoresDebugList.Count) {
			FriendsPic = FBManager.Instance.FriendsPic;
			ScoreSetUp = FBManager.Instance.ScoreSetUp;
		} else {
			StartCoroutine("WaitForFriendsPic");
		}
	}
	
	private IEnumerator WaitForFriendsPic(){
		while(!FBManager.Instance.ScoreSetUp || FBManager.Instance.FriendsPic.Count < FBManager.Instance.ScoresDebugList.Count){
			yield return null;
		}

		FetchPics ();
	}

	private IEnumerator WaitForScore(){
		// Polls each frame. FBManager.SetScore leaves ScoreSetUp false until a later GetScore
		// reply, so after a submit this waits for the next leaderboard fetch.
		while(!FBManager.Instance.ScoreSetUp || FBManager.Instance.scoreBeingSend){
			yield return null;
		}

		ScoresDebug = FBManager.Instance.ScoresDebug;
		ScoresDebugList = FBManager.Instance.ScoresDebugList;
		NamesDebugList = FBManager.Instance.NamesDebugList;
		TopScore = FBManager.Instance.TopScore;
		ScoreSetUp = FBManager.Instance.ScoreSetUp;
		FriendsPic = FBManager.Instance.FriendsPic;

		// FetchScores checks the same condition again, also copies UserPosition, and then moves on
		// to FetchPics.
		FetchScores();
	}

	/*
	 *	Set System's highscore into Facebook
	 */
	public void SetScore(int score)
	{
		// The score is skipped without notice when the SDK is not initialized or not logged in.
		if (FB.IsInitialized && FB.IsLoggedIn) {
			FBManager.Instance.SetScore(score);
		}
	}
	
	/*
	 *	Compare user score to the leaderboard scores to generate FriendToChallenge
	 */
	public int FetchTargetFriend(int score){

		int target;
		// Returns the index of the first row whose score is at or below score, or the row count if
		// there is none. With rows "900", "500", "200", a score of 600 returns 1 and a score of
		// 100 returns 3. Convert.ToInt32 throws on text that is not a number.
		for (target = 0; target < ScoresDebugList.Count; target++) {
			if(Convert.ToInt32(ScoresDebugList[target])<=score){
				break;
			}
		}

		return target;
	}
}
