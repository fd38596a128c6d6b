/*
 * Shows one of two prepared popups and arms its confirm button. Index 0 of each array belongs to
 * TypeA and index 1 to TypeB, so all four arrays need at least two entries.
 */
using UnityEngine;
using Holoville.HOTween;

public class SystempPopup : MonoBehaviour {

	public static SystempPopup _systemPopup;

	 public enum PopupType{
		TypeA, TypeB, 
	}

	public PopupType _popupType;
	public GameObject[] g_SystemPopup;
	public UILabel[] lbl_Text;
	public UILabel[] lbl_CurrencyValue;

	public SystemPopupConfirm[] _systemPopupConfirm;


	/// <summary>
	/// Other scripts reach the popup through this static reference, so it is set when the object
	/// wakes.
	/// </summary>
	void Awake () {
		_systemPopup = GetComponent<SystempPopup>();
	}

	public void ShowPopup( PopupType _type, SystemPopupConfirm.PopupConfirm _confirm, string _text, int _currencyValue){

		switch( _type )
		{
		case PopupType.TypeA:
			g_SystemPopup[0].SetActive(true);

			lbl_Text[0].text = _text;
			// CONFIRM 입력 창
			_systemPopupConfirm[0]._popupConfirm = _confirm;
			break;

		case PopupType.TypeB:
			g_SystemPopup[1].SetActive(true);

			lbl_Text[1].text = _text;
			// CONFIRM 입력 창
			lbl_CurrencyValue[1].text = "x " + _currencyValue;
			_systemPopupConfirm[1]._popupConfirm = _confirm;
			break;
		}		
	}
}
