/*
 * Turns a title-screen tap into the lobby transition: a click sound, the cover fade and a
 * 2.86-second camera turn. After that, saved data loads if a login index has been set.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Examples; 

public class GameStart : MonoBehaviour {

	/** @brief 로비의 Manager 스크립트 */
	public LobbyManager	_lobbyManager;
	/** @brief First 화면 가리개를 숨기는 Script Tween */
	public TweenAlpha	_tweenAlpha_TitleView;
	/** @brief Clicking을 위한 Click Script Collider */
	public BoxCollider	_startCollider;
	
	private void OnClick()
	{
		SetClick ();
	}

	private void SetClick()
	{
		// 소리 출력
		Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._ButtonBase02);
		// 콜라이더 비활성화
		_startCollider.enabled = false;
		// 첫화면 가리개 TweenAlpha 활성화
		_tweenAlpha_TitleView.enabled = true;
		_tweenAlpha_TitleView.ResetToBeginning ();
		// 카메라의 Rotation을 변경
		HOTween.To(_lobbyManager.t_MainCamera ,2.86f , new TweenParms().Prop("localRotation", new Vector3(31.4f , 0f , 0f)).Ease(EaseType.EaseInOutQuad).OnComplete(TweenComplete));

	}

	private void TweenComplete()
	{
		// Index 0 skips the load; the select button sets it to 1.
		if ( LobbyManager.LOGIN_INDEX != 0 )
		{
			_lobbyManager.LoadSaveData ();
		}


	}


}
