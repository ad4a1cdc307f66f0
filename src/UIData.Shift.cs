/*
 * Moves a fixed set of NGUI widgets down by GV._heightShift while ads are shown, and back up once
 * GV._noAds is set. ShiftUI moves anchors and transforms. It also stores, in static fields, the
 * original meters height and the vertical gaps that UnshiftUI later reads, so UnshiftUI restores
 * the meters block correctly only after a ShiftUI pass has filled them. The two methods have
 * opposite guards on GV._noAds. Neither records whether the shift is already applied, so repeating
 * a call applies its offsets again. Some widgets move by the full shift and others by half of it.
 */
using UnityEngine;

public static partial class UIData
{
	/// <summary>
	/// Lowers every listed widget. Anchored widgets have their anchor's integer absolute offset
	/// changed, and the rest have their localPosition.y changed. The meters and coins group is
	/// instead rebuilt below the pause button, keeping its original spacing.
	/// </summary>
	public static void ShiftUI()
	{
		// Does nothing when GV._noAds is set, so widgets are only lowered while ads are shown.
		if (!GV._noAds)
		{
			_pauseMetersShift = Mathf.Abs(inGamePauseButton.transform.localPosition.y + inGamePauseButton.GetComponent<UISprite>().topAnchor.absolute - metersLabel.transform.localPosition.y);
			UIRect.AnchorPoint topAnchor = optionButton.gameObject.GetComponent<UISprite>().topAnchor;
			// The cast truncates toward zero. Example: absolute 50 with a shift of 100.6 gives
			// (int)(-50.6) = -50, so the anchor moves 100 rather than 100.6. UnshiftUI then
			// computes (int)(-50 + 100.6) = 50.
			optionButton.gameObject.GetComponent<UISprite>().topAnchor.absolute = (int)(topAnchor.absolute - GV._heightShift);
			// The main menu object, high score label and no-ads button move by half the shift. The
			// promo buttons, the in-game labels and the pause labels move by the full shift.
			mainMenuObjSprite.transform.localPosition = new Vector3(mainMenuObjSprite.transform.localPosition.x, mainMenuObjSprite.transform.localPosition.y - GV._heightShift / 2f, mainMenuObjSprite.transform.localPosition.z);
			highScoreMainLabel.transform.localPosition = new Vector3(highScoreMainLabel.transform.localPosition.x, highScoreMainLabel.transform.localPosition.y - GV._heightShift / 2f, highScoreMainLabel.transform.localPosition.z);
			// Both promo buttons are optional and are skipped when null. UnshiftUI applies the
			// same checks.
			if (promoMMButton != null)
			{
				promoMMButton.transform.localPosition = new Vector3(promoMMButton.transform.localPosition.x, promoMMButton.transform.localPosition.y - GV._heightShift, promoMMButton.transform.localPosition.z);
			}
			UIRect.AnchorPoint topAnchor2 = anchorMoneyPanelSprite.topAnchor;
			anchorMoneyPanelSprite.topAnchor.absolute = (int)(topAnchor2.absolute - GV._heightShift);
			noAdsButton.transform.localPosition = new Vector3(noAdsButton.transform.localPosition.x, noAdsButton.transform.localPosition.y - GV._heightShift / 2f, noAdsButton.transform.localPosition.z);
			if (promoCodeButton != null)
			{
				promoCodeButton.transform.localPosition = new Vector3(promoCodeButton.transform.localPosition.x, promoCodeButton.transform.localPosition.y - GV._heightShift, promoCodeButton.transform.localPosition.z);
			}
			UIRect.AnchorPoint topAnchor3 = inGamePauseButton.GetComponent<UISprite>().topAnchor;
			inGamePauseButton.GetComponent<UISprite>().topAnchor.absolute = (int)(topAnchor3.absolute - GV._heightShift);
			// Stores the bonus sprite's height before it moves. UnshiftUI later puts both the
			// meters label and the bonus sprite back at this single value.
			_metersUnshift = metersBonusSprite.transform.localPosition.y;
			_metersSpriteShift = metersBonusSprite.transform.localPosition.y;
			// The meters label and bonus sprite are placed relative to the pause button's current
			// localPosition.y rather than offset from where they were.
			metersLabel.transform.localPosition = new Vector3(metersLabel.transform.localPosition.x, inGamePauseButton.transform.localPosition.y - GV._heightShift / 2f, metersLabel.transform.localPosition.z);
			metersBonusSprite.transform.localPosition = new Vector3(metersBonusSprite.transform.localPosition.x, inGamePauseButton.transform.localPosition.y - GV._heightShift / 2f, metersBonusSprite.transform.localPosition.z);
			// Example: bonus sprite at 60 and coin sprite at 40 store a gap of 20. Because of Abs,
			// the coin sprite is always placed below the meters label by the gap, whichever side
			// it started on.
			_metersSpriteShift = Mathf.Abs(_metersSpriteShift - sprite.transform.localPosition.y);
			_spriteCoinsShift = sprite.transform.localPosition.y;
			sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, metersLabel.transform.localPosition.y - _metersSpriteShift, sprite.transform.localPosition.z);
			_spriteCoinsShift = Mathf.Abs(_spriteCoinsShift - coinsNbLabel.transform.localPosition.y);
			// The coins label and coins bonus sprite share one height, the gap measured from the
			// coins label, so both sit the same distance below the coin sprite.
			coinsNbLabel.transform.localPosition = new Vector3(coinsNbLabel.transform.localPosition.x, sprite.transform.localPosition.y - _spriteCoinsShift, coinsNbLabel.transform.localPosition.z);
			coinsBonusSprite.transform.localPosition = new Vector3(coinsBonusSprite.transform.localPosition.x, sprite.transform.localPosition.y - _spriteCoinsShift, coinsBonusSprite.transform.localPosition.z);
			inGameIslandNbLabel.transform.localPosition = new Vector3(inGameIslandNbLabel.transform.localPosition.x, inGameIslandNbLabel.transform.localPosition.y - GV._heightShift, inGameIslandNbLabel.transform.localPosition.z);
			UIRect.AnchorPoint bottomAnchor = inGameGemNbLabel.bottomAnchor;
			inGameGemNbLabel.bottomAnchor.absolute = (int)(bottomAnchor.absolute - GV._heightShift - _pauseMetersShift);
			pauseWorldLabel.transform.localPosition = new Vector3(pauseWorldLabel.transform.localPosition.x, pauseWorldLabel.transform.localPosition.y - GV._heightShift, pauseWorldLabel.transform.localPosition.z);
			pauseLineSprite.transform.localPosition = new Vector3(pauseLineSprite.transform.localPosition.x, pauseLineSprite.transform.localPosition.y - GV._heightShift, pauseLineSprite.transform.localPosition.z);
			pauseMetersLabel.transform.localPosition = new Vector3(pauseMetersLabel.transform.localPosition.x, pauseMetersLabel.transform.localPosition.y - GV._heightShift, pauseMetersLabel.transform.localPosition.z);
			pauseCoinsNbLabel.transform.localPosition = new Vector3(pauseCoinsNbLabel.transform.localPosition.x, pauseCoinsNbLabel.transform.localPosition.y - GV._heightShift, pauseCoinsNbLabel.transform.localPosition.z);
			// The event buttons are moved only while their flag is set. If a flag changes between
			// ShiftUI and UnshiftUI, that button is left offset or is moved without having been
			// lowered.
			if (GV._halloweenEvent)
			{
				halloweenPackButton.transform.localPosition = new Vector3(halloweenPackButton.transform.localPosition.x, halloweenPackButton.transform.localPosition.y - GV._heightShift, halloweenPackButton.transform.localPosition.z);
			}
			if (GV._christmasEvent)
			{
				christmasPackButton.transform.localPosition = new Vector3(christmasPackButton.transform.localPosition.x, christmasPackButton.transform.localPosition.y - GV._heightShift, christmasPackButton.transform.localPosition.z);
			}
			youtubeButton.transform.localPosition = new Vector3(youtubeButton.transform.localPosition.x, youtubeButton.transform.localPosition.y - GV._heightShift, youtubeButton.transform.localPosition.z);
			UIRect.AnchorPoint topAnchor4 = leaderBoardEndButton.GetComponent<UISprite>().topAnchor;
			leaderBoardEndButton.GetComponent<UISprite>().topAnchor.absolute = (int)(topAnchor4.absolute - GV._heightShift);
			// The end-run extra-life widgets move by half the shift, like the main menu group.
			endRunOneMorelifeLineSprite.transform.localPosition = new Vector3(endRunOneMorelifeLineSprite.transform.localPosition.x, endRunOneMorelifeLineSprite.transform.localPosition.y - GV._heightShift / 2f, endRunOneMorelifeLineSprite.transform.localPosition.z);
			endRunOneMorelifeMetersLabel.transform.localPosition = new Vector3(endRunOneMorelifeMetersLabel.transform.localPosition.x, endRunOneMorelifeMetersLabel.transform.localPosition.y - GV._heightShift / 2f, endRunOneMorelifeMetersLabel.transform.localPosition.z);
			endRunOneMorelifeCoinsNbLabel.transform.localPosition = new Vector3(endRunOneMorelifeCoinsNbLabel.transform.localPosition.x, endRunOneMorelifeCoinsNbLabel.transform.localPosition.y - GV._heightShift / 2f, endRunOneMorelifeCoinsNbLabel.transform.localPosition.z);
		}
	}

	/// <summary>
	/// Reverses ShiftUI, adding back each offset that ShiftUI subtracted. The meters and coins
	/// group is rebuilt from the heights and gaps that ShiftUI stored.
	/// </summary>
	public static void UnshiftUI()
	{
		// Acts only once GV._noAds is set, the opposite of ShiftUI's guard.
		if (GV._noAds)
		{
			// Each anchor gets the same integer round trip described in ShiftUI. Truncation can
			// leave an anchor one unit away from its starting value, depending on the fractional
			// part of the shift.
			UIRect.AnchorPoint topAnchor = optionButton.gameObject.GetComponent<UISprite>().topAnchor;
			optionButton.gameObject.GetComponent<UISprite>().topAnchor.absolute = (int)(topAnchor.absolute + GV._heightShift);
			mainMenuObjSprite.transform.localPosition = new Vector3(mainMenuObjSprite.transform.localPosition.x, mainMenuObjSprite.transform.localPosition.y + GV._heightShift / 2f, mainMenuObjSprite.transform.localPosition.z);
			highScoreMainLabel.transform.localPosition = new Vector3(highScoreMainLabel.transform.localPosition.x, highScoreMainLabel.transform.localPosition.y + GV._heightShift / 2f, highScoreMainLabel.transform.localPosition.z);
			if (promoMMButton != null)
			{
				promoMMButton.transform.localPosition = new Vector3(promoMMButton.transform.localPosition.x, promoMMButton.transform.localPosition.y + GV._heightShift, promoMMButton.transform.localPosition.z);
			}
			UIRect.AnchorPoint topAnchor2 = anchorMoneyPanelSprite.topAnchor;
			anchorMoneyPanelSprite.topAnchor.absolute = (int)(topAnchor2.absolute + GV._heightShift);
			noAdsButton.transform.localPosition = new Vector3(noAdsButton.transform.localPosition.x, noAdsButton.transform.localPosition.y + GV._heightShift / 2f, noAdsButton.transform.localPosition.z);
			if (promoCodeButton != null)
			{
				promoCodeButton.transform.localPosition = new Vector3(promoCodeButton.transform.localPosition.x, promoCodeButton.transform.localPosition.y + GV._heightShift, promoCodeButton.transform.localPosition.z);
			}
			UIRect.AnchorPoint topAnchor3 = inGamePauseButton.GetComponent<UISprite>().topAnchor;
			inGamePauseButton.GetComponent<UISprite>().topAnchor.absolute = (int)(topAnchor3.absolute + GV._heightShift);
			// The meters label is restored to the bonus sprite's saved height, not to its own
			// former y.
			metersLabel.transform.localPosition = new Vector3(metersLabel.transform.localPosition.x, _metersUnshift, metersLabel.transform.localPosition.z);
			metersBonusSprite.transform.localPosition = new Vector3(metersBonusSprite.transform.localPosition.x, _metersUnshift, metersBonusSprite.transform.localPosition.z);
			// Reapplies the gap measured in ShiftUI below the restored meters label, so the coin
			// sprite keeps the same spacing as in the shifted layout.
			sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x, metersLabel.transform.localPosition.y - _metersSpriteShift, sprite.transform.localPosition.z);
			coinsNbLabel.transform.localPosition = new Vector3(coinsNbLabel.transform.localPosition.x, sprite.transform.localPosition.y - _spriteCoinsShift, coinsNbLabel.transform.localPosition.z);
			coinsBonusSprite.transform.localPosition = new Vector3(coinsBonusSprite.transform.localPosition.x, sprite.transform.localPosition.y - _spriteCoinsShift, coinsBonusSprite.transform.localPosition.z);
			inGameIslandNbLabel.transform.localPosition = new Vector3(inGameIslandNbLabel.transform.localPosition.x, inGameIslandNbLabel.transform.localPosition.y + GV._heightShift, inGameIslandNbLabel.transform.localPosition.z);
			UIRect.AnchorPoint bottomAnchor = inGameGemNbLabel.bottomAnchor;
			inGameGemNbLabel.bottomAnchor.absolute = (int)(bottomAnchor.absolute + GV._heightShift + _pauseMetersShift);
			pauseWorldLabel.transform.localPosition = new Vector3(pauseWorldLabel.transform.localPosition.x, pauseWorldLabel.transform.localPosition.y + GV._heightShift, pauseWorldLabel.transform.localPosition.z);
			pauseLineSprite.transform.localPosition = new Vector3(pauseLineSprite.transform.localPosition.x, pauseLineSprite.transform.localPosition.y + GV._heightShift, pauseLineSprite.transform.localPosition.z);
			pauseMetersLabel.transform.localPosition = new Vector3(pauseMetersLabel.transform.localPosition.x, pauseMetersLabel.transform.localPosition.y + GV._heightShift, pauseMetersLabel.transform.localPosition.z);
			pauseCoinsNbLabel.transform.localPosition = new Vector3(pauseCoinsNbLabel.transform.localPosition.x, pauseCoinsNbLabel.transform.localPosition.y + GV._heightShift, pauseCoinsNbLabel.transform.localPosition.z);
			if (GV._halloweenEvent)
			{
				halloweenPackButton.transform.localPosition = new Vector3(halloweenPackButton.transform.localPosition.x, halloweenPackButton.transform.localPosition.y + GV._heightShift, halloweenPackButton.transform.localPosition.z);
			}
			if (GV._christmasEvent)
			{
				christmasPackButton.transform.localPosition = new Vector3(christmasPackButton.transform.localPosition.x, christmasPackButton.transform.localPosition.y + GV._heightShift, christmasPackButton.transform.localPosition.z);
			}
			youtubeButton.transform.localPosition = new Vector3(youtubeButton.transform.localPosition.x, youtubeButton.transform.localPosition.y + GV._heightShift, youtubeButton.transform.localPosition.z);
			UIRect.AnchorPoint topAnchor4 = leaderBoardEndButton.GetComponent<UISprite>().topAnchor;
			leaderBoardEndButton.GetComponent<UISprite>().topAnchor.absolute = (int)(topAnchor4.absolute + GV._heightShift);
			// These three widgets move up by half the shift, matching their half-shift move down
			// in ShiftUI.
			endRunOneMorelifeLineSprite.transform.localPosition = new Vector3(endRunOneMorelifeLineSprite.transform.localPosition.x, endRunOneMorelifeLineSprite.transform.localPosition.y + GV._heightShift / 2f, endRunOneMorelifeLineSprite.transform.localPosition.z);
			endRunOneMorelifeMetersLabel.transform.localPosition = new Vector3(endRunOneMorelifeMetersLabel.transform.localPosition.x, endRunOneMorelifeMetersLabel.transform.localPosition.y + GV._heightShift / 2f, endRunOneMorelifeMetersLabel.transform.localPosition.z);
			endRunOneMorelifeCoinsNbLabel.transform.localPosition = new Vector3(endRunOneMorelifeCoinsNbLabel.transform.localPosition.x, endRunOneMorelifeCoinsNbLabel.transform.localPosition.y + GV._heightShift / 2f, endRunOneMorelifeCoinsNbLabel.transform.localPosition.z);
		}
	}
}
