/*
 * Routes NGUI clicks on lobby buttons to the lobby manager according to the kind chosen for each
 * button. Every handled kind plays a sound first. Select disables this button and the character
 * back button, sets the static login index to 1 and starts the manager's delayed game-start
 * coroutine, while cancel resets the selection. The eighteen customisation kinds pass a number
 * from 1 to 6 to the hairstyle, hair colour or skin colour change method.
 */
using UnityEngine;

public class LobbyButton : MonoBehaviour { 

	/// <summary>
	/// NONE matches no case in SetClick, so a button left at NONE does nothing when clicked.
	/// </summary>
	public enum ButtonKind
	{
		NONE = 0, 
		CHACACTER_SELECT,
		CHACACTER_CANCEL,

		/// <summary>
		/// Each of the six hairstyle kinds maps to the number in its suffix, 1 to 6, which is
		/// passed to HairDesignChange.
		/// </summary>
		CHAR_CUSTOM_HAIR_01,
		CHAR_CUSTOM_HAIR_02,
		CHAR_CUSTOM_HAIR_03,
		CHAR_CUSTOM_HAIR_04,
		CHAR_CUSTOM_HAIR_05,
		CHAR_CUSTOM_HAIR_06,

		CHAR_CUSTOM_HAIRCOLOR_01,
		CHAR_CUSTOM_HAIRCOLOR_02,
		CHAR_CUSTOM_HAIRCOLOR_03,
		CHAR_CUSTOM_HAIRCOLOR_04,
		CHAR_CUSTOM_HAIRCOLOR_05,
		CHAR_CUSTOM_HAIRCOLOR_06,

		CHAR_CUSTOM_SKINCOLOR_01,
		CHAR_CUSTOM_SKINCOLOR_02,
		CHAR_CUSTOM_SKINCOLOR_03,
		CHAR_CUSTOM_SKINCOLOR_04,
		CHAR_CUSTOM_SKINCOLOR_05,
		CHAR_CUSTOM_SKINCOLOR_06,
	}
	/** @brief 이 Button의 종류 */
	public ButtonKind _buttonKind;

	/** @brief 로비의 Manager 스크립트 */
	public LobbyManager	_lobbyManager;

	/// <summary>
	/// NGUI sends OnClick to the object whose collider was tapped; the work sits in the public
	/// SetClick so it can also be called directly.
	/// </summary>
	private void OnClick()
	{
		SetClick ();
	}

	/// <summary>
	/// One switch picks the action; kinds not listed fall out with no sound and no effect.
	/// </summary>
	public void SetClick()
	{
		switch ( _buttonKind )
		{
		case ButtonKind.CHACACTER_SELECT:
			// Both buttons are disabled before the game starts, which stops a second select or a
			// back press during the delay.
			Utility.ButtonDisable(this.gameObject); 
			Utility.ButtonDisable(_lobbyManager.g_CharacterBackButton);
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._ButtonBase02);
			// The value 1 lets GameStart.TweenComplete load saved data, which it skips while the
			// index is 0.
			LobbyManager.LOGIN_INDEX = 1;
			// 게임 시작 Delay
			StartCoroutine(_lobbyManager.delayGameStart());

			

			break;

		case ButtonKind.CHACACTER_CANCEL:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._ButtonExit01);
			// Cancel plays a different exit sound from the other buttons and leaves all resetting
			// to the manager.
			_lobbyManager.ResetCharacterSelect ();
			break;


			// 커스텀 - 헤어스타일
		case ButtonKind.CHAR_CUSTOM_HAIR_01:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			// Example: HAIR_03 plays the shared customisation sound and calls HairDesignChange(3).
			_lobbyManager.HairDesignChange (1);
			break;

		case ButtonKind.CHAR_CUSTOM_HAIR_02:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairDesignChange (2);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIR_03:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairDesignChange (3);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIR_04:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairDesignChange (4);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIR_05:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairDesignChange (5);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIR_06:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairDesignChange (6);
			break;
			// 커스텀 - 헤어스타일 SPC


			// 커스텀 - 헤어 건강 상태
		case ButtonKind.CHAR_CUSTOM_HAIRCOLOR_01:
			// The hair colour kinds follow the same pattern, passing 1 to 6 to HairColorChange.
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairColorChange (1);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIRCOLOR_02:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairColorChange (2);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIRCOLOR_03:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairColorChange (3);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIRCOLOR_04:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairColorChange (4);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIRCOLOR_05:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairColorChange (5);
			break;
		case ButtonKind.CHAR_CUSTOM_HAIRCOLOR_06:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.HairColorChange (6);
			break;
			// 헤어 커스텀 - 헤어 건강 상태 SPC


			// 피부 건강 상태 
		case ButtonKind.CHAR_CUSTOM_SKINCOLOR_01:
			// The skin colour kinds do the same with SkinColorChange, and all eighteen
			// customisation cases share _DefaultSound03.
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.SkinColorChange (1);
			break;
		case ButtonKind.CHAR_CUSTOM_SKINCOLOR_02:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.SkinColorChange (2);
			break;
		case ButtonKind.CHAR_CUSTOM_SKINCOLOR_03:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.SkinColorChange (3);
			break;
		case ButtonKind.CHAR_CUSTOM_SKINCOLOR_04:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.SkinColorChange (4);
			break;
		case ButtonKind.CHAR_CUSTOM_SKINCOLOR_05:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.SkinColorChange (5);
			break;
		case ButtonKind.CHAR_CUSTOM_SKINCOLOR_06:
			Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._DefaultSound03);
			_lobbyManager.SkinColorChange (6);
			break;
			// 피부 건강 상태 SPC 

			
		}
	}
} //class
