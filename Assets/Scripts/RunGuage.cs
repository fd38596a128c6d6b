/*
 * Drains the run gauge while the character is running in the Run animator state, and refills it
 * otherwise; running is switched off when the gauge empties. Each Update starts a fresh _update
 * coroutine, which does one frame's step and then ends. Drain and refill times are fixed base
 * values adjusted by training-level bonuses.
 */
using UnityEngine;
using System.Collections;

public class RunGuage : MonoBehaviour {
	
	public UISprite sprite_Gauge;
	public UIManager _uiManager;
	float fRunGaugeDeclineTime = 10f;
	float fRunGaugeInCreaseTime = 17;
	private float[] fIncreaseTrainingRunTime = new float[]{0f, 2f, 4f, 6f, 8f, 10f};
	private float[] fRecoveryTrainingRunTime = new float[]{0f, 2f, 4f, 6f};
	
	void Update () {
		update();
	}
	
	void update()
	{
		StartCoroutine(_update());
	}
	
	public void SetStamina(int _stamina)
	{
		if(MyCharacter.m_bCharacterDeadState)
			return;
		
		// _stamina is a percent of the full gauge, so 30 adds 0.3 to fillAmount; a dead character
		// gets nothing.
		sprite_Gauge.fillAmount += _stamina * 0.01f;
	}
	
	IEnumerator _update()
	{
		if(MyCharacter.m_bCharacterRunState)
		{
			if(MyCharacter.m_bCharacterMovingState)
			{
				if(MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
				{
					// A full gauge drains over 10 s plus the bonus for m_iTrainingLevel[102],
					// which must be 0 to 5; level 2 gives 10 + 4 = 14 s.
					sprite_Gauge.fillAmount -= Time.deltaTime / ( fRunGaugeDeclineTime + fIncreaseTrainingRunTime[ UITrainingManager.m_iTrainingLevel[102] ] );
					
					if (sprite_Gauge.fillAmount <= 0)
					{
						sprite_Gauge.fillAmount = 0;
						MyCharacter.m_bCharacterRunState = false;
						_uiManager.g_RunEnable.SetActive(false);
					}
				}
				else
				{
					// Refill takes 17 s, or 25.5 s when fatigue is 20 or less, minus the bonus for
					// m_iTrainingLevel[112], which must be 0 to 3. For example, with fatigue above
					// 20 at level 3, a full refill takes 17 - 6 = 11 s.
					float _inCreaseTime ;
					if(PlayerStatus.Instance.m_fStatus_Fatigue <= 20f)
					{
						_inCreaseTime = fRunGaugeInCreaseTime * 1.5f;
					}
					else
					{
						_inCreaseTime = fRunGaugeInCreaseTime;
					}
					sprite_Gauge.fillAmount += Time.deltaTime / ( _inCreaseTime - fRecoveryTrainingRunTime[UITrainingManager.m_iTrainingLevel[112]] );
				}
			}
			else
			{
				float _inCreaseTime ;
				if(PlayerStatus.Instance.m_fStatus_Fatigue <= 20f)
				{
					_inCreaseTime = fRunGaugeInCreaseTime * 1.5f;
				}
				else
				{
					_inCreaseTime = fRunGaugeInCreaseTime;
				}
					sprite_Gauge.fillAmount +=  Time.deltaTime / ( _inCreaseTime - fRecoveryTrainingRunTime[UITrainingManager.m_iTrainingLevel[112]] );
			}
		}
		else
		{
			if(sprite_Gauge.fillAmount < 1)
			{
				if(MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
				{
					MyCharacter._myCharacter._playerAnim.SetBool("IsRun", false);
					MyCharacter._myCharacter._playerAnim.SetBool("IsWalk", false);
				}
			
				float _inCreaseTime ;
				if(PlayerStatus.Instance.m_fStatus_Fatigue <= 20f)
				{
					_inCreaseTime = fRunGaugeInCreaseTime * 1.5f;
				}
				else
				{
					_inCreaseTime = fRunGaugeInCreaseTime;
				}
			
				sprite_Gauge.fillAmount += Time.deltaTime / ( _inCreaseTime - fRecoveryTrainingRunTime[UITrainingManager.m_iTrainingLevel[112]] );
			}
		}
				
		yield return null;
	}
	
}
