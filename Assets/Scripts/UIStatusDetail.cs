/*
 * Shows each status with its current value out of 100 and a rate of change. Every frame it works
 * out temperature, hunger and fatigue rates from PlayerStatus speeds and the player's state. Each
 * label shows the absolute value to one decimal, and an up or down arrow shows the sign. The
 * muscle value is shown as it is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIStatusDetail : MonoBehaviour
{
	private void Update()
	{
		this.updateStatus();
	}

	private void updateStatus()
	{
		// A coroutine starts every frame, but its body runs straight through before its single
		// yield, so this is per-frame work.
		base.StartCoroutine(this._updateStatus());
	}

	private IEnumerator _updateStatus()
	{
		float tempChangeValue = 0f;
		float tempMaxChangeValue = 0f;
		if (MyCharacter.m_CharacterCampFireCount > 0)
		{
			// Near a campfire the temperature shows a fixed rise of 8, and the decrease terms are
			// skipped.
			tempMaxChangeValue = 8f;
		}
		else
		{
			tempChangeValue = -PlayerStatus.fTemperatureDecreaseSpeed * 10f - this._playerStatus._decreaseSpeed_Night * 3f - this._playerStatus._decreaseSpeed_Rain * 3f - this._playerStatus._decreaseSpeed_Swim * 3f;
			// Warmth is a percentage that cuts the loss. A change of -6 with warmth 50 becomes -6
			// - (-3) = -3.
			tempMaxChangeValue = tempChangeValue - tempChangeValue * (PlayerInfo.GetWarm() * 0.01f);
		}
		if (tempMaxChangeValue >= 10f)
		{
			tempMaxChangeValue = 9.9f;
		}
		// Each point of muscle adds 0.002 to the hunger term.
		float hungerChangeValue = -PlayerStatus.fHungryDecreaseSpeed * 10f - this._playerStatus.m_iStatus_Muscle * 0.002f;
		float fatigueChangeValue = -PlayerStatus.fFatigueDecreaseSpeed * 10f;
		this.lbl_TempCurrentValue.text = (int)this._playerStatus.m_fStatus_Temperature + "/100";
		this.lbl_TempStateValue.text = Mathf.Abs(tempMaxChangeValue).ToString("F1");
		if (tempMaxChangeValue >= 0f)
		{
			// The activeSelf checks call SetActive only when the arrow state actually changes.
			if (!this.g_TempStateUp.activeSelf)
			{
				this.g_TempStateUp.SetActive(true);
			}
			if (this.g_TempStateDown.activeSelf)
			{
				this.g_TempStateDown.SetActive(false);
			}
		}
		else
		{
			if (this.g_TempStateUp.activeSelf)
			{
				this.g_TempStateUp.SetActive(false);
			}
			if (!this.g_TempStateDown.activeSelf)
			{
				this.g_TempStateDown.SetActive(true);
			}
		}
		this.lbl_HungerCurrentValue.text = (int)this._playerStatus.m_fStatus_Hungry + "/100";
		this.lbl_HungerStateValue.text = Mathf.Abs(hungerChangeValue).ToString("F1");
		if (hungerChangeValue >= 0f)
		{
			if (!this.g_HungerStateUp.activeSelf)
			{
				this.g_HungerStateUp.SetActive(true);
			}
			if (this.g_HungerStateDown.activeSelf)
			{
				this.g_HungerStateDown.SetActive(false);
			}
		}
		else
		{
			if (this.g_HungerStateUp.activeSelf)
			{
				this.g_HungerStateUp.SetActive(false);
			}
			if (!this.g_HungerStateDown.activeSelf)
			{
				this.g_HungerStateDown.SetActive(true);
			}
		}
		this.lbl_FatigueCurrentValue.text = (int)this._playerStatus.m_fStatus_Fatigue + "/100";
		this.lbl_FatigueStateValue.text = Mathf.Abs(fatigueChangeValue).ToString("F1");
		if (fatigueChangeValue >= 0f)
		{
			if (!this.g_FatigueStateUp.activeSelf)
			{
				this.g_FatigueStateUp.SetActive(true);
			}
			if (this.g_FatigueStateDown.activeSelf)
			{
				this.g_FatigueStateDown.SetActive(false);
			}
		}
		else
		{
			if (this.g_FatigueStateUp.activeSelf)
			{
				this.g_FatigueStateUp.SetActive(false);
			}
			if (!this.g_FatigueStateDown.activeSelf)
			{
				this.g_FatigueStateDown.SetActive(true);
			}
		}
		this.lbl_MuscleCurrentValue.text = string.Concat(this._playerStatus.PlayerMuscleValue);
		yield return null;
	}

	public PlayerStatus _playerStatus;

	public UILabel lbl_TempCurrentValue;

	public UILabel lbl_TempStateValue;

	public GameObject g_TempStateUp;

	public GameObject g_TempStateDown;

	public UILabel lbl_HungerCurrentValue;

	public UILabel lbl_HungerStateValue;

	public GameObject g_HungerStateUp;

	public GameObject g_HungerStateDown;

	public UILabel lbl_FatigueCurrentValue;

	public UILabel lbl_FatigueStateValue;

	public GameObject g_FatigueStateUp;

	public GameObject g_FatigueStateDown;

	public UILabel lbl_MuscleCurrentValue;
}
