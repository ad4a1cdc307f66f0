/*
 * Quest reward that unlocks a named or randomly chosen character, or pays 500 gems when that
 * character is already unlocked. RedeemReward fills the shared quest-reward labels. If the main
 * panel is fully visible, it fades in the full unlock panel; otherwise it slides the reward sprite
 * in and out with four id-tagged tweens. Killtweens cancels those ids before new tweens start. The
 * tween callbacks play sounds and, for gems, spawn a pooled particle effect that is kept in the
 * shared RWRD.ps slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

[System.Serializable]
public class CharacterReward : Reward
{
	/// <summary>
	/// Unity's integer Random.Range excludes its maximum, so with 10 characters it picks indices 2
	/// through 8; the first two entries and the last one are never chosen.
	/// </summary>
	public CharacterReward(string _char) : base(string.Empty) 
	{
		if(_char != "Random") _c = _char;
		else _c = MCS._charactersData[UnityEngine.Random.Range(2, MCS._charactersData.Count -1)]._characterName;
	}
	
	string _c = string.Empty;
	
	public override void RedeemReward()
	{
		// Every entry whose name matches is handled; an unmatched name changes nothing but still
		// reaches the save check.
		for(int i = 0; i < MCS._charactersData.Count; i ++)
		{
			if(MCS._charactersData[i]._characterName == _c)
			{
				if(MCS._charactersData[i]._unlocked == false)
				{
					UIData.mainMenuQuestRewardLabel.gameObject.SetActive(true);
					UIData.mainMenuQuestRewardCoinsLabel.gameObject.SetActive(false);
					UIData.mainMenuQuestRewardGemsLabel.gameObject.SetActive(false);
					UIData.mainMenuQuestRewardLabel.text = Lang.Get("MS007") + _c + "!";
					UIData.mainMenuQuestRewardShadowLabel.text = Lang.Get("MS007") + _c + "!";
					MCS._charactersData[i]._unlocked = true;
					MainMenu.InstantiateChar(MCS._charactersData[i]._resourcePath);
					Killtweens();
					// Only exactly full opacity takes the full-screen unlock panel path; any other
					// alpha uses the sliding sprite.
					if( UIData.mainPanel.alpha == 1)
					{
						UIData.fTLBlackScreenPanel.gameObject.SetActive(false);
						UIData.characternameCULabel.text = string.Empty+ MCS._charactersData[i]._characterName.ToUpper() + Lang.Get("MS008");
						MainMenu.InstantiateCharBigMenu(MCS._charactersData[i]._resourcePath);
						// SetUpdate(true) runs the 0.25 s fade on unscaled time, so it still plays
						// when the time scale is zero.
						DOTween.To(() => UIData.characterUnlockedPanel.alpha, x => UIData.characterUnlockedPanel.alpha = x, 1, 0.25f).SetEase(Ease.Linear).SetUpdate(true);
						UIData.mainPanel.alpha = 0;
						if(GV._tutoGotLolaB)UIData.characterNextCUButton.gameObject.SetActive(true);
						else UIData.characterNextCUButton.gameObject.SetActive(false);
					}
					else
					{
						// Snaps off-screen, slides to the centre in 0.4 s, slides out after 3.5 s,
						// then snaps back at 4 s so the sprite rests off-screen.
						UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).OnPlay(WooshAparition).SetId("char1");
						UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(0, 0.4f).OnComplete(DoFX2).SetId("char3");
						UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(-GV._shiftXQuestReward, 0.4f).SetDelay(3.5f).OnPlay(WooshDisparition).SetId("char2");
						UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).SetDelay(4f).SetId("char4");
					}
				}
				else
				{
					Killtweens();
					UIData.mainMenuQuestRewardLabel.gameObject.SetActive(false);
					UIData.mainMenuQuestRewardCoinsLabel.gameObject.SetActive(false);
					UIData.mainMenuQuestRewardGemsLabel.gameObject.SetActive(true);
					// A duplicate unlock pays a fixed 500 gems, with a shorter 2.5 s hold and
					// reset at 3 s.
					UIData.mainMenuQuestRewardGemsLabel.text = "500";
					GameManager.addGemsMenu(500);
					UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).OnPlay(WooshAparition).SetId("char1");
					UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(0, 0.4f).OnComplete(DoFX).SetId("char2");
					UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(-GV._shiftXQuestReward, 0.4f).SetDelay(2.5f).OnPlay(WooshDisparition).SetId("char3");
					UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).SetDelay(3f).SetId("char4");
				}
				
			}
		}
		if(GameManager.singleton.doneOnceInLife)
		{
			SaveManager.SaveGame();
		}
	}
	
	private void WooshAparition()
	{
		SoundManager.singleton.playSfx("WooshDisparitionPopup");
	}
	
	private void WooshDisparition()
	{
		SoundManager.singleton.playSfx("WooshApparitionPopup");
	}
	
	private void Killtweens()
	{
		// Kills without completing, so a previous reward's pending callbacks and sounds do not
		// fire; the zero-duration tween then resets the sprite off-screen.
		DOTween.Kill("char1", false);
		DOTween.Kill("char2", false);
		DOTween.Kill("char3", false);
		DOTween.Kill("char4", false);
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0);
	}
	
	private void DoFX()
	{
		SoundManager.singleton.playSfx("GetRewardGems");
		if(RWRD.ps != null)
		{
			RWRD.ps.Stop();
			RWRD.ps.transform.parent.gameObject.SetActive(false);
		}
		// Pool 31 is the gem effect.
		RWRD.ps = ParticlesManager.singleton._pool[31].Find(x => !x.gameObject.activeSelf)._ps;
		// The Find above needs at least one inactive instance in the pool, because it yields null
		// otherwise.
		RWRD.ps.transform.parent.gameObject.SetActive(true);
		RWRD.ps.transform.parent.transform.parent = UIData.mainMenuQuestRewardGemsLabel.transform;
		RWRD.ps.transform.parent.transform.localPosition = new Vector3(0,0,0);
		RWRD.ps.transform.parent.transform.localScale = Vector3.one*0.5f;
		RWRD.ps.Play();
		SaveManager.SaveGame();
	}
	
	private void DoFX2()
	{
		SoundManager.singleton.playSfx("GetRewardCharacter");
	}
}
