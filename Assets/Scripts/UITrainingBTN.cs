/*
 * Routes a click on a training-screen button to the training manager, choosing the action by this
 * button's kind and playing a click sound first. Slot buttons pass their own slot index, while the
 * start button passes the manager's static current selection.
 */
using UnityEngine;

public class UITrainingBTN : MonoBehaviour 
{
	public enum ButtonKind
	{
		/// <summary>
		/// NONE matches no case, so such a button does nothing when clicked.
		/// </summary>
		NONE=0,
		TRAINING_ICON,
		TRAINING_START,
		SLOT_COMPLETE,
		SLOT_CANCEL,
		SLOT_BUY_POPUP
	}

	public ButtonKind _buttonKind;
	public UITrainingManager _trainingManager;

	public int iTrainingIndex;//훈련 아이템 인덱스
	public int iSlotIndex;//현재 훈련 슬롯 인덱스

	void OnClick () {
		SetClick ();
	}

	void SetClick()
	{
		switch(_buttonKind)
		{
		case ButtonKind.TRAINING_ICON:
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
			_trainingManager.ShowIcon(iTrainingIndex);
			break;
		case ButtonKind.TRAINING_START:
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
			// This uses the shared static selection, so this button's iTrainingIndex is ignored
			// here.
			_trainingManager.SetTraining(UITrainingManager.m_iCurrentSelectTrainingIndex);
			break;
		case ButtonKind.SLOT_COMPLETE:
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
			_trainingManager.SetCompleteTraining(iSlotIndex);
			break;
		case ButtonKind.SLOT_CANCEL:
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
			_trainingManager.SetCancelTraining(iSlotIndex);
			break;
		case ButtonKind.SLOT_BUY_POPUP:
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
			// Only slots 2 and 3 open a purchase popup, priced 500 and 600. Any other index just
			// plays the sound.
			if(iSlotIndex == 2)
			{
				SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB,SystemPopupConfirm.PopupConfirm.TRAINING_SLOT_BUY_02,"훈련 슬롯을 구매하시겠습니까?",500);
			}
			else if(iSlotIndex == 3)
			{
				SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB,SystemPopupConfirm.PopupConfirm.TRAINING_SLOT_BUY_03,"훈련 슬롯을 구매하시겠습니까?",600);
			}
			break;
		}
	}
}
