/*
 * Shows or hides a promo code button and panel each frame, based on the starter pack, logo and
 * tutorial state, and grants a reward when a valid code is entered. promoCodeValid compares the
 * upper-cased input label against a fixed code. On a match it adds coins and gems, unlocks three
 * named characters, marks the starter pack as bought, refreshes the purchase buttons and reports
 * to analytics.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Facebook.Unity;

public class PromoCodeMenu : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
		// Once the starter pack is bought, the button stays hidden, so a redeemed code also
		// removes its own entry point.
		if (GV._boughtStarterPack)
		{
			UIData.promoCodePanel.alpha = 0f;
			UIData.promoCodeButton.gameObject.SetActive(false);
		}
		else if (UIData.logoSprite.gameObject.activeSelf == false && GV._tutoGotLolaB)
		{
			UIData.promoCodeButton.gameObject.SetActive(true);
			UIData.promoCodeButton.GetComponent<UISprite>().alpha = 1f;
		}
		else
		{
			UIData.promoCodePanel.alpha = 0f;
			UIData.promoCodeButton.gameObject.SetActive(false);
		}
	}
	
	public void promoCodeValid()
	{
		// Upper-casing the input makes the comparison ignore the case the player typed.
		if (transform.FindChild("PCPinputLabel").GetComponent<UILabel>().text.ToUpper() == "ANNECY2017")
		{
			GameManager.addCoinsMenu(100000);
			GameManager.addGemsMenu(10000);
			for (int i = 0; i < MCS._charactersData.Count; i++)
			{
				if (MCS._charactersData[i]._characterName == "Cowboy Angelo" || MCS._charactersData[i]._characterName == "Magica Lola" || MCS._charactersData[i]._characterName == "Pirate Sherwood")
				{
					MCS._charactersData[i]._unlocked = true;
				}
			}
			
			GV._boughtStarterPack = true;
			Purchaser.singleton.CheckButtons();
			SoundManager.singleton.playSfx("sfxPopAchatPack");
			FacebookAnalyticsFunctions.GotAnnecyPromo(true);
			AnalyticsFunctions.GotAnnecyPromo(true);
		}
	}
	
	public void OpenPromoCode()
	{
		UIData.promoCodePanel.alpha = 1f;
	}
	
	public void ClosePromoCode()
	{
		UIData.promoCodePanel.alpha = 0f;
	}
}
