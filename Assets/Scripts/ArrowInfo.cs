/*
 * Flies an arrow with physics and applies its hit to animals. ArrowFire parents Projectile to
 * Target, turns on gravity and sets the launch velocity, a per-frame routine keeps Projectile
 * facing along its velocity, and ArrowReset makes the body a kinematic trigger again. On an
 * ANIMAL-tagged collider, the arrow may miss; otherwise it deals damage through MyCharacter and,
 * depending on the item index, stuns or poisons the animal.
 */
using System.Collections;
using UnityEngine;

public class ArrowInfo : MonoBehaviour
{
	public int ItemIndex;

	public Rigidbody _rigidBody;

	public BoxCollider _collider;

	public Transform Target;

	public Transform Projectile;

	private Transform _transform;

	private float fDefaultArrowPower = 55f;

	private float f_distance_range = 1f;

	public float f_arrow_distance;

	public float f_boss_distace_temp;

	public bool b_distance_flag;

	private bool bFast;

	private Vector3 LookDir;

	private AnimalInfo _AnimalInfo;

	public void ArrowReset()
	{
		// As a kinematic body without gravity it no longer moves under physics; isTrigger keeps
		// contacts reported through OnTriggerEnter.
		this._collider.isTrigger = true;
		this._rigidBody.useGravity = false;
		this._rigidBody.isKinematic = true;
	}

	public void ArrowFire(Vector3 Pos, Vector3 Velocity)
	{
		// Velocity is set last, after isKinematic is cleared, because a kinematic body's velocity
		// is not simulated.
		this.Projectile.SetParent(this.Target);
		this._rigidBody.useGravity = true;
		this._rigidBody.isKinematic = false;
		base.transform.position = Pos;
		this._rigidBody.velocity = Velocity;
	}

	private void Update()
	{
		// A new coroutine starts every frame and its body runs up to the first yield at once, so
		// in effect it is a per-frame update.
		base.StartCoroutine(this.Cou_Update());
	}

	private IEnumerator Cou_Update()
	{
		if (this._rigidBody.velocity != Vector3.zero)
		{
			// Projectile looks at a point one unit ahead along the normalised velocity, so its tip
			// follows the flight arc.
			this.LookDir = this._rigidBody.velocity.normalized;
			this.Projectile.LookAt(base.transform.position + this.LookDir);
			// An arrow that falls below y = -100 is stopped and reset.
			if (base.transform.position.y < -100f)
			{
				this._rigidBody.velocity = Vector3.zero;
				this.ArrowReset();
			}
		}
		yield return null;
	}

	private void OnTriggerEnter(Collider Col)
	{
		if (Col.CompareTag("ANIMAL"))
		{
			// The miss chance drops by 3 per level of training entry 118: level 0 gives 20 and
			// level 4 gives 8, and from level 7 the value is below zero. The miss branch applies
			// only when ItemTable.m_bArrowItem is true.
			int missChance = 20 - UITrainingManager.m_iTrainingLevel[118] * 3;
			if (Utility.bProbability(missChance) && ItemTable.m_bArrowItem(this.ItemIndex))
			{
				UIManager._uiManager.FieldObjectText("빗나감", Col.transform.localPosition);
				return;
			}
			this._AnimalInfo = Col.GetComponent<AnimalInfo>();
			// Damage goes through MyCharacter: its current target is set for the SetAnimalDamage
			// call and then set to null, replacing any target it held before.
			MyCharacter._myCharacter._currectTargetAnimalInfo = this._AnimalInfo;
			MyCharacter._myCharacter.SetAnimalDamage(WeaponManager._WeaponType);
			// Item 5027 sets the shared static stun duration to 3.7 s before stunning; item 5042
			// applies poison with the value 5.
			if (this.ItemIndex == 5027)
			{
				AnimalAI.m_fAnimalStunDuration = 3.7f;
				this._AnimalInfo._animalAI.Animal_Stun();
			}
			else if (this.ItemIndex == 5042)
			{
				this._AnimalInfo._animalAI.SetAnimalPoision(5);
			}
			MyCharacter._myCharacter._currectTargetAnimalInfo = null;
			base.StartCoroutine(this.ArrowEnermyCol());
		}
	}

	private IEnumerator ArrowEnermyCol()
	{
		// Only animals whose iAnimalIndex is above 100 stop the arrow and reset it; for other
		// animals it keeps flying.
		if (this._AnimalInfo._animalAI.iAnimalIndex > 100)
		{
			this._rigidBody.velocity = Vector3.zero;
			this.ArrowReset();
		}
		yield return new WaitForSeconds(0.5f);
	}
}
