/*
 * Runs the Christmas character-pack pop-up, which is wired up only while the Christmas event flag
 * is on. OpenMenu fades the pop-up in and records which panel it came from. Close fades it out and
 * uses that recorded panel to restore the character scroll view. Buy either spends gems and
 * unlocks the pack, or logs the failed attempt and hands off to another menu.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MenuChristmas : MonoBehaviour
{
    static EventDelegate ed;
    GameObject gameManager;
    static UIPanel _panelToOpen;
    static List<GameObject> _itemsContainer = new List<GameObject>();
    static List<GameObject> _items = new List<GameObject>();
    static int _packPrice = 3000;

    void Awake()
    {
        DataMenu._menuChristmas = GetComponent<MenuChristmas>();
    }

    // Start is called before the first frame update
    void Start()
    {
        if (GV._christmasEvent) 
        {
            // The one field is reused for both handlers, since each delegate is added to its
            // button's list before being replaced.
            ed = new EventDelegate(this, "Buy");
            UIData.christmasBuyButton.onClick.Add(ed);
            ed = new EventDelegate(this, "Close");
            UIData.christmasCloseButton.onClick.Add(ed);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenMenu(UIPanel panelToClose)
    {
        if (!GV._boughtChristmasPack)
        {
            SoundManager.singleton.playSfx("sfxPopBoutonShop");
            if(panelToClose == UIData.characterPanel)
            {
                UIData.scrollView.gameObject.SetActive(false);
            }
            // Close compares this to the character panel to decide whether to turn the scroll view
            // back on.
            _panelToOpen = panelToClose;
            // SetUpdate(true) runs the fade on unscaled time, so it still plays when the game's
            // time scale is zero.
            DG.Tweening.DOTween.To(() => UIData.christmasPopUpPanel.alpha, x => UIData.christmasPopUpPanel.alpha = x, 1f, 0.35f).SetUpdate(true).SetEase(Ease.InExpo);
        }
    }

    void Buy()
    {
        // The check is inclusive, so a player with exactly 3000 gems can buy the pack and is left
        // with 0.
        if (GV._gems >= _packPrice)
        {
            FacebookAnalyticsFunctions.BoughtChristmasPack(true);
            AnalyticsFunctions.BoughtChristmasPack(true);
            GV._gems -= _packPrice;
            CharacterShopMenu._singleton.BuyCharacterPack(_packPrice, "gems");
            // This must be set before the unlock call, which does nothing unless the flag is
            // already true.
            GV._boughtChristmasPack = true;
            PlayerPrefs.SetInt("CHRISTMASPACK", 1);
            UnlockChristmasCharacters();
            UIData.christmasPackButton.gameObject.SetActive(false);
            // The YouTube button moves into the slot the hidden pack button leaves free.
            UIData.youtubeButton.transform.localPosition = UIData.christmasPackButton.transform.localPosition;
            Close();
        }
        else 
        {
            // Each Christmas character is logged as an attempted unlock before the other menu
            // opens with the price and currency.
            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                if (CharacterShopMenu._singleton.IsChristmasCharacter(MCS._charactersData[i]._characterName))
                {
                    AnalyticsFunctions.TriedToUnlockCharacter(MCS._charactersData[i]._characterName);
                }
            }
            DataMenu._menuIndependent.OpenMenuFromChristmasPack(_packPrice, "gems");
        }
    }

    void UnlockChristmasCharacters()
    {
        if(GV._boughtChristmasPack)
        {
            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                if (CharacterShopMenu._singleton.IsChristmasCharacter(MCS._charactersData[i]._characterName))
                {
                    MCS._charactersData[i]._unlocked = true;
                    FacebookAnalyticsFunctions.UnlockedCharacter(MCS._charactersData[i]._characterName);
                    AnalyticsFunctions.UnlockedCharacter(MCS._charactersData[i]._characterName);
                }
            }
        }
    }

    void Close()
    {
        DG.Tweening.DOTween.To(() => UIData.christmasPopUpPanel.alpha, x => UIData.christmasPopUpPanel.alpha = x, 0f, 0.35f).SetUpdate(true).SetEase(Ease.InExpo);
        if (_panelToOpen == UIData.characterPanel)
        {
            UIData.scrollView.gameObject.SetActive(true);
        }
        SoundManager.singleton.playSfx("sfxPopClose");
    }
}
