/*
 * Runs the sleep screen. _StartSleeping fades in the overlay, records the start point on the sky
 * cycle, speeds the day cycle up and sets the sleep flag. While that flag is set, each frame moves
 * the sleep gauge forward, lowers hunger, raises fatigue, wears down muscle and refreshes the
 * warning states of the gauges. FinishSleeping ends the sleep, either when the gauge fills or from
 * the wake button. It restores the cycle speed and controls and stores the muscle value.
 */
using System.Collections;
using System.Collections.Generic;
using Borodar.FarlandSkies.Core.Helpers;
using Borodar.FarlandSkies.LowPoly;
using UnityEngine;

public class UISleepManager : MonoBehaviour
{
	private void Update()
	{
		this.updateSleep();
	}

	private void updateSleep()
	{
		// A new coroutine starts every frame. Its body runs at once up to the first yield, so the
		// sleep logic runs once per frame.
		base.StartCoroutine(this._updateSleep());
	}

	private IEnumerator _updateSleep()
	{
		if (MyCharacter.m_bCharacterSleepState)
		{
			this.lbl_SleepTime.text = DailyManager.sSurvivalHour + ":" + DailyManager.sSurvivalMin;
			float fHourSecond = Singleton<SkyboxCycleManager>.Instance.AllCycleProgress * 14.4f;
			// Elapsed sleep uses the same scale as the start value. If the start progress is 50,
			// the start is 720, and the gauge fills once progress reaches about 83.34 (720 + 480 =
			// 1200, and 1200 / 14.4 = 83.34).
			float fCurrentHourSecond = fHourSecond - this.fStartHourSecond;
			this.sprite_SleepTimeGauge.fillAmount = fCurrentHourSecond / 480f;
			this.updateHungry();
			this.updateFatigue();
			this.updateTemperature();
			this.updateMuscle();
			if (fCurrentHourSecond >= 480f)
			{
				this.FinishSleeping();
			}
		}
		yield return null;
		yield break;
	}

	private void updateMuscle()
	{
		// About 0.67 per second builds up, so muscle drops by 1 about every 1.5 s. Any part beyond
		// 1 is lost when the value resets.
		this.muscleValue += Time.deltaTime * 0.67f;
		if (this.muscleValue >= 1f)
		{
			this.muscleValue = 0f;
			this._playerStatus.PlayerMuscleValue--;
		}
	}

	private void updateHungry()
	{
		// The rate is per second, and the value depends on the sleeping structure set by
		// _StartSleeping. Any other number uses the default, which is the same as house 3.
		float fHungryDecreaseValue = 1.25f;
		if (this.iSleepHouseNum == 1)
		{
			fHungryDecreaseValue = 2.1f;
		}
		else if (this.iSleepHouseNum == 2)
		{
			fHungryDecreaseValue = 1.66f;
		}
		else if (this.iSleepHouseNum == 3)
		{
			fHungryDecreaseValue = 1.25f;
		}
		this._playerStatus.m_fStatus_Hungry -= Time.deltaTime * fHungryDecreaseValue;
		if (this._playerStatus.m_fStatus_Hungry <= 0f)
		{
			this._playerStatus.m_fStatus_Hungry = 0f;
		}
		float fHungryCurrentValue = this._playerStatus.m_fStatus_Hungry / 100f;
		this._statusGauge_Hungry.sprite_Gauge.fillAmount = fHungryCurrentValue;
		// The flag makes the warning visuals switch only when hunger crosses 20% in either
		// direction, not on every frame.
		if (fHungryCurrentValue < 0.2f)
		{
			if (!this.m_bHungryFlag)
			{
				this.m_bHungryFlag = true;
				this._statusGauge_Hungry.Obj_Warning.SetActive(true);
				this._statusGauge_Hungry.Alpha_Wairning.enabled = true;
				this._statusGauge_Hungry.sprite_Gauge.color = new Color(1f, 0.3137255f, 0.3137255f);
			}
		}
		else if (this.m_bHungryFlag)
		{
			this.m_bHungryFlag = false;
			this._statusGauge_Hungry.Obj_Warning.SetActive(false);
			this._statusGauge_Hungry.Alpha_Wairning.alpha = 1f;
			this._statusGauge_Hungry.Alpha_Wairning.enabled = false;
			this._statusGauge_Hungry.sprite_Gauge.color = Color.white;
		}
	}

	private void updateFatigue()
	{
		// The default equals the house 1 rate. Fatigue goes up during sleep and is capped at 100.
		float fFatigueIncreaseValue = 4.4f;
		if (this.iSleepHouseNum == 1)
		{
			fFatigueIncreaseValue = 4.4f;
		}
		else if (this.iSleepHouseNum == 2)
		{
			fFatigueIncreaseValue = 5.1f;
		}
		else if (this.iSleepHouseNum == 3)
		{
			fFatigueIncreaseValue = 6f;
		}
		this._playerStatus.m_fStatus_Fatigue += Time.deltaTime * fFatigueIncreaseValue;
		if (this._playerStatus.m_fStatus_Fatigue > 100f)
		{
			this._playerStatus.m_fStatus_Fatigue = 100f;
		}
		float fFatigueCurrentValue = this._playerStatus.m_fStatus_Fatigue / 100f;
		this._statusGauge_Fatigue.sprite_Gauge.fillAmount = fFatigueCurrentValue;
		if (fFatigueCurrentValue < 0.2f)
		{
			if (!this.m_bFatigueFlag)
			{
				this.m_bFatigueFlag = true;
				this._statusGauge_Fatigue.Obj_Warning.SetActive(true);
				this._statusGauge_Fatigue.Alpha_Wairning.enabled = true;
				this._statusGauge_Fatigue.sprite_Gauge.color = new Color(1f, 0.3137255f, 0.3137255f);
			}
		}
		else if (this.m_bFatigueFlag)
		{
			this.m_bFatigueFlag = false;
			this._statusGauge_Fatigue.Obj_Warning.SetActive(false);
			this._statusGauge_Fatigue.Alpha_Wairning.alpha = 1f;
			this._statusGauge_Fatigue.Alpha_Wairning.enabled = false;
			this._statusGauge_Fatigue.sprite_Gauge.color = Color.white;
		}
	}

	private void updateTemperature()
	{
		// Temperature is only displayed here. Nothing in sleep changes it.
		float fTemperatureCurrentValue = this._playerStatus.m_fStatus_Temperature / 100f;
		this._statusGauge_Temperature.sprite_Gauge.fillAmount = fTemperatureCurrentValue;
		if (fTemperatureCurrentValue < 0.2f)
		{
			if (!this.m_bTemperatureFlag)
			{
				this.m_bTemperatureFlag = true;
				this._statusGauge_Temperature.Obj_Warning.SetActive(true);
				this._statusGauge_Temperature.Alpha_Wairning.enabled = true;
				this._statusGauge_Temperature.sprite_Gauge.color = new Color(1f, 0.3137255f, 0.3137255f);
			}
		}
		else if (this.m_bTemperatureFlag)
		{
			this.m_bTemperatureFlag = false;
			this._statusGauge_Temperature.Obj_Warning.SetActive(false);
			this._statusGauge_Temperature.Alpha_Wairning.alpha = 1f;
			this._statusGauge_Temperature.Alpha_Wairning.enabled = false;
			this._statusGauge_Temperature.sprite_Gauge.color = Color.white;
		}
	}

	/// <summary>
	/// Must be started as a coroutine. The 0.65 s waits place the fade-in and the start of sleep on
	/// either side of the label setup.
	/// </summary>
	public IEnumerator _StartSleeping()
	{
		GameManager.m_bJoystickState = false;
		yield return new WaitForSeconds(0.65f);
		this._tweenAlpha_Sleep.gameObject.SetActive(true);
		this.g_SleepLoading.SetActive(true);
		this._tweenAlpha_Sleep.from = 0f;
		this._tweenAlpha_Sleep.to = 1f;
		this._tweenAlpha_Sleep.duration = 1.2f;
		this._tweenAlpha_Sleep.enabled = true;
		this._tweenAlpha_Sleep.ResetToBeginning();

		this.lbl_SleepStartTime.text = DailyManager.sSurvivalHour + ":" + DailyManager.sSurvivalMin;
		this.fWakeUpHourSecond = this.GetAfterHour() * 14.4f;
		// If GetAfterHour returns 10, this gives 144, and 144 / 60 truncates to hour 2.
		this.fWakeUpHour = (int)(this.fWakeUpHourSecond / 60f);
		this.lbl_SleepMaxTime.text = this.fWakeUpHour + ":" + DailyManager.sSurvivalMin;
		this.fStartHourSecond = Singleton<SkyboxCycleManager>.Instance.AllCycleProgress * 14.4f;
		this.lbl_SleepTime.text = DailyManager.sSurvivalHour + ":" + DailyManager.sSurvivalMin;
		float fHourSecond = Singleton<SkyboxCycleManager>.Instance.AllCycleProgress * 14.4f;
		float fCurrentHourSecond = fHourSecond - this.fStartHourSecond;
		this.sprite_SleepTimeGauge.fillAmount = fCurrentHourSecond / 480f;
		yield return new WaitForSeconds(0.65f);
		// The flag is set only after the start point has been recorded, so the per-frame gauge
		// never reads a stale start.
		MyCharacter.m_bCharacterSleepState = true;
		// The cycle runs at 35 during sleep, and FinishSleeping sets it back to 720.
		DailyManager.CycleDuration = 35f;
		if (MyCharacter._myCharacter._currectTargetBuildInfo != null)
		{
			// Any other item index, or having no target, leaves iSleepHouseNum as it was before.
			switch (MyCharacter._myCharacter._currectTargetBuildInfo.Itemindex)
			{
			case 7006:
				this.iSleepHouseNum = 1;
				yield break;
			case 7007:
				this.iSleepHouseNum = 2;
				yield break;
			case 7009:
				this.iSleepHouseNum = 3;
				yield break;
			default:
				yield break;
			}
		}
		yield break;
	}

	public void FinishSleeping()
	{
		GameManager.m_bJoystickState = true;
		MyCharacter.m_bCharacterSleepState = false;
		DailyManager.CycleDuration = 720f;
		this._tweenAlpha_Sleep.from = 1f;
		this._tweenAlpha_Sleep.to = 0f;
		this._tweenAlpha_Sleep.duration = 0.8f;
		this._tweenAlpha_Sleep.enabled = true;
		this._tweenAlpha_Sleep.ResetToBeginning();
		// Copies the muscle value worn down during sleep into the shared static field.
		PlayerStatus.PLYAER_MUSCLE = this._playerStatus.PlayerMuscleValue;
		MyCharacter._myCharacter._playerAnim.Play("Laydown-Getup");
	}

	private float GetAfterHour()
	{
		float fAfterDateValue = 0f;
		// The value wraps past 100. For example, 80 + 33.3 = 113.3, which becomes 13.3.
		float fAddedDateValue = DailyManager.m_fSurvivalDateValue + 33.3f;
		if (fAddedDateValue >= 100f)
		{
			fAfterDateValue = fAddedDateValue - 100f;
		}
		else
		{
			fAfterDateValue = fAddedDateValue;
		}
		return fAfterDateValue;
	}

	public TweenAlpha _tweenAlpha_Sleep;

	public UILabel lbl_SleepTime;

	public UILabel lbl_SleepStartTime;

	public UILabel lbl_SleepMaxTime;

	public UISprite sprite_SleepTimeGauge;

	public PlayerStatusGauge _statusGauge_Temperature;

	public PlayerStatusGauge _statusGauge_Hungry;

	public PlayerStatusGauge _statusGauge_Fatigue;

	public PlayerStatus _playerStatus;

	public GameObject g_SleepLoading;

	private bool m_bTemperatureFlag;

	private bool m_bFatigueFlag;

	private bool m_bHungryFlag;

	private int iSleepHouseNum;

	private float muscleValue;

	private float fWakeUpHourSecond;

	private float fWakeUpHour;

	private float fStartHourSecond;
}
