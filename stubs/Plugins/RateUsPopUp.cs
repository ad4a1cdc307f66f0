// Stand-in for the Android "rate us" popup plugin (AndroidRateUsPopUp, PopupView, MessageState). No popup is shown:
// the completion event keeps its subscribers and is never raised; OnRatePopUp does nothing.
using System;

public enum MessageState
{
	RATED, REMIND, DECLINED
}

public static class AndroidRateUsPopUp
{
	public static event Action<MessageState> onRateUSPopupComplete;
}

public class PopupView
{
	public void OnRatePopUp()
	{
	}
}
