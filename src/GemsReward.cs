/*
 * Quest reward that grants a gem amount varied by about ten percent. It shows the amount on the
 * gem label and slides the reward sprite on and off screen. When the sprite arrives, DoFX plays
 * the gem sound and moves a free pool-31 particle effect into the shared RWRD.ps slot on the gem
 * label. It then saves.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using System;

[System.Serializable]
public class GemsReward : Reward
{
	private int _amount = 0;
	
	public GemsReward (int amount) : base("gems") {
		_amount = amount;
		// Same spread as coins: 50 becomes 45 to 54, and amounts under 10 stay exact.
		_amount = _amount + UnityEngine.Random.Range(-_amount/10, _amount/10);
	}
	public override void RedeemReward()
	{
		UIData.mainMenuQuestRewardLabel.gameObject.SetActive(false);
		UIData.mainMenuQuestRewardCoinsLabel.gameObject.SetActive(false);
		UIData.mainMenuQuestRewardGemsLabel.gameObject.SetActive(true);
		UIData.mainMenuQuestRewardGemsLabel.text = string.Empty+_amount;
		GameManager.addGemsMenu(_amount);
		Killtweens();
		// Killtweens matches these ids, so a later reward cancels this sequence.
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).OnPlay(WooshAparition).SetId("char1");
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(0, 0.4f).OnComplete(DoFX).SetId("char1");
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(-GV._shiftXQuestReward, 0.4f).SetDelay(3.5f).SetId("char1").OnPlay(WooshDisparition).SetId("char2");
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).SetDelay(4f).SetId("char1");
		
		// Saves at redemption only once doneOnceInLife is set, while DoFX saves in every case.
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
		RWRD.ps = ParticlesManager.singleton._pool[31].Find(x => !x.gameObject.activeSelf)._ps;
		RWRD.ps.transform.parent.gameObject.SetActive(true);
		RWRD.ps.transform.parent.transform.parent = UIData.mainMenuQuestRewardGemsLabel.transform;
		RWRD.ps.transform.parent.transform.localPosition = new Vector3(0,0,0);
		RWRD.ps.transform.parent.transform.localScale = Vector3.one*0.5f;
		RWRD.ps.Play();
		SaveManager.SaveGame();
	}
}
