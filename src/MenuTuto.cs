/*
 * Shows and hides the tutorial panel by tweening its alpha over 0.25 s regardless of time scale;
 * DisplayTuto only sets the text.
 */
using DG.Tweening;
using UnityEngine;

internal class MenuTuto : MonoBehaviour
{
	public static void Init()
	{
		MenuTuto.Open();
	}

	public static void DisplayTuto(string message)
	{
		UIData.tutoPanelLabel.text = message;
	}

	public static void Open()
	{
		DOTween.To(() => UIData.tutoPanel.alpha, delegate(float x)
		{
			UIData.tutoPanel.alpha = x;
		}, 1f, 0.25f).SetEase(Ease.InExpo).SetUpdate(true);
	}

	public static void Close()
	{
		DOTween.To(() => UIData.tutoPanel.alpha, delegate(float x)
		{
			UIData.tutoPanel.alpha = x;
		}, 0f, 0.25f).SetEase(Ease.OutSine).SetUpdate(true);
	}
}
