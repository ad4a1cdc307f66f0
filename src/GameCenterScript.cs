/*
 * Wraps Unity's Social API for Game Center: authenticates the local user when the component starts
 * and stores the result in a static flag. The score and UI helpers check that flag and, while it
 * is false, start authentication again instead of acting, so callers must retry after login
 * succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenterScript : MonoBehaviour {

    /// <summary>
    /// Only the authentication callback sets this, so it stays false until that callback reports
    /// success.
    /// </summary>
    private static bool _loggedIN;

    private static string leaderboardID = "YOUR_LEADERBOARD_ID";

    void Start ()
    {
        AuthenticateUser();
    }

    static void AuthenticateUser()
    {
            // Turns off Game Center's built-in banner for completed achievements.
            GameCenterPlatform.ShowDefaultAchievementCompletionBanner(false);
            Social.localUser.Authenticate((bool success) =>{
                if(success)
                {
                    _loggedIN = true;
                }
                else
                {
                    Debug.Log("Failed to authenticate");
                    _loggedIN = false;
                }
            });
    }
        

    public static void ReportAchievement(string id)
    {
        // Progress 100 marks the achievement fully complete; this call does not check the login
        // flag.
        Social.ReportProgress(id,100,



            (bool result) =>{
                if(result)
                    Debug.Log("Reported achievement");
                else
                    Debug.Log("Failed to report achievement");
            });
    }

    public static void UploadAScoreToLeaderBoard(int i)
    {
        if(_loggedIN)
        {
            Social.ReportScore(i,leaderboardID,



                (bool success) =>{
            
                });
        }
        else
        {
            // The score is dropped, not queued, so it must be reported again after login.
            AuthenticateUser();
        }

    }

    public static void ShowLeaderBoardUI()
    {
        if(_loggedIN)
        {
            GameCenterPlatform.ShowLeaderboardUI(leaderboardID, UnityEngine.SocialPlatforms.TimeScope.AllTime);
        }
        else
        {
            AuthenticateUser();
        }

    }

    public static void ShowAchievements()
    {
        if(_loggedIN)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            AuthenticateUser();
        }
    }


}
