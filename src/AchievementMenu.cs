/*
 * Fills three labels with the current character's achievement names and percentages, then fades
 * the achievement panel in over a quarter second; Close fades it out. Start hooks the home button
 * to GameManager's Home.
 */
using DG.Tweening;
using UnityEngine;

public class AchievementMenu : MonoBehaviour {

    EventDelegate ed;
    // Use this for initialization
    void Start () {
        ed = new EventDelegate(GameManager.singleton, "Home");
        UIData.homeAchvButton.onClick.Add(ed);
    }

    public static void Init()
    {
        Open();

    }
	public static void  Open()
    {

        UIData.achv1Label.text = GameManager.singleton._currentChar.GetAchvName(0) +" : "+ GameManager.singleton._currentChar.CheckAchievement(0).ToString()+" %";
        UIData.achv2Label.text = GameManager.singleton._currentChar.GetAchvName(1) +  " : " + GameManager.singleton._currentChar.CheckAchievement(1).ToString()+" %";
        UIData.achv3Label.text = GameManager.singleton._currentChar.GetAchvName(2) + " : " + GameManager.singleton._currentChar.CheckAchievement(2).ToString()+" %";

        // SetUpdate(true) runs the fade on unscaled time, so it still plays while Time.timeScale
        // is zero.
        DOTween.To(() => UIData.achievementPanel.alpha, x => UIData.achievementPanel.alpha = x, 1, 0.25f).SetUpdate(true).SetEase(Ease.InExpo);
    }
    public static void Close()
    {
        DOTween.To(() => UIData.achievementPanel.alpha, x => UIData.achievementPanel.alpha = x, 0, 0.25f).SetUpdate(true).SetEase(Ease.OutSine);
    }
}
