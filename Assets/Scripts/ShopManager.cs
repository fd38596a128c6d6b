/*
 * Keeps a stored package counter. While the shop window is shown, it records whether the joystick
 * was on, so that closing can restore that state and hide the gem display.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour {

    public static int SHOP_PACKAGE_01
    {
        get { return EncryptedPlayerPrefs.GetInt("SHOP_PACKAGE_01"); }
        set { EncryptedPlayerPrefs.SetInt("SHOP_PACKAGE_01", value); }
    }

    public UIManager _uiManager;


    void OnEnable(){

        if (GameManager.m_bJoystickState == false)
        {
			_shopWindowHide.WindowType = 0;
        }
        else
        {
			_shopWindowHide.WindowType = 1;
        }

        _uiManager.ShowGem();
    }
	
	public ScreenTouchUIHide _shopWindowHide;

	void OnDisable(){

		// The gem display is shown on every open but hidden on close only when WindowType is 1.
		if (_shopWindowHide.WindowType == 1) {
			_uiManager.HideGem ();
		}

        GameManager._gameManager.HideBlur();
	}
}
