using UnityEngine;

// 활 / 돌 조준 스틱 (UIManager.Obj_ArrowJoystick) : 누르고 있으면 조준, 떼면 발사
public class ArrowJoystick : MonoBehaviour {
	public ObjectPool _arrowPool;		// 화살, 돌 풀

	void OnPress(bool isPressed)
	{
		MyCharacter _myCharacter = MyCharacter._myCharacter;
		if (isPressed)
		{
			// 이전 발사가 끝나지 않았으면 조준 불가
			if (GameManager.m_bArrowFireFlag)
				return;
			GameManager.m_bAimDrag = true;
			_myCharacter._playerAnim.SetBool("Aiming", true);
			return;
		}
		if (!GameManager.m_bAimDrag)
			return;
		GameManager.m_bAimDrag = false;
		_myCharacter._playerAnim.SetBool("Aiming", false);

		// 활은 장착한 화살(보조무기), 돌은 장착한 돌
		string _itemData = WeaponManager._WeaponType == WeaponManager.WeaponType.BOW ? PlayerEquipManager.GetSubWeaponEquipData() : PlayerEquipManager.GetWeaponEquipData();
		if (string.IsNullOrEmpty(_itemData))
			return;
		GameManager.m_bArrowFireFlag = true;
		GameManager.m_bArrowFireFInished = true;
		_arrowPool.ObjectMake_Arrow(_myCharacter.Trs_ArrowEndPos.position, false);
		_arrowPool._currentArrowInfo.ItemIndex = InventoryData.GetItemIndexParse(_itemData);
		_arrowPool._currentArrowInfo.ArrowFire(_myCharacter.Trs_ArrowEndPos.position, _myCharacter._baseCharacterTransform.forward * 55f);
		_myCharacter.ArrowShotFinish(0.1f);
	}
}
