/*
 * On click or direct call clears the joystick flag, plays the paper or base sound, shows g_Popup
 * and hides g_Window when assigned, adds blur for SHOW_UI_TOGETHER_BLUR, then hides UI through
 * UIHideManager.
 */
using UnityEngine;

public class ShopPopup : MonoBehaviour {

	public enum PopupType{NONE = 0,NormalShop,GirlFriendUI,SHOW_UI_TOGETHER_BLUR,BUTTON_PAPER};

	public PopupType _PopupType;

	public GameObject g_Popup;
	public GameObject g_Window;

	void OnClick()
	{
		ShowWindow();
	}

	public void ShowWindow()
	{
		GameManager.m_bJoystickState = false;
		if(_PopupType == PopupType.BUTTON_PAPER)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonPaper01);
		}
		else
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);	
		}
		if(g_Popup != null)
		{
			g_Popup.SetActive(true);
		}
		if(g_Window != null)
		{
			g_Window.SetActive(false);
		}
		if(_PopupType == PopupType.SHOW_UI_TOGETHER_BLUR)
		{
			GameManager._gameManager.ShowBlur();;
		}
		UIHideManager.HIDEMNG.UIHide();
	}
}
