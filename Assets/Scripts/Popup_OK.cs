/*
 * Acts on OK by PopupManager.m_iMessageIndex: index 1 hides g_Window and quits, other indices do
 * nothing.
 */
using UnityEngine;

public class Popup_OK : MonoBehaviour {

	public GameObject g_Window;


	private void OnClick()
	{
		SetPopupEvent();
	}
	private void SetPopupEvent()
	{
		switch(PopupManager.m_iMessageIndex)
		{
			//EXIT
			case 1:
			{
				HidePopup();
				Application.Quit();
				break;
			}
		}	
	}

	void HidePopup(){

		g_Window.SetActive(false);
	}	
}
