/*
 * Runs the pickup action when this button is clicked. Only the PICKUP collect type does anything:
 * it turns the character toward MyCharacter's current pick target and plays the pickup animation
 * and sound. For item index 1 it then reveals the phone button and advances the tutorial; for any
 * other item it takes the item through ItemManager.
 */
using UnityEngine;

public class CollectBTN : MonoBehaviour {
	public enum CollectType{
		NONE,
		AXE,
		PICKAXE,
		PICKUP
	}
	public CollectType _collectType;
		
	public MyCharacter _myCharacter;
	public UIManager _uiManager;

	void OnClick()
	{
		SetClick();
	}

	/// <summary>
	/// Only PICKUP reaches SetPickUp; NONE, AXE and PICKAXE go straight to break and have no
	/// effect.
	/// </summary>
	public void SetClick()
	{
		switch(_collectType)
		{
		case CollectType.NONE:
			break;
		case CollectType.AXE:
			{
			}
			break;
		case CollectType.PICKAXE:
			{
			}
			break;
		case CollectType.PICKUP:
			{
				SetPickUp();
			}
			break;
		}
	}
	void SetPickUp()
	{
		// Returning while the base layer is already in Unarmed-Pickup stops a repeated click from
		// restarting the animation and sound mid-pickup.
		if (_myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Unarmed-Pickup"))
		{
			return;
		}
		
		// LookAt can tilt the body toward a higher or lower target, so the next line keeps only
		// the yaw and the character stays upright.
		_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectTargetPickInfo.transform);
		_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0.0f, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0.0f);
		
		_myCharacter._playerAnim.Play("Unarmed-Pickup");

		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._PickObject01);

		// Index 1 never calls ItemManager.GetItem: the object is hidden and the tutorial is set to
		// step 1 with no inventory check.
		if (_myCharacter._currectTargetPickInfo.ItemIndex == 1)
		{
			_myCharacter._currectTargetPickInfo._collider.enabled = false;
			_myCharacter._currectTargetPickInfo.gameObject.SetActive(false);

			int _equipedWeaponID = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
			_uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(_equipedWeaponID));

			//획득 텍스트 생성
			GameManager._gameManager._itemManager.ItemDropText("스마트폰 획득!",0);		//전화기




			TutorialManager.m_iTutorialIndex = 1;
			TutorialManager.TUTORIAL_INDEX = TutorialManager.m_iTutorialIndex;
			
			_uiManager.g_MainButton_Phone.SetActive(true);
			_uiManager.g_MainButton_Phone.transform.localPosition = new Vector3(-560f, -470f, 0f);
			
			_uiManager._grid_MainButton.Reposition();


			// Invoke finds MainNoticeDelay by its name string, so a rename must be matched here;
			// it fires 0.8 seconds later.
			Invoke("MainNoticeDelay" , 0.8f);
			
			_uiManager._uiPhoneManager.SetMailList();
		}
		else if (ItemManager._itemManager.GetItem(_myCharacter._currectTargetPickInfo.ItemIndex, _myCharacter._currectTargetPickInfo.ItemValue))
		{
			// The object is hidden only when GetItem returns true; on false, the animation and
			// sound above have already played but the object stays.
			_myCharacter._currectTargetPickInfo._collider.enabled = false;
			_myCharacter._currectTargetPickInfo.gameObject.SetActive(false);

			
			
			
			_myCharacter._currectTargetPickInfo.ReviveObject();
			
			
			
			int _equipedWeaponID = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
			_uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(_equipedWeaponID));
			
			
			// 줍기 행동에 따른 소비
			float _hungryCost = 0.05f - (UITrainingManager.m_iTrainingLevel[204] * 0.005f);
			// The cost drops by 0.005 per level of training slot 204: level 0 costs 0.05, level 4
			// costs 0.03 and level 10 costs 0.
			PlayerStatus.Instance.PlayerHungryValue -= _hungryCost;
		}		
	}
	
	/// <summary>
	/// Target of the Invoke above; it raises mail notice 1 and turns on the tutorial highlight for
	/// the phone.
	/// </summary>
	void MainNoticeDelay()
	{
				_uiManager._uiPhoneManager.SetMailNotice(1);	//전화기
		
		GameManager._gameManager._tutorialManager.g_SelectEffect_Phone.SetActive(true);
	}
}
