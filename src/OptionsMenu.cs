/*
 * Runs the options screen. Start binds each NGUI button held in UIData to a method here by name
 * through EventDelegate, then stores this instance in the static singleton. Open and Close fade
 * the option panel with DOTween, and Open also sets the toggle sprites, the Facebook label and the
 * quality buttons from the globals in GV. The sound, music, language and quality handlers write GV
 * and then call SaveManager.SaveGame. The Facebook handlers poll FBMScript.Instance with
 * coroutines until login, profile name and score data exist, then reconcile the high score and
 * fill a UIGrid with one item per friend.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class OptionsMenu : MonoBehaviour
{
    /// <summary>
    /// Reused for every binding: each new EventDelegate is added to its button's onClick list
    /// before this field is reassigned.
    /// </summary>
    EventDelegate ed;
    public static OptionsMenu singleton;
    List<GameObject> itemList;
    /// <summary>
    /// Set true once addContent has filled the grid and false again in cleanScene.
    /// </summary>
    bool addGrid;
    /// <summary>
    /// Number of FBItem objects made by the last addContent; cleanScene loops up to this count, so
    /// at 0 it destroys nothing.
    /// </summary>
    int _friendsNb;

    void Start()
    {
        addGrid = false;
        _friendsNb = 0;
        // The target is given as a method name string, so renaming any handler in this class must
        // be matched in these strings.
        ed = new EventDelegate(this, "CloseOptions");
        UIData.optionBackButton.onClick.Add(ed);
        ed = new EventDelegate(this, "NoMusic");
        UIData.musicButton.onClick.Add(ed);
        ed = new EventDelegate(this, "NoFX");
        UIData.sFXButton.onClick.Add(ed);
        ed = new EventDelegate(this, "NextLang");
        UIData.nextLangButton.onClick.Add(ed);
        ed = new EventDelegate(this, "LastLang");
        UIData.previousLangButton.onClick.Add(ed);
        ed = new EventDelegate(this, "GameCenter");
        UIData.gameCenterButton.onClick.Add(ed);
        ed = new EventDelegate(this, "InitFacebook");
        UIData.facebookButton.onClick.Add(ed);
        ed = new EventDelegate(this, "OpenCredits");
        UIData.creditButton.onClick.Add(ed);
        ed = new EventDelegate(this, "CloseCredits");
        UIData.closeCreditsButton.onClick.Add(ed);
        ed = new EventDelegate(this, "OpenLeaderBoard");
        UIData.leaderBoardOPTButton.onClick.Add(ed);
        ed = new EventDelegate(this, "OpenAchievements");
        UIData.achievementsOPTButton.onClick.Add(ed);
        // gameCenterButton already got a delegate above, so a click runs the empty GameCenter and
        // then Login.
        ed = new EventDelegate(this, "Login");
        UIData.gameCenterButton.onClick.Add(ed);
        ed = new EventDelegate(this, "OpenFacebookLeaderBoard");
        UIData.facebookLeaderboardButton.onClick.Add(ed);
        ed = new EventDelegate(this, "CloseFacebookLeaderBoard");
        UIData.closeFacebookLeaderboardButton.onClick.Add(ed);
        ed = new EventDelegate(this, "SetLowQuality");
        UIData.graphicsQualityLowButton.onClick.Add(ed);
        ed = new EventDelegate(this, "SetHighQuality");
        UIData.graphicsQualityHighButton.onClick.Add(ed);
 
        singleton = this;
        
        UIData.leaderBoardOPTButton.normalSprite = "leaderboard_GP";
        UIData.gameCenterButton.normalSprite = "googleGames";

    }

    void Update()
    {
     
    }

    public void SetLowQuality()
    {
        // Index 0 is treated as low quality here and in Open; the true argument also applies the
        // expensive changes.
        QualitySettings.SetQualityLevel(0, true);
        AnalyticsFunctions.ChangedQualitySettings("Low");
        // The button for the level now active is disabled, so only the other level can be chosen.
        UIData.graphicsQualityHighButton.isEnabled = true;
        UIData.graphicsQualityLowButton.isEnabled = false;
        GV._qualitySettingNum = 0;
        SaveManager.SaveGame();
    }

    public void SetHighQuality()
    {
        QualitySettings.SetQualityLevel(1, true);
        AnalyticsFunctions.ChangedQualitySettings("High");
        UIData.graphicsQualityHighButton.isEnabled = false;
        UIData.graphicsQualityLowButton.isEnabled = true;
        GV._qualitySettingNum = 1;
        SaveManager.SaveGame();
    }

    public void OpenLeaderBoard()
    {
        GPGScript.ShowLeaderboardUI();
    }

    public void OpenAchievements()
    {
        GPGScript.ShowAchievementsUI();
    }

    public void Login()
    {
        GPGScript.SignIn();
    }

    public static void Close(){
        // Only alpha is faded, over 0.25 seconds; SetUpdate(true) keeps the tween running when
        // Time.timeScale is 0.
        DOTween.To(()=>UIData.optionPanel.alpha,x=>UIData.optionPanel.alpha=x,0,.25f).SetEase(Ease.OutSine).SetUpdate(true);
    }

    public static void Open(){
        DOTween.To(()=>UIData.optionPanel.alpha,x=>UIData.optionPanel.alpha=x,1,.25f).SetEase(Ease.OutSine).SetUpdate(true);
        // The blur on the main camera is turned off again in CloseOptions.
        UnityEngine.Camera.main.GetComponent<Blur>().enabled = true;
 
        if(FBMScript.Instance.IsLoggedIn)
         {
                // Label text comes from the Lang keys F002 or F001, with the profile name appended
                // when logged in.
                UIData.facebookLabel.text = Lang.Get("F002") + " , " + FBMScript.Instance.ProfileName;
         }
        else
            UIData.facebookLabel.text = Lang.Get("F001");

        MenuManager.singleton._stateMainMenu = MenuState.OPTIONS;
        
        // Duration 0 sets the scale at once; NoFX and NoMusic later read this scale as the on/off
        // state.
        if(GV._sFXON)
            UIData.sFXOnSprite.transform.DOScale(new Vector3(1, 1, 1), 0);
        else
            UIData.sFXOnSprite.transform.DOScale(new Vector3(0, 0, 0), 0);
        if(GV._musicON)
            UIData.musicOnSprite.transform.DOScale(new Vector3(1, 1, 1), 0);
        else
            UIData.musicOnSprite.transform.DOScale(new Vector3(0, 0, 0), 0);

        if(QualitySettings.GetQualityLevel() == 0)
        {
            UIData.graphicsQualityHighButton.isEnabled = true;
            UIData.graphicsQualityLowButton.isEnabled = false;
        }
        else
        {
            UIData.graphicsQualityHighButton.isEnabled = false;
            UIData.graphicsQualityLowButton.isEnabled = true;
        }
    }

    public void NoFX()
    {
        // The state is read from the sprite scale, not from GV: below 0.1 counts as off, above 0.9
        // as on. Mid-animation, for example at 0.5 during the 0.25 second tween, neither branch
        // runs and the tap only saves.
        if(UIData.sFXOnSprite.transform.localScale.x < .1f)
        {
            UIData.sFXOnSprite.transform.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.OutSine);
            SoundManager.singleton.playSfx("sfxTickOnOff");
            GV._sFXON = true;
        }
        else if(UIData.sFXOnSprite.transform.localScale.x > .9f)
        {
            UIData.sFXOnSprite.transform.DOScale(new Vector3(0, 0, 0), 0.25f).SetEase(Ease.OutSine);
            SoundManager.singleton.playSfx("sfxTickOnOff");
            GV._sFXON = false;
        }
        SaveManager.SaveGame();
    }

    public void NoMusic()
    {
        // Same scale-based toggle as NoFX, applied to music and GV._musicON.
        if(UIData.musicOnSprite.transform.localScale.x < .1f)
        {
            UIData.musicOnSprite.transform.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.OutSine);
            SoundManager.singleton.playSfx("sfxTickOnOff");
            GV._musicON = true;
        }
        else if(UIData.musicOnSprite.transform.localScale.x > .9f)
        {
            UIData.musicOnSprite.transform.DOScale(new Vector3(0, 0, 0), 0.25f).SetEase(Ease.OutSine);
            SoundManager.singleton.playSfx("sfxTickOnOff");
            GV._musicON = false;
        }
        SaveManager.SaveGame();
    }

    public void CloseOptions()
    {
        // Reopens the main menu and fades this panel out, and sets the menu state back to
        // MAIN_MENU.
        MainMenu.Open();
        OptionsMenu.Close();
        UnityEngine.Camera.main.GetComponent<Blur>().enabled = false;
        MenuManager.singleton._stateMainMenu = MenuState.MAIN_MENU;
        SoundManager.singleton.playSfx("sfxOptionBoutons");
        SoundManager.singleton.playSfx("sfxCameraWoosh");
    }

    public void NextLang()
    {
        SoundManager.singleton.playSfx("sfxArrowLang");
        // Wraps forward with modulo 4, matching the four cases in UpdateLang: a value of 3 becomes
        // 4 % 4 = 0.
        GV.currentLang = (LangToChoose) ((((int)GV.currentLang) + 1) %4);
        UpdateLang();
    }

    public void LastLang()
    {
        SoundManager.singleton.playSfx("sfxArrowLang");
        // Going below 0 wraps to German instead of to a negative value.
        if (((int)GV.currentLang) - 1 < 0)
            GV.currentLang = LangToChoose.German;
        else
            GV.currentLang = (LangToChoose) ((int)GV.currentLang - 1);
        UpdateLang();
    }

    public void UpdateLang()
    {
        // Shows each language in its own name; a value outside these four cases leaves the label
        // unchanged, though labels are still refreshed and saved.
        switch(GV.currentLang)
        {
            case LangToChoose.English:
                UIData.languageLabel.text = "English";
                break;
            case LangToChoose.French:
                UIData.languageLabel.text = "Français";
                break;
            case LangToChoose.German:
                UIData.languageLabel.text = "Deutsch";
                break;
            case LangToChoose.Spanish:
                UIData.languageLabel.text = "Español";
                break;
        }
        Lang.ChangeLabelsFromLang();
        SaveManager.SaveGame();
    }

    public void GameCenter()
    {
    }
    
    /// <summary>
    /// Acts only when already logged in and starts no login.
    /// </summary>
    private void InitFB()
    {
        if(FBMScript.Instance.IsLoggedIn)
        {
            displayName();
            GetScores();
        }
    }
        
    public void InitFacebook()
    {
        if(!FBMScript.Instance.IsLoggedIn)
        {
            // The login may not have finished when the next calls run, so displayName and
            // GetScores fall back to coroutines that poll. The PlayerPrefs flag is written at once
            // either way.
            FBMScript.Instance.FBlogin2();
            displayName();
            GetScores();
            UpdateHighScore();
            PlayerPrefs.SetInt("isLoggedIntoFacebook", 1);
            PlayerPrefs.Save();
        }
        else
        {
            FBMScript.Instance.FBlogout();
            UIData.facebookLabel.text = Lang.Get("F001");
            PlayerPrefs.SetInt("isLoggedIntoFacebook", 0);
            PlayerPrefs.Save();
        }
    }

    void UpdateHighScore()
    { 
        // Waits until the score data and the friend pictures exist. A higher remote score replaces
        // the local one. Otherwise, ties included, the local score is copied to both FB objects
        // and sent with SetScore. For example, local 120 and remote 90 sends 120.
        if(FBMScript.Instance.ScoreSetUp && FBMScript.Instance.ScoresDebug != null && FBMScript.Instance.FriendsPic != null)
        {
            if(GV._highScoreDistance < FBMScript.Instance.TopScore)
                GV._highScoreDistance = FBMScript.Instance.TopScore;
            else
            {
                FBMScript.Instance.TopScore = GV._highScoreDistance;
                FBManager.Instance.TopScore = GV._highScoreDistance;
                FBMScript.Instance.SetScore(GV._highScoreDistance);
            }
        }
        else
            StartCoroutine("UpdateHighScoreWait");
    }

    IEnumerator UpdateHighScoreWait()
    {
        // Polls every frame, while the other wait coroutines poll once per second.
        while(!FBMScript.Instance.ScoreSetUp || FBMScript.Instance.ScoresDebug == null || FBMScript.Instance.FriendsPic == null)
            yield return null;
        UpdateHighScore();
    }

    void displayName()
    { 
        if(FBMScript.Instance.IsLoggedIn)
        {
            // Logged in but no profile name yet starts a wait for the name; not logged in starts a
            // wait for login.
            if (FBMScript.Instance.ProfileName != null)
            {
                UIData.facebookLabel.text = FBMScript.Instance.LogText + " , " + FBMScript.Instance.ProfileName;
            }
            else
            {
                StartCoroutine("WaitForProfileName");
            }
        }
        else
        {
            StartCoroutine("WaitForLogin");
        }
    }

    IEnumerator WaitForLogin()
    {
        while(!FBMScript.Instance.IsLoggedIn)
            yield return new WaitForSeconds(1);
        // Re-entering displayName may in turn start WaitForProfileName if the name is still
        // missing.
        displayName();
    }

    IEnumerator WaitForProfileName()
    {
        while(FBMScript.Instance.ProfileName == null)
            yield return new WaitForSeconds(1);
        UIData.facebookLabel.text = FBMScript.Instance.LogText + " , " + FBMScript.Instance.ProfileName;
    }

    private void GetScores()
    {
        if(FBMScript.Instance.IsLoggedIn)
        {
            // QueryScore is started before FetchScores checks the results; if they are not ready
            // yet, FetchScores polls through WaitForScore.
            FBMScript.Instance.QueryScore();
            FetchScores();
        }
        else
        {
            StartCoroutine("WaitForLoginForScore");
        }
    }

    IEnumerator WaitForLoginForScore()
    {
        while(!FBMScript.Instance.IsLoggedIn)
            yield return new WaitForSeconds(1);
        GetScores();
    }

    private void FetchScores()
    {
        if(FBMScript.Instance.ScoreSetUp && FBMScript.Instance.ScoresDebug != null && FBMScript.Instance.FriendsPic != null)
        {
            // Unlike UpdateHighScore, this only raises the local high score and never sends it.
            if (GV._highScoreDistance < FBMScript.Instance.TopScore)
            {
                GV._highScoreDistance = FBMScript.Instance.TopScore;
            }
        }
        else
            StartCoroutine("WaitForScore");
    }
    
    void cleanScene()
    {
        for (int i = 0; i < _friendsNb; i++)
        {
            // Items are found by the names given in addContent, from FBItem0 to FBItem(_friendsNb
            // - 1).
            Destroy(GameObject.Find("FBItem" + i).gameObject);
        }
        addGrid = false;
    }

    private void addContent()
    {
        // Only checks ScoreSetUp and FriendsPic, not ScoresDebug, and WaitForScore2 uses the same
        // test.
        if(FBMScript.Instance.ScoreSetUp && FBMScript.Instance.FriendsPic != null)
        {
            // The count comes from ScoresDebugList, while names and pictures are read at the same
            // index, so NamesDebugList and FriendsPic must be at least that long.
            _friendsNb = FBMScript.Instance.ScoresDebugList.Count;
            for (int i = 0; i < _friendsNb; i++)
            {
                UISprite item = (UISprite)Instantiate(Resources.Load("Facebook/FBTestSprite", typeof(UISprite)));

                // The first UILabel found under the prefab is the name, the second is the score.
                UILabel name = item.GetComponentsInChildren<UILabel>()[0];
                UILabel scoreLabel = item.GetComponentsInChildren<UILabel>()[1];
                UITexture picture = item.GetComponentInChildren<UITexture>();

                picture.mainTexture = FBMScript.Instance.FriendsPic[i];
                // Rank is the index plus one; with three friends the rows read 1., 2. and 3.
                name.text = "" + (i+1) + ". " + FBMScript.Instance.NamesDebugList[i] ;
                scoreLabel.text = FBMScript.Instance.ScoresDebugList[i] + " m";

                // This name is what cleanScene searches for later.
                item.gameObject.name = "FBItem" + i;
                item.gameObject.transform.localScale /= 300;

                UIData.facebookLeaderboardUIGrid.AddChild(item.transform);
                UIData.facebookLeaderboardUIGrid.repositionNow = true;
                // Repositioning after each added child keeps the grid layout current while the
                // loop runs.
                UIData.facebookLeaderboardUIGrid.Reposition();
            }
            addGrid = true;
        }
        else
        {
            StartCoroutine("WaitForScore2");
        }
    }

    IEnumerator WaitForScore()
    {
        while(!FBMScript.Instance.ScoreSetUp || FBMScript.Instance.ScoresDebug == null || FBMScript.Instance.FriendsPic == null)
            yield return new WaitForSeconds(1);
        FetchScores();
    }

    IEnumerator WaitForScore2()
    {
        while(!FBMScript.Instance.ScoreSetUp || FBMScript.Instance.FriendsPic == null)
            yield return new WaitForSeconds(1);
        addContent();
    }


    public void OpenFacebookLeaderBoard()
    {
        // Opens only when logged in and the picture count equals the score count; otherwise the
        // click does nothing.
        if(FBMScript.Instance.IsLoggedIn && FBMScript.Instance.FriendsPic != null && FBMScript.Instance.ScoreSetUp && FBMScript.Instance.ScoresDebugList.Count == FBMScript.Instance.FriendsPic.Count)
        {
            Close();
            DOTween.To(()=>UIData.facebookLeaderboardPanel.alpha,x=>UIData.facebookLeaderboardPanel.alpha=x,1,.25f).SetEase(Ease.OutSine).SetUpdate(true);
            UIData.facebookLeaderboardScrollView.gameObject.SetActive(true);
            UIData.facebookLeaderboardUIGrid.gameObject.SetActive(true);
            UIData.facebookLeaderboardUIGrid.cellHeight = 500;
            UIData.facebookLeaderboardUIGrid.cellWidth = 250;
            // GetScores may pull a higher remote score into GV, and addContent then builds the
            // rows from the same lists.
            GetScores();
            addContent();
            // The position and the clip offset are set by the same 500 in opposite directions, as
            // OpenCredits does for the credits.
            UIData.facebookLeaderboardScrollView.transform.localPosition = new Vector3(0, -500, 0);
            UIData.facebookLeaderboardScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 500);
        } 
    }

    public void CloseFacebookLeaderBoard()
    {
        // Reopens the options panel before destroying the rows, so the next open builds a fresh
        // list.
        Open();
        cleanScene();
        DOTween.To(()=>UIData.facebookLeaderboardPanel.alpha,x=>UIData.facebookLeaderboardPanel.alpha=x,0,.25f).SetEase(Ease.OutSine).SetUpdate(true);
        UIData.facebookLeaderboardScrollView.gameObject.SetActive(false);
        UIData.facebookLeaderboardUIGrid.gameObject.SetActive(false);
    }

    public void OpenCredits()
    {
        // Hides the options panel by alpha only, then fades the credits in on unscaled time.
        Close();
        DOTween.To(()=>UIData.creditsPanel.alpha,x=>UIData.creditsPanel.alpha=x,1,.25f).SetEase(Ease.OutSine).SetUpdate(true);
        SoundManager.singleton.playSfx("sfxBoutonCredits");
        UIData.creditsScrollView.transform.localPosition = new Vector3(0, -500, 0);
        UIData.creditsScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 500);
    }

    public void CloseCredits()
    {
        // Closing credits reruns Open, which also resets the sprites, labels and menu state.
        Open();
        DOTween.To(()=>UIData.creditsPanel.alpha,x=>UIData.creditsPanel.alpha=x,0,.25f).SetEase(Ease.OutSine).SetUpdate(true);
        SoundManager.singleton.playSfx("sfxBoutonCredits");
    }
}
