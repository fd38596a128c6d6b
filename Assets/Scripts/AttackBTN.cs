/*
 * Reads touches every frame and turns taps on the on-screen attack buttons into melee attacks. A
 * raycast from each touch looks for a collider tagged AttackBTN, SpearBTN, PunchBTN or
 * ObjectAttackBTN. The matching SetAttack method plays an animation and sound if the attack-speed
 * cooldown has passed, then starts delaySetDamage. That coroutine spawns a hit effect, schedules a
 * forward push and a brief target collider, and damages whichever tree, animal or rock MyCharacter
 * targets. Punch and sword step through a three-hit combo that resets after 1.2 s without an
 * attack.
 */
using System;
using System.Collections;
using UnityEngine;

public class AttackBTN : MonoBehaviour
{
	public MyCharacter _myCharacter;

	public Camera _camera;

	private float fLastTime;

	private float fAttackAniTime;

	private int attackAniCount;

	private float fCurrentTime = 5f;

	private void Update()
	{
		this.updateAttack();
	}

	private void updateAttack()
	{
		// While the character sleeps or the aim is dragged, no attack happens. The combo timer and
		// cooldown clock also stop, because they only advance inside _updateAttack.
		if (MyCharacter.m_bCharacterSleepState || GameManager.m_bAimDrag)
		{
			return;
		}
		base.StartCoroutine(this._updateAttack());
	}

	private IEnumerator _updateAttack()
	{
		// The combo timer is aged before this frame's touches, so a tap arriving just after the
		// 1.2 s limit already starts over at step 0.
		this.ResetAttackAniCount();
		// fCurrentTime starts at 5, so the first tap passes the cooldown against fLastTime 0
		// whenever the attack speed is 5 s or less.
		this.fCurrentTime += Time.deltaTime;
		if (Input.touchCount > 0)
		{
			// Every touch is tested, but after one accepted attack fLastTime equals fCurrentTime,
			// so a second touch in the same frame fails the cooldown unless the attack speed is 0
			// or less.
			for (int Touch_Count = 0; Touch_Count < Input.touchCount; Touch_Count++)
			{
				Ray ray = this._camera.ScreenPointToRay(Input.GetTouch(Touch_Count).position);
				RaycastHit hit;
				// The hit must be within 150 units, and nothing happens while layer 0 is playing
				// the kneeling gather or the hit-reaction state.
				if (Physics.Raycast(ray, out hit, 150f) && !this._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Gather-Kneeling") && !this._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Unarmed-GetHit-F2"))
				{
					if (hit.collider.CompareTag("AttackBTN"))
					{
						this.SetAttack_Sword();
					}
					else if (hit.collider.CompareTag("SpearBTN"))
					{
						this.SetAttack_Spear();
					}
					else if (hit.collider.CompareTag("PunchBTN"))
					{
						// Punching is refused with a toast until TutorialManager.m_iTutorialIndex
						// reaches 1. The yield break also ends the loop, so later touches in that
						// frame are skipped.
						if (TutorialManager.m_iTutorialIndex < 1)
						{
							GlobalToast.Instance.ShowGlobalToast("스마트폰을 주워주세요", "red");
							yield break;
						}
						this.SetAttack_Punch();
					}
					else if (hit.collider.CompareTag("ObjectAttackBTN"))
					{
						this.SetAttack_Object();
					}
				}
			}
		}
		yield return null;
	}

	private bool SetDamage()
	{
		// Targets are tried in the order tree, animal, rock, and only the first non-null one is
		// used even if several are set. A rock needs a pickaxe equipped; otherwise a toast is
		// shown and false is returned.
		if (this._myCharacter._currectTargetTreeInfo != null)
		{
			if (GameManager._gameManager._collectManager.SetTreeCollect())
			{
				return true;
			}
		}
		else if (this._myCharacter._currectTargetAnimalInfo != null)
		{
			if (this._myCharacter.SetAnimalDamage(WeaponManager._WeaponType))
			{
				return true;
			}
		}
		else if (this._myCharacter._currectTargetRockInfo != null)
		{
			if (string.IsNullOrEmpty(PlayerEquipManager.m_Collect_PickAxeEquipData))
			{
				GlobalToast.Instance.ShowGlobalToast("곡괭이가 필요합니다", "red");
			}
			else if (GameManager._gameManager._collectManager.SetRockCollect())
			{
				return true;
			}
		}
		return false;
	}

	private IEnumerator delaySetDamage(float delay)
	{
		// A tree target gets a zero wait and then the punch effect, while an animal target gets
		// the effect first and then waits delay seconds before damage. With neither target there
		// is no wait at all.
		if (this._myCharacter._currectTargetTreeInfo != null)
		{
			yield return new WaitForSeconds(0f);
			this._myCharacter._effectManager._poolEffect_Punch.ObjectMake(new Vector3(-0.26f, 1f, 1.3f), true);
		}
		else if (this._myCharacter._currectTargetAnimalInfo != null)
		{
			this._myCharacter._effectManager._poolEffect_Punch.ObjectMake(new Vector3(-0.26f, 1f, 1.3f), true);
			yield return new WaitForSeconds(delay);
		}
		// The forward push comes 0.25 s later. The target collider is shown only when no animal is
		// targeted, and it is hidden after 0.2 s.
		base.Invoke("AttackFowardVelocity", 0.25f);
		if (this._myCharacter._currectTargetAnimalInfo == null)
		{
			this._myCharacter.g_TargetCollider.SetActive(true);
		}
		base.Invoke("TargetColliderHide", 0.2f);
		this.SetDamage();
	}

	private void AttackFowardVelocity()
	{
		// The force is applied along the character's facing with the default ForceMode.Force,
		// which acts for a single physics step.
		this._myCharacter._rigidbody.AddForce(this._myCharacter._baseCharacterTransform.forward * 1600f);
	}

	private void TargetColliderHide()
	{
		this._myCharacter.g_TargetCollider.SetActive(false);
	}

	private void SetAttack_Punch()
	{
		// The cooldown compares elapsed clock time with PlayerInfo.GetAttackSpeed(). With a speed
		// of 0.8, a tap 0.5 s after the last accepted attack is dropped, while one at 0.8 s goes
		// through.
		if (this.fCurrentTime - this.fLastTime >= PlayerInfo.GetAttackSpeed())
		{
			// The combo steps are 0 → L1, 1 → R3, and 2 → L2 or a kick, then back to 0. Each step
			// resets fAttackAniTime, so the next tap has to come within 1.2 s to continue the
			// combo.
			if (this.attackAniCount == 0)
			{
				this.attackAniCount++;
				this.fAttackAniTime = 0f;
				base.StartCoroutine(this.delaySetDamage(0.25f));
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._FistAttack01, 0.15f);
				this._myCharacter._playerAnim.Play("Unarmed-Attack-L1");
			}
			else if (this.attackAniCount == 1)
			{
				this.attackAniCount++;
				this.fAttackAniTime = 0f;
				base.StartCoroutine(this.delaySetDamage(0.25f));
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._FistAttack02, 0.15f);
				this._myCharacter._playerAnim.Play("Unarmed-Attack-R3");
			}
			else if (this.attackAniCount == 2)
			{
				this.attackAniCount = 0;
				this.fAttackAniTime = 0f;
				// Random.Range with int bounds excludes the maximum, so the roll is 0 or 1 with equal
				// chance; the kick applies its damage later, at 0.29 s.
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					base.StartCoroutine(this.delaySetDamage(0.25f));
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._FistAttack03, 0.15f);
					this._myCharacter._playerAnim.Play("Unarmed-Attack-L2");
				}
				else
				{
					base.StartCoroutine(this.delaySetDamage(0.29f));
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._FistAttack03, 0.2f);
					this._myCharacter._playerAnim.Play("Unarmed-Attack-Kick-R1");
				}
			}
			// fLastTime moves only when an attack was accepted, so rejected taps do not restart
			// the cooldown.
			this.fLastTime = this.fCurrentTime;
		}
	}

	private void SetAttack_Spear()
	{
		// Spear and object attacks have no combo and leave attackAniCount untouched, so a punch or
		// sword combo in progress continues after them.
		if (this.fCurrentTime - this.fLastTime >= PlayerInfo.GetAttackSpeed())
		{
			this._myCharacter._playerAnim.Play("2Hand-Spear-Attack1");
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._BigSword01_02, 0.15f);
			base.StartCoroutine(this.delaySetDamage(0.25f));
			this.fLastTime = this.fCurrentTime;
		}
	}

	private void SetAttack_Object()
	{
		if (this.fCurrentTime - this.fLastTime >= PlayerInfo.GetAttackSpeed())
		{
			this._myCharacter._playerAnim.Play("1HAttack");
			base.StartCoroutine(this.delaySetDamage(0.34f));
			this.fLastTime = this.fCurrentTime;
		}
	}

	private void SetAttack_Sword()
	{
		// The sword uses the same three-step combo as the punch. Weapons 1022 to 1024 play the
		// big-sword sounds, and every other weapon plays the knife sounds at different volumes.
		float attackSpeed = PlayerInfo.GetAttackSpeed();
		if (this.fCurrentTime - this.fLastTime >= attackSpeed)
		{
			if (this.attackAniCount == 0)
			{
				this.attackAniCount++;
				this.fAttackAniTime = 0f;
				this._myCharacter._playerAnim.Play("Sword-Attack-R1");
				if (PlayerInfo.m_iTempWeaponIndexChk == 1022 || PlayerInfo.m_iTempWeaponIndexChk == 1023 || PlayerInfo.m_iTempWeaponIndexChk == 1024)
				{
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._BigSword01_01, 0.1f);
				}
				else
				{
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Knife01_01, 0.1f);
				}
				base.StartCoroutine(this.delaySetDamage(0.25f));
			}
			else if (this.attackAniCount == 1)
			{
				this.attackAniCount++;
				this.fAttackAniTime = 0f;
				this._myCharacter._playerAnim.Play("Sword-Attack-R2");
				if (PlayerInfo.m_iTempWeaponIndexChk == 1022 || PlayerInfo.m_iTempWeaponIndexChk == 1023 || PlayerInfo.m_iTempWeaponIndexChk == 1024)
				{
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._BigSword01_02, 0.1f);
				}
				else
				{
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Knife01_02, 0.2f);
				}
				base.StartCoroutine(this.delaySetDamage(0.25f));
			}
			else if (this.attackAniCount == 2)
			{
				this.attackAniCount = 0;
				this.fAttackAniTime = 0f;
				this._myCharacter._playerAnim.Play("Sword-Attack-R3");
				if (PlayerInfo.m_iTempWeaponIndexChk == 1022 || PlayerInfo.m_iTempWeaponIndexChk == 1023 || PlayerInfo.m_iTempWeaponIndexChk == 1024)
				{
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._BigSword01_03, 0.1f);
				}
				else
				{
					Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Knife01_03, 0.2f);
				}
				base.StartCoroutine(this.delaySetDamage(0.25f));
			}
			this.fLastTime = this.fCurrentTime;
		}
	}

	private void ResetAttackAniCount()
	{
		// Counts up on every frame that _updateAttack runs and returns the combo to step 0 once
		// more than 1.2 s pass without an attack. For example, taps at 0 s and 1.0 s continue the
		// combo, but a third tap 1.3 s after the second starts over.
		this.fAttackAniTime += Time.deltaTime;
		if (this.fAttackAniTime > 1.2f)
		{
			this.fAttackAniTime = 0f;
			this.attackAniCount = 0;
		}
	}
}
