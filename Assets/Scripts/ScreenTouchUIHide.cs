/*
 * Closes a UI window when its button is clicked. The string key picks which window closes and
 * whether the hidden-UI check runs afterward. WindowType 1 first turns the joystick state flag
 * back on.
 */
using UnityEngine;

public class ScreenTouchUIHide : MonoBehaviour {

	public int WindowType = 0;

	public GameObject g_Window;

	public string str_Name;

	void OnClick()
	{
		SetClick();
	}

	void SetClick(){

		// ShopManager sets WindowType to 1 when the joystick was on as the shop opened, so closing
		// the shop restores that flag.
		if( WindowType == 1){
			GameManager.m_bJoystickState = true;
		}

		switch(str_Name){
		case "craft":
			UIManager._uiManager.CloseCraftUI();	    // 제작대 창 닫기
			UIHideManager.HIDEMNG.UIActive();		// 히든 UI 활성화 판단 함수 수행
			break;
		case "cook":
			UIManager._uiManager.CloseCookUI();
			break;
		case "phone":
			UIManager._uiManager.ClosePhoneUI();
			break;
		case "lock":
			g_Window.SetActive(false);
			UIHideManager.HIDEMNG.UIActive();
			break;
                    
                    // PUP에서 공통
        case "tuto_guide01":
			g_Window.SetActive(false);
			UIHideManager.HIDEMNG.UIActive();
			break;
        case "tuto_guide12":
			g_Window.SetActive(false);
			UIHideManager.HIDEMNG.UIActive();
			break;			
		case "":
            if (g_Window != null)
			    g_Window.SetActive(false);
			break;
		}
	}
}
