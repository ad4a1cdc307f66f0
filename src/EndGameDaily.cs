/*
 * Shows the daily-challenge reward screen. The static Open plays the chest animations, fades the
 * panel in, credits the gem reward, marks the daily as done and saves. Update resets the daily
 * counters when the day changes, and while the panel is fully visible it fires two timed effects
 * once each. Open uses the static animator copies that Start assigns, so Start must run first, and
 * Close undoes what Open set.
 */
using UnityEngine;
using DG.Tweening;

public class EndGameDaily : MonoBehaviour {

    public Animator chestShaft;
    public static Animator myChestShaft;
    public Animator chestInte;
    public static Animator myChestInte;
    public Animator chest;
    public static Animator myChest;
    public ParticleSystem particles;

    public static float _timer;
    /// <summary>
    /// Gems credited by each Open and shown on the reward label.
    /// </summary>
    static int _gemsAmount = 50;

    static ParticleSystem ps;
    // Use this for initialization
    void Start () {
        myChestShaft = chestShaft;
        myChestInte = chestInte;
        myChest = chest;

        // The same field is reused for both delegates, and each one is added to its button's list
        // before the field is overwritten.
        ed = new EventDelegate(this, "GoHome");
        UIData.eGPHomeButton.onClick.Add(ed);
        ed = new EventDelegate(this, "FacebookEvent");
        UIData.eGPShareFBButton.onClick.Add(ed);
	}

    EventDelegate ed;

    static bool playedFXOnce;
    static bool playedFX2Once;

    // Update is called once per frame
    void Update () {
        // This check runs every frame whether or not the panel is shown. Any change of year, month
        // or day clears the done flag and restarts the daily counters.
        if (GV._dailyTime.Year != System.DateTime.Now.Year ||
            GV._dailyTime.Month != System.DateTime.Now.Month ||
            GV._dailyTime.Day != System.DateTime.Now.Day)
        {
            GV._dailyTime = System.DateTime.Now;
            GV._isDailyDone = false;
            GV._challengeSavedRun = 0;
            GV._timesSavedCheckpoint = 1;
            GV._timesDiedDaily = 0;
        }

        if (UIData.endGameDailyPanel.alpha >= 1) {
            _timer += Time.deltaTime;
            // The flags limit each effect to one play per Open. Because of the else, the 0.8 s
            // effect cannot start on the same frame as the 0.6 s one.
            if (_timer > 0.6f && !playedFXOnce) {
                playedFXOnce = true;
                particles.Play();
                GameObject.Find("UI Root/CharacterPanel/CameraCharacterShop").transform.DOShakePosition(0.5f, 200, 100, 90, false, true);
                GameObject.Find("UI Root/Camera").transform.DOShakePosition(0.5f, 200, 100, 90, false, true);
            }
            else if (_timer >= 0.8f && !playedFX2Once)
            {
                playedFX2Once = true;
                // The previous pooled effect is stopped and its parent hidden before a new
                // inactive one is taken.
                if(ps != null)
                {
                    ps.Stop();
                    ps.transform.parent.gameObject.SetActive(false);
                }
                // Takes the first inactive entry from pool 44.
                ps = ParticlesManager.singleton._pool[44].Find(x => !x.gameObject.activeSelf)._ps;
                ps.transform.parent.gameObject.SetActive(true);
                ps.transform.parent.transform.position = myChestShaft.transform.position + (Vector3.up * 0.1f);
                ps.transform.parent.transform.localScale = Vector3.one;
                ps.Play();
            }
        }
    }



    public static void Open()
    {
        MCS._cameraRenderPersos.SetActive(true);
        // Update only advances this timer once the 0.15 s fade has brought the panel alpha to 1.
        _timer = 0;
        UIData.eGPCoffreSprite.gameObject.SetActive(true);
        UIData.eGPCoffreSprite.transform.localPosition = new Vector3(0, -50, -450);
        DOTween.To(() => { return UIData.endGameDailyPanel.alpha; }, x => UIData.endGameDailyPanel.alpha = x, 1, 0.15f).SetEase(Ease.Linear).SetUpdate(true);
        myChestInte.Play("open");
        myChestShaft.Play("open");
        myChest.Play("open");

        playedFXOnce = false;
        playedFX2Once = false;

        UIData.eGPAmountRewardLabel.text = ""+_gemsAmount;
        // The header gem label is refreshed at once, and the save below stores the new total
        // together with the done flag.
        GV._gems += _gemsAmount;
        UIData.anchorMoneyPanelGemGemLabel.text = "" + GV._gems;
        UIData.shinyGemFX.Play();

        DOTween.To(() => { return UIData.moneyPanel.alpha; }, x => UIData.moneyPanel.alpha = x, 1, 0.15f).SetEase(Ease.Linear).SetUpdate(true);
        UIData.anchorMoneyPanelCoinPlusSprite.alpha = 0;
        UIData.anchorMoneyPanelGemPlusSprite.alpha = 0;
        // While the reward shows, the money panel's plus icons are hidden and its buttons
        // disabled. Close turns them back on.
        UIData.anchorMoneyPanelCoinSprite.GetComponent<UIButton>().isEnabled = false;
        UIData.anchorMoneyPanelGemSprite.GetComponent<UIButton>().isEnabled = false;

        GV._isDailyDone = true;
        SaveManager.SaveGame();

        AnalyticsFunctions.EndedDaily(GV._timesDiedDaily);
    }

    public void Close() {
        particles.Stop();
        myChestInte.Play("idle");
        myChestShaft.Play("idle");
        myChest.Play("idle");
        UIData.eGPCoffreSprite.gameObject.SetActive(false);
        UIData.eGPCoffreSprite.transform.localPosition = new Vector3(0, 10000, -500);
        DOTween.To(() => { return UIData.endGameDailyPanel.alpha; }, x => UIData.endGameDailyPanel.alpha = x, 0, 0.15f).SetEase(Ease.Linear).SetUpdate(true);

        if (ps != null)
        {
            ps.Stop();
            ps.transform.parent.gameObject.SetActive(false);
        }
        UIData.anchorMoneyPanelCoinPlusSprite.alpha = 1;
        UIData.anchorMoneyPanelGemPlusSprite.alpha = 1;
        UIData.anchorMoneyPanelCoinSprite.GetComponent<UIButton>().isEnabled = true;
        UIData.anchorMoneyPanelGemSprite.GetComponent<UIButton>().isEnabled = true;
    }

    /// <summary>
    /// Home is called first, then Close resets the chest, the effects and the money panel.
    /// </summary>
    void GoHome() {
        GameManager.singleton.Home();
        Close();
    }

    void FacebookEvent() {
        // When logged in, this shares the best distance. Otherwise it shows the login panel at
        // full alpha.
        if (FBMScript.Instance.IsLoggedIn) {
            FBMScript.Instance.Share(GV._highScoreDistance);
        } else {
            UIData.facebookLoginPanel.gameObject.SetActive(true);
            UIData.facebookLoginPanel.alpha = 1.0f;
        }
    }
}
