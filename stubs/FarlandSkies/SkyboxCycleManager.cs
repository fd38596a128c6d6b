// Stand-in for Farland Skies' Borodar.FarlandSkies.LowPoly.SkyboxCycleManager as the game uses it: the game clock.
// Unless Paused, the time of day DailyManager.m_fSurvivalDateValue runs 0..100 once per DailyManager.CycleDuration
// seconds; passing 100 wraps it to 0 and starts a new day (DailyManager.m_iSurvivalDays + 1).
// AllCycleProgress is the progress over all cycles (days * 100 + time of day): the game saves it as SURVIVAL_TIME and
// reloads it % 100, and UISleepManager measures a sleep as its increase, which must go on across midnight.
// The sky itself is not drawn.
using Borodar.FarlandSkies.Core.Helpers;
using UnityEngine;

namespace Borodar.FarlandSkies.LowPoly
{
	public class SkyboxCycleManager : Singleton<SkyboxCycleManager>
	{
		public bool Paused { get; set; }

		public float AllCycleProgress
		{
			get { return DailyManager.m_iSurvivalDays * 100f + DailyManager.m_fSurvivalDateValue; }
		}

		void Update()
		{
			if (Paused || Instance != this) return;
			float value = DailyManager.m_fSurvivalDateValue + Time.deltaTime * 100f / DailyManager.CycleDuration;
			if (value >= 100f)
			{
				value -= 100f;
				DailyManager.m_iSurvivalDays++;
			}
			DailyManager.m_fSurvivalDateValue = value;
		}
	}
}
