/*
 * Turns a shop button click into a confirmation popup: it plays the base button sound, then asks
 * SystempPopup to show a popup whose confirm action matches the button's kind.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {

	public enum ButtonKind{
		NONE, BUY_GEM_01_POPUP, BUY_GEM_02_POPUP, BUY_GEM_03_POPUP, BUY_GEM_04_POPUP, BUY_GEM_05_POPUP, BUY_TRAINING_PACKAGE01
	}

	public ButtonKind _buttonKind;

	public ShopManager _shopManager;

	void OnClick()
	{
		SetClick();
	}
	
	void SetClick(){
		Sound_EffectManager._effectSoundManager.PlaySound( Sound_EffectManager._effectSoundManager._ButtonBase01 );

		// Gem buttons use the TypeB popup, which shows the amount as an "x N" label. The training
		// package uses TypeA, which ignores the amount, so its 0 is never shown. NONE matches no
		// case and only plays the sound.
		switch(_buttonKind){
                    case ButtonKind.BUY_GEM_01_POPUP:
					// The prompt asks about buying 100 gems, and the same 100 is passed as the
					// displayed currency value.
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GEM01, "100젬을 구매하시겠습니까?", 100);
                        break;
                    case ButtonKind.BUY_GEM_02_POPUP:
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GEM02, "550젬을 구매하시겠습니까?", 550);
                        break;
                    case ButtonKind.BUY_GEM_03_POPUP:
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GEM03, "1,200젬을 구매하시겠습니까?", 1200);
                        break;
                    case ButtonKind.BUY_GEM_04_POPUP:
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GEM04, "3,900젬을 구매하시겠습니까?",3900);
                        break;
                    case ButtonKind.BUY_GEM_05_POPUP:
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GEM05, "7,000젬을 구매하시겠습니까?", 7000);
                        break;
                    case ButtonKind.BUY_TRAINING_PACKAGE01:
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.SHOP_BUY_TRAININGPACKAGE, "훈련속도증가 패키지를\n구매하시겠습니까?", 0);
                        break;
		}
	}
}
