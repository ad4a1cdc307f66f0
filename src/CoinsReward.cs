/*
 * Quest reward that grants a coin amount varied by about ten percent. It shows the amount on the
 * coin label and slides the reward sprite in and out with tagged tweens. When the sprite arrives,
 * DoFX plays the coin sound and swaps the shared RWRD.ps effect for a free one from pool 30. It
 * attaches that effect to the coin label and saves.
 */
using UnityEngine;
using DG.Tweening;
using System;

[System.Serializable]
public class CoinsReward : Reward
{
	private int _amount = 0;
	
	public CoinsReward (int amount) : base("coins") {
		_amount = amount;
		// Unity's integer Random.Range excludes its maximum, so 100 becomes 90 to 109; below 10
		// both bounds are 0 and the amount is unchanged.
		_amount = _amount + UnityEngine.Random.Range(-_amount/10, _amount/10);
	}
	public override void RedeemReward()
	{
		UIData.mainMenuQuestRewardLabel.gameObject.SetActive(false);
		UIData.mainMenuQuestRewardCoinsLabel.gameObject.SetActive(true);
		UIData.mainMenuQuestRewardGemsLabel.gameObject.SetActive(false);
		UIData.mainMenuQuestRewardCoinsLabel.text = string.Empty+_amount;
		GameManager.addCoinsMenu(_amount);
		// Clears any previous reward's tweens before queuing new ones: in over 0.4 s, out after
		// 3.5 s, reset at 4 s.
		Killtweens();
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).OnPlay(WooshAparition).SetId("char1");
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(0, 0.4f).OnComplete(DoFX).SetId("char2");
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(-GV._shiftXQuestReward, 0.4f).SetDelay(3.5f).OnPlay(WooshDisparition).SetId("char3");
		UIData.mainMenuQuestRewardSprite.transform.DOLocalMoveX(GV._shiftXQuestReward, 0).SetDelay(4f).SetId("char4");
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
		SoundManager.singleton.playSfx("GetRewardCoins");
		if(RWRD.ps != null)
		{
			RWRD.ps.Stop();
			RWRD.ps.transform.parent.gameObject.SetActive(false);
		}
		// Takes the first inactive instance in the pool; if every instance is active, Find yields
		// null.
		RWRD.ps = ParticlesManager.singleton._pool[30].Find(x => !x.gameObject.activeSelf)._ps;
		RWRD.ps.transform.parent.gameObject.SetActive(true);
		RWRD.ps.transform.parent.transform.parent = UIData.mainMenuQuestRewardCoinsLabel.transform;
		RWRD.ps.transform.parent.transform.localPosition = new Vector3(0,0,0);
		RWRD.ps.transform.parent.transform.localScale = Vector3.one*0.5f;
		RWRD.ps.Play();
		SaveManager.SaveGame();
	}
	
}
