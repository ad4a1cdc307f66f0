/*
 * Shows a one-time Halloween character pack pop-up and sells it for gems. Awake registers the
 * component in DataMenu, and Start wires the buy and close buttons only while the event flag is
 * set. OpenMenu fades the pop-up in and remembers which panel opened it. Buy either spends the
 * gems, saves the purchase and unlocks the characters, or hands the price on to
 * DataMenu._menuIndependent. Close fades the pop-up out and restores the character scroll view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using DG.Tweening;

public class MenuHalloween : MonoBehaviour {

	static List<GameObject> _itemsContainer = new List<GameObject>();
	static List<GameObject> _items = new List<GameObject>();

	static EventDelegate ed;

	GameObject gameManager;

	static UIPanel _panelToOpen;

	/// <summary>
	/// Price in gems. The same value is deducted here and passed to both CharacterShopMenu and the
	/// independent menu, so all three agree.
	/// </summary>
	static int _packPrice = 1500;

	void Awake(){
		DataMenu._menuHalloween = GetComponent<MenuHalloween>();
	}

	void Start(){
		if (GV._halloweenEvent)
		{
			ed = new EventDelegate(this, "Buy");
			UIData.halloweenBuyButton.onClick.Add(ed);
			ed = new EventDelegate(this, "Close");
			UIData.halloweenCloseButton.onClick.Add(ed);
		}
	}

	void Update(){
	}

	public void OpenMenu(UIPanel panelToClose){
        // Once the pack is bought, the pop-up is never shown again.
        if (!GV._boughtHalloweenPack){
            SoundManager.singleton.playSfx("sfxPopBoutonShop");

            if (panelToClose == UIData.characterPanel)
            {
                UIData.scrollView.gameObject.SetActive(false);
            }

            // Close reads this to decide whether to re-enable the scroll view hidden above.
            _panelToOpen = panelToClose;

            // SetUpdate(true) runs the fade on unscaled time, so it still plays when the time
            // scale is zero.
            DOTween.To(() => UIData.halloweenPopUpPanel.alpha, x => UIData.halloweenPopUpPanel.alpha = x, 1, 0.35f).SetEase(Ease.InExpo).SetUpdate(true);
        }
	}

	void Buy(){
		// With 1600 gems, 1500 is spent and 100 is left. With 1499 gems, the else branch runs.
		if (GV._gems >= _packPrice) {
            FacebookAnalyticsFunctions.BoughtHalloweenPack(true);
            AnalyticsFunctions.BoughtHalloweenPack(true);

            GV._gems -= _packPrice;

            CharacterShopMenu._singleton.BuyCharacterPack(_packPrice, "gems");

			// This flag must be set before UnlockHalloweenCharacters, which does nothing while it
			// is false. The PlayerPrefs key keeps the purchase across sessions.
			GV._boughtHalloweenPack = true;
			PlayerPrefs.SetInt("HALLOWEENPACK", 1);

			UnlockHalloweenCharacters();

            UIData.halloweenPackButton.gameObject.SetActive(false);
            // Another button moves into the spot the hidden pack button leaves.
            UIData.youtubeButton.transform.localPosition = UIData.halloweenPackButton.transform.localPosition;

            Close();
		} else {

            // Logs an analytics event for each character that CharacterShopMenu flags as Halloween
            // before the fallback menu opens.
            for (int x = 0; x < MCS._charactersData.Count; x++)
            {
                if (CharacterShopMenu._singleton.IsHalloweenCharacter(MCS._charactersData[x]._characterName))
                {
                    AnalyticsFunctions.TriedToUnlockCharacter(MCS._charactersData[x]._characterName);
                }
            }

            DataMenu._menuIndependent.OpenMenuFromHalloweenPack(_packPrice, "gems");
		}
	}

	void UnlockHalloweenCharacters(){
		if (GV._boughtHalloweenPack) {
			for (int i = 0; i < MCS._charactersData.Count; i++) {
				// Unlocks the five characters matched here by exact name; other entries are
				// untouched.
				if (MCS._charactersData[i]._characterName == "Skeleton Angelo" ||
				    MCS._charactersData[i]._characterName == "Voodoo Doll Lola" ||
				    MCS._charactersData[i]._characterName == "Scarecrow Sherwood" ||
				    MCS._charactersData[i]._characterName == "Witch Grandma" ||
				    MCS._charactersData[i]._characterName == "Ethan Joker") {
					MCS._charactersData [i]._unlocked = true;
					FacebookAnalyticsFunctions.UnlockedCharacter (MCS._charactersData [i]._characterName);
					AnalyticsFunctions.UnlockedCharacter (MCS._charactersData [i]._characterName);
				}
			}
		}
	}


	void Close(){
		DOTween.To(() => UIData.halloweenPopUpPanel.alpha, x => UIData.halloweenPopUpPanel.alpha = x, 0, 0.35f).SetEase(Ease.InExpo).SetUpdate(true);

		if (_panelToOpen == UIData.characterPanel){
			UIData.scrollView.gameObject.SetActive(true);
		}

		SoundManager.singleton.playSfx("sfxPopClose");
	}


}
