/*
 * A trigger that, on touching an animal while the character has no target, turns the character
 * toward it and records it as the target. It then passes the weapon type and a 0.35 delay to
 * delaySetAnimalDamage and deactivates itself.
 */
using UnityEngine;

public class TargetCollider :MonoBehaviour
{


		public MyCharacter _myCharacter;	
	
		void OnTriggerEnter(Collider col)
		{
			 if (col.CompareTag("ANIMAL") && _myCharacter._currectTargetAnimalInfo == null)
			{
				AnimalInfo _animalInfo = col.GetComponent<AnimalInfo>();
				// LookAt can tilt the body, so the next line keeps only the yaw to leave the
				// character upright.
				_myCharacter._baseCharacterTransform.LookAt(_animalInfo.transform);

				//// 방향에 맞는 데미지 보이게 하기
				_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0f, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0f);
 				
 				_myCharacter._currectTargetAnimalInfo = _animalInfo;
 
 				_myCharacter.delaySetAnimalDamage(WeaponManager._WeaponType, 0.35f);
				
 				// Disabling this object stops further hits until something re-enables it.
 				gameObject.SetActive(false);
 			} 
		}
}
