/*
 * Springs on an ANIMAL collision: it damages the animal, sets the shared trap duration from Index,
 * puts the animal's AI into its trap state, restarts both rotation tweens, and records this trap
 * on the AI. bTriggered is never cleared, so each trap fires once.
 */
using UnityEngine;

public class TrapInfo : MonoBehaviour
{
	public int					Index;
	/// <summary>
	/// Hold time per Index, where Index must be 0 to 4: Index 0 gives 0 s and Index 3 gives 5.5 s.
	/// </summary>
	private float[]				TrapDuration = new float[]{0, 3.6f, 4.6f, 5.5f, 6.5f};
	public TweenRotation[] 		_tweenRotation = new TweenRotation[2];
	private AnimalInfo			_AnimalInfo;
	private bool				bTriggered;

	private void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.collider.CompareTag("ANIMAL") && !bTriggered)
		{
			bTriggered = true;
			_AnimalInfo = collisionInfo.collider.GetComponent<AnimalInfo>();
			MyCharacter._myCharacter.SetAnimalDamage(_AnimalInfo, 5080 + Index);
			AnimalAI.m_fAnimalTrapDuration = TrapDuration[Index];
			_AnimalInfo._animalAI.Animal_Trap();
			
			_tweenRotation[0].enabled = true;
			_tweenRotation[0].ResetToBeginning();
			_tweenRotation[1].enabled = true;
			_tweenRotation[1].ResetToBeginning();
			_AnimalInfo._animalAI.g_CatchTrap = this.gameObject;
		}
	}
}
