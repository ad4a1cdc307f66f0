/*
 * Runs the login pop-up, whose two buttons either start a Facebook login through FBMScript or
 * dismiss the panel. After a login it uses polling coroutines to wait for FBMScript's login flag,
 * profile name and leaderboard. It then shows the name, merges the stored best distance with the
 * leaderboard top score, records the login in PlayerPrefs and hides itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FacebookLoginPopUp : MonoBehaviour {

	private EventDelegate ed = null;

	public bool hasLoggedIn;
	public bool isLogginIn;
	public bool DontWantToLogIn;

	private static FacebookLoginPopUp _instance;

	public static FacebookLoginPopUp Instance{
		get{
			if(_instance == null){
				GameObject go = new GameObject("FacebookLoginPopUp");
				// The instance is taken from AddComponent, since Start has not run yet at this
				// point.
				_instance = go.AddComponent<FacebookLoginPopUp>();
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {

		_instance = this;

		// These event delegates bind Login and DoNotLogin by method name, so renaming either
		// method breaks its button without a compile error.
		ed = new EventDelegate (this, "Login");
		UIData.doLoginButton.onClick.Add (ed);

		ed = new EventDelegate (this, "DoNotLogin");
		UIData.doNotLoginButton.onClick.Add (ed);

		hasLoggedIn = false;
		isLogginIn = false;
		DontWantToLogIn = false;

	}

	// Update is called once per frame
	void Update () {
	
	}

	void Login(){
		isLogginIn = true;
		// When already logged in, nothing changes except isLogginIn.
		if(!FBMScript.Instance.IsLoggedIn) {
			FBMScript.Instance.FBlogin2 ();
			logginIn ();
		}
	}

	void logginIn(){
		hasLoggedIn = true;
		if(FBMScript.Instance.IsLoggedIn) {
			displayName();
			GetScores();
			UpdateHighScore();
			// Stores a flag of 1 in PlayerPrefs, so the login choice is kept between sessions.
			PlayerPrefs.SetInt("isLoggedIntoFacebook", 1);
			PlayerPrefs.Save();
			gameObject.SetActive(false);
			// The panel is hidden through its alpha as well as by deactivating this object.
			UIData.facebookLoginPanel.alpha = 0f;
		}else{
			StartCoroutine("WaitForLogginIn");
		}
	}

	/// <summary>
	/// The higher of the local best distance and the leaderboard top wins. With a local 1200 and a
	/// top of 900, both TopScore fields become 1200 and 1200 is posted. With a local 800 and a top
	/// of 900, the local best becomes 900. Equal values are posted again.
	/// </summary>
	void UpdateHighScore(){
		if(FBMScript.Instance.ScoreSetUp && FBMScript.Instance.ScoresDebug != null && FBMScript.Instance.FriendsPic != null){
			if(GV._highScoreDistance < FBMScript.Instance.TopScore){
				GV._highScoreDistance = FBMScript.Instance.TopScore;
			}else{
				FBMScript.Instance.TopScore = GV._highScoreDistance;
				FBManager.Instance.TopScore = GV._highScoreDistance;
				FBMScript.Instance.SetScore(GV._highScoreDistance);
			}
		}else{
			StartCoroutine("UpdateHighScoreWait");
		}
	}
	private IEnumerator UpdateHighScoreWait(){
		// Polls each frame until both a leaderboard and a picture list are available.
		while(!FBMScript.Instance.ScoreSetUp || FBMScript.Instance.ScoresDebug == null || FBMScript.Instance.FriendsPic == null){
			yield return null;
		}
		UpdateHighScore();
	}

	private IEnumerator WaitForLogginIn(){
		while(!FBMScript.Instance.IsLoggedIn){
			yield return null;
		}
		logginIn ();
	}

	private void displayName()
	{
		if (FBMScript.Instance.IsLoggedIn) {
			if(FBMScript.Instance.ProfileName != null){
				if (FBMScript.Instance.IsLoggedIn) {
					UIData.facebookLabel.text = Lang.Get("F002") + " , " + FBMScript.Instance.ProfileName;
				} else {
					UIData.facebookLabel.text = Lang.Get("F001");
				}
			} else {
				StartCoroutine("WaitForProfileName");
			}
		} else {
			StartCoroutine("WaitForLogin");
		}
	}
	
	private IEnumerator WaitForLogin(){
		while(!FBMScript.Instance.IsLoggedIn){
			yield return new WaitForSeconds(1);
		}
		displayName();
	}

	private IEnumerator WaitForProfileName(){
		while(FBMScript.Instance.ProfileName == null){
			yield return new WaitForSeconds(1);
		}
		if (FBMScript.Instance.IsLoggedIn) {
			UIData.facebookLabel.text = Lang.Get("F002") + " , " + FBMScript.Instance.ProfileName;
		} else {
			UIData.facebookLabel.text = Lang.Get("F001");
		}
		displayName ();
	}

	private void GetScores(){
		if (FBMScript.Instance.IsLoggedIn) {
			FBMScript.Instance.QueryScore ();
			FetchScores();
		} else {
			StartCoroutine("WaitForLoginForScore");
		}
	}
	
	private IEnumerator WaitForLoginForScore(){
		while(!FBMScript.Instance.IsLoggedIn){
			yield return new WaitForSeconds(1);
		}
		
		GetScores();
	}

	private void FetchScores(){
		if (FBMScript.Instance.ScoreSetUp && FBMScript.Instance.ScoresDebug != null && FBMScript.Instance.FriendsPic != null) {
			// Only adopts a higher leaderboard score; nothing is posted here.
			if (GV._highScoreDistance < FBMScript.Instance.TopScore) {
				GV._highScoreDistance = FBMScript.Instance.TopScore;
			}
		} else {
			StartCoroutine("WaitForScore");
		}
	}
	
	private IEnumerator WaitForScore(){
		while(!FBMScript.Instance.ScoreSetUp || FBMScript.Instance.ScoresDebug == null || FBMScript.Instance.FriendsPic == null){
			yield return new WaitForSeconds(1);
		}
		
		FetchScores();
	}

	/// <summary>
	/// Records the refusal and hides the panel without touching the login state in FBMScript.
	/// </summary>
	void DoNotLogin(){
		DontWantToLogIn = true;
		hasLoggedIn = false;
		gameObject.SetActive(false);
		UIData.facebookLoginPanel.alpha = 0f;
	}
}
