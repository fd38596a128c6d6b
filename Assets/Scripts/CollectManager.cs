/*
 * Handles the player chopping trees and mining rocks by touch. Each frame, unless the character is
 * asleep, a coroutine raycasts every touch and uses the hit collider's tag to call SetTreeCollect
 * or SetRockCollect. Those methods act on MyCharacter's current tree or rock target, not on the
 * object that was hit. Each strike faces the target, sets the swing speed from training levels,
 * takes hp from the target and charges hunger, while delayed coroutines play sounds and effects
 * and call SetDurability to wear down the tool in use. When hp reaches zero, a second coroutine
 * drops pooled items, updates achievements and returns the character to Idle.
 */
using UnityEngine;
using System.Collections;

public class CollectManager : MonoBehaviour {
	public MyCharacter _myCharacter;
	public Camera _camera;
	
	float fLastTime;
	float fCurrentTime = 5.0f;
	float fAttackSpeed = 0.65f;
	
	// Update is called once per frame
	void Update () {
		updateCollect();
	}
	
	
	/// <summary>
	/// Sleep blocks all collecting. Otherwise a new coroutine starts every frame, and since its
	/// body has no wait before the final yield, touches are handled in the same frame.
	/// </summary>
	void updateCollect()
	{
		if (MyCharacter.m_bCharacterSleepState)
		{
			return;
		}
		
		
		StartCoroutine(_updateCollect());
	}
	
	System.Collections.IEnumerator _updateCollect()
	{
		fCurrentTime += Time.deltaTime;
		
		
		// Every active touch is tested against colliders within 150 units. Only the tag decides
		// which method runs, and the hit object is not passed on.
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				RaycastHit hit; 
				Ray ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				
				if (Physics.Raycast(ray, out hit, 150.0f))
				{					
						if(hit.collider.CompareTag("Collect_Tree"))
						{
							SetTreeCollect();
						}
						else if(hit.collider.CompareTag("Collect_Rock"))
						{
							SetRockCollect();
						}
				}
			}
		}
		
		yield return null;		
	}
	
	/// <summary>
	/// Returns false with no side effects while tree_Collect is playing, when there is no current
	/// tree target, or when its hp is already 0 or below. Otherwise it performs one strike and
	/// returns true.
	/// </summary>
	public bool SetTreeCollect()
	{
		if (_myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("tree_Collect")
	    	|| _myCharacter._currectTargetTreeInfo == null
	   		|| _myCharacter._currectTargetTreeInfo.hp <= 0)
		{
			return false;
		}
		
		
		
		// Turns toward the tree, then zeroes pitch and roll so the character rotates only about
		// the vertical axis.
		_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectTargetTreeInfo.transform);
		_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0.0f, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0.0f);
		
		float _effectPosOffset = 0.0f;
		float _effectAngle = 0.0f;
		float _addSpeed = 0.0f;
		
		string _equip = string.Empty;
		
		float _effectDelay = 0.0f;
		
		// With no axe equipped, the weapon item is used at base speed and tree_Collect is not
		// played; the hit effect comes 0.3 s earlier and is rotated 180 degrees.
		if (string.IsNullOrEmpty(PlayerEquipManager.GetCollectAxeEquipData()))
		{
			
			_addSpeed = 1.0f;
			_equip = PlayerEquipManager.GetWeaponEquipData();
			
			_effectAngle = 180.0f;
			_effectDelay = 0.3f;
		}
		else
		{
			
			// Training slot 201 adds 0.05 speed per level, so level 4 gives 1.2; this value drives
			// both the axeSpeed animator parameter and the hit delay below.
			_addSpeed = 1.0f + (0.05f * UITrainingManager.m_iTrainingLevel[201]);		//업데이트 매니저 때문에 시간사 먹으니 메인에서 호출하지 말자
			_equip = PlayerEquipManager.GetCollectAxeEquipData();
			_myCharacter._playerAnim.SetFloat("axeSpeed", _addSpeed);
			_myCharacter._playerAnim.Play("tree_Collect");
			
			_effectAngle = 90f + 10f;
			_effectDelay = 0.0f;
		}
		
		
		int _equipIndex = InventoryData.GetItemIndexParse(_equip);
		
		int _damageItemIndex = 0;
		

		// Faster swings land sooner: speed 1.0 gives 0.5 s and 1.2 gives 0.3 s, and from 1.25 on
		// the 0.29 s floor applies. Without an axe, 0.3 s more is taken off, so the effect comes
		// after 0.2 s.
		float _delay = 1.5f-_addSpeed;
		
		if(_delay <= 0.29f)_delay = 0.29f;
		
		// The equip index is captured now, so the coroutine charges durability to the item in use
		// at swing time.
		StartCoroutine(delayEffect_TreeHit(_delay-_effectDelay, _effectAngle, _equipIndex));	//업데이트 매니저 때문에 시간 오래먹으니 메인에서 호출하지 말자
																													//각도차이는 나오는데 차이 없음
		_damageItemIndex = _equipIndex;
		
		
		// The damage index is 0 when the equipped type is NONE, the equipped index for an axe
		// type, and the fixed index 5031 for any other weapon type.
		if(WeaponManager.GetWeaponType(_equipIndex) == WeaponManager.WeaponType.NONE)
		{
			_damageItemIndex = 0;
		}
		else
		{
			if(WeaponManager.GetWeaponType(_equipIndex) != WeaponManager.WeaponType.C_AXE)
			{
				_damageItemIndex = 5031;
			}
		}
		
		
			
		// Damage is applied at once, not when the delayed hit effect plays.
		_myCharacter._currectTargetTreeInfo.hp -= PlayerInfo.GetDamage(_damageItemIndex);

		// The strike that brings hp to 0 or below starts the felling coroutine; any other strike
		// calls SetEquip(_equipIndex, 1) instead.
		if (_myCharacter._currectTargetTreeInfo.hp <= 0)
		{						
			StartCoroutine(delayTreeDie(_equipIndex));
		}
		else
		{			
			_myCharacter._weaponManager.SetEquip(_equipIndex, 1);
		}
		
		// 채집 행동에 따른 소비
		float _hungryCost = 0.08f - (UITrainingManager.m_iTrainingLevel[204] * 0.008f);
		// Training slot 204 cuts this cost by 0.008 per level: 0.08 at level 0, 0.04 at level 5
		// and 0 at level 10.
		PlayerStatus.Instance.PlayerHungryValue -= _hungryCost;

		return true;
	}
	
	/// <summary>
	/// After the delay, this plays a hit sound, charges durability, spawns the pooled hit effect
	/// and bounces the tree.
	/// </summary>
	System.Collections.IEnumerator delayEffect_TreeHit(float _delay, float _effectAngle, int _itemIndex)
	{
		
		// The transform is read before the wait, so the effect lands on the tree that was struck
		// even if the target changes during the delay.
		Transform t_Target =_myCharacter._currectTargetTreeInfo.transform;
		
		yield return new WaitForSeconds(_delay);
		
		
		// Random.Range with int bounds excludes the maximum, so this picks 0 or 1, one for each
		// axe sound.
		int _iSoundRand = UnityEngine.Random.Range(0, 2);
		
		if (_iSoundRand == 0)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._TreeAxe01);
		}
		else if (_iSoundRand == 1)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._TreeAxe02);
		}
		
		// Item index 5027 loses no durability; every other index goes through SetDurability by its
		// item type.
		if (_itemIndex != 5027)
		{
			SetDurability(ItemTable.GetItemType(_itemIndex));
		}
		
			// The effect sits 1.2 units above the tree's origin, and its yaw is the character's
			// current yaw plus the offset chosen in SetTreeCollect.
			MyCharacter._myCharacter._effectManager._poolEffect_TreeHit.ObjectMake(t_Target.transform.position + new Vector3(0f, 1.2f, 0f) , true , 
			new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y+_effectAngle, 0));
		
		// The current target is read again here, so the bounce goes to whichever tree is targeted
		// after the delay, and is skipped if none is.
		if (_myCharacter._currectTargetTreeInfo != null)
		{
			_myCharacter._currectTargetTreeInfo._tweenBounce.enabled = true;
			_myCharacter._currectTargetTreeInfo._tweenBounce.ResetToBeginning();
		}
	}
	
	
	/// <summary>
	/// Works like SetTreeCollect for rocks, but always uses the pickaxe equip data and takes its
	/// speed from training slot 202. It returns false under the same three conditions.
	/// </summary>
	public bool SetRockCollect()
	{
		if (_myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("rock_Collect")
	   	 || _myCharacter._currectTargetRockInfo == null
	   	 || _myCharacter._currectTargetRockInfo.hp <= 0)
		{
			return false;
		}
		
		
		
		_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectTargetRockInfo.transform);
		_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0.0f, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0.0f);
		
		
		
		
		
		
		
		float _addSpeed = 0.0f;
		
		_addSpeed = 1.0f + (0.05f * UITrainingManager.m_iTrainingLevel[202]);			//업데이트 매니저 때문에 시간사 먹으니 메인에서 호출하지 말자
		
		int _equipIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetCollectPickAxeEquipData());
		int _damageItemIndex = 0;

		// Unlike the tree path, SetEquip(_equipIndex, 1) runs on every strike, before the
		// animation starts.
		_myCharacter._weaponManager.SetEquip(_equipIndex, 1);
		
		_myCharacter._playerAnim.SetFloat("pickaxSpeed", _addSpeed);
		_myCharacter._playerAnim.Play("rock_Collect");
		
		
		float _delay = 1.5f-_addSpeed;
		
		// Level 3 (speed 1.15) gives 0.35 s; from level 4 (speed 1.2, which would give 0.3) the
		// 0.31 s floor applies.
		if(_delay <= 0.31f)_delay = 0.31f;
		
		StartCoroutine(delayEffect_RockHit(_delay, _equipIndex));									//업데이트 매니저 때문에 시간 오래먹으니 메인에서 호출하지 말자
																									//각도차이는 나오는데 차이 없음
		_damageItemIndex = _equipIndex;
		
		
		if(WeaponManager.GetWeaponType(_equipIndex) == WeaponManager.WeaponType.NONE)
		{
			_damageItemIndex = 0;
		}
		else
		{	
			
			
			// Any equipped weapon type other than NONE or a pickaxe is scored with the fixed index
			// 1001.
			if(WeaponManager.GetWeaponType(_equipIndex) != WeaponManager.WeaponType.C_PICKAXE)
			{
				_damageItemIndex = 1001;
			}
			
		}		
			
		_myCharacter._currectTargetRockInfo.hp -= PlayerInfo.GetDamage(_damageItemIndex);
		
		if (_myCharacter._currectTargetRockInfo.hp <= 0)
		{			
			StartCoroutine(delayRockDie());
		}
		
		// 채집 행동에 따른 소비
		float _hungryCost = 0.06f - (UITrainingManager.m_iTrainingLevel[204] * 0.004f);
		// Training slot 204 lowers this cost by 0.004 per level and reaches 0 at level 15.
		PlayerStatus.Instance.PlayerHungryValue -= _hungryCost;
		
		return true;
	}

	/// <summary>
	/// Captures the rock's ItemIndex and transform before the delay; the index chooses one of five
	/// pooled hit effects.
	/// </summary>
	System.Collections.IEnumerator delayEffect_RockHit(float _delay, int _itemIndex)
	{
		int _eff_RockIndex = _myCharacter._currectTargetRockInfo.ItemIndex;
		
		Transform t_Target = _myCharacter._currectTargetRockInfo.transform;
		
		yield return new WaitForSeconds(_delay);
		
		// Int Random.Range(0, 3) yields 0, 1 or 2, one for each pickaxe sound.
		int iSoundRand = UnityEngine.Random.Range(0,3);
		
		if(iSoundRand==0)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Pickaxe01);
		}
		else if(iSoundRand==1)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Pickaxe02);
		}
		else if(iSoundRand==2)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Pickaxe03);
		}
		
		// Only ItemIndex 6011 to 6015 have a hit effect; a rock with any other index gets sound
		// and a durability charge but no effect.
		if (_eff_RockIndex == 6011)
		{
			_myCharacter._effectManager._poolEffect_Rock01Hit.ObjectMake(t_Target.position + new Vector3(0.0f, 0.75f, 0.0f), true, new Vector3(0.0f, 0.0f, 0.0f));
		}
		else if (_eff_RockIndex == 6012)
		{
			_myCharacter._effectManager._poolEffect_Rock02Hit.ObjectMake(t_Target.position + new Vector3(0.0f, 0.75f, 0.0f), true, new Vector3(0.0f, 0.0f, 0.0f));
		}
		else if (_eff_RockIndex == 6013)
		{
			_myCharacter._effectManager._poolEffect_Rock03Hit.ObjectMake(t_Target.position + new Vector3(0.0f, 0.75f, 0.0f), true, new Vector3(0.0f, 0.0f, 0.0f));
		}
		else if (_eff_RockIndex == 6014)
		{
			_myCharacter._effectManager._poolEffect_Rock04Hit.ObjectMake(t_Target.position + new Vector3(0.0f, 0.75f, 0.0f), true, new Vector3(0.0f, 0.0f, 0.0f));
		}
		else if (_eff_RockIndex == 6015)
		{
			_myCharacter._effectManager._poolEffect_Rock05Hit.ObjectMake(t_Target.position + new Vector3(0.0f, 0.75f, 0.0f), true, new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		
		// Unlike the tree hit, no item index is exempt from the durability charge.
		SetDurability(ItemTable.GetItemType(_itemIndex));
	}
	
	
	
	
	
	/// <summary>
	/// Runs the felling sequence on a snapshot of the current target, so retargeting during the
	/// waits doesn't change which tree falls or where drops appear.
	/// </summary>
	System.Collections.IEnumerator delayTreeDie(int _itemIndex)
	{
		TreeInfo _tempTreeInfo = _myCharacter._currectTargetTreeInfo;
		_tempTreeInfo.ReviveObject();
		
		// Achievement entry 5 goes up once for each tree whose hp reached 0 and is saved before
		// any wait.
		UIManager._uiManager._ArchieveMng.ArchievementsInfo[5].CurrentCondition++;
		UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA();
		
		yield return new WaitForSeconds(0.55f);
		
		if(_tempTreeInfo._TREE_TYPE == TreeInfo.TREE_TYPE.BIGTREE){
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._TreeCut02);	
		}else{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._TreeCut01);
		}
		// The fall direction follows the character's world yaw in 90-degree sectors centred on 0,
		// 90, 180 and 270. For example, a yaw of 100 lies in 45 to 135 and tips the tree toward
		// (80, 0, 0).
		if (_myCharacter._baseCharacterTransform.eulerAngles.y >= 315.0f || _myCharacter._baseCharacterTransform.eulerAngles.y < 45.0f)
		{
			_tempTreeInfo._tweenRotation.to = new Vector3(0f, 0f, 80);
		}
		else if (_myCharacter._baseCharacterTransform.eulerAngles.y >= 45.0f && _myCharacter._baseCharacterTransform.eulerAngles.y < 135.0f)
		{
			_tempTreeInfo._tweenRotation.to = new Vector3(80f, 0f, 0);
		}
		else if(_myCharacter._baseCharacterTransform.eulerAngles.y >= 135.0f && _myCharacter._baseCharacterTransform.eulerAngles.y < 225.0f)
		{
			_tempTreeInfo._tweenRotation.to = new Vector3(0f, 0f, -80);
		}
		else if (_myCharacter._baseCharacterTransform.eulerAngles.y >= 225.0f && _myCharacter._baseCharacterTransform.eulerAngles.y < 315.0f)
		{
			_tempTreeInfo._tweenRotation.to = new Vector3(-80, 0, 0f);
		}
		
		_tempTreeInfo._tweenRotation.enabled = true;
		_tempTreeInfo._tweenRotation.ResetToBeginning();

		
		int _dropCount = 0;
		
		
		// Training slot 211 lowers the two-drop argument by 7 per level, so level 2 passes 81.
		// When that check fails, 3 Tree01 items drop, or 4 when an extra check of 10 passes at
		// level 2 or above.
		int _dropProb = 95 - (7 * UITrainingManager.m_iTrainingLevel[211]);

					
		if (Utility.bProbability(_dropProb))
		{
			_dropCount = 2;
		}
		else
		{
			int _add = 0;
			if(UITrainingManager.m_iTrainingLevel[211] >= 2)
			{
				if (Utility.bProbability(10))
				{
					_add = 1;
				}
			}
			
			_dropCount = 3 + _add;
		}
		
		for (int i = 0; i < _dropCount; i++)
		{			
			ItemManager._itemManager._poolDropItem_Tree01.ObjectMake(_tempTreeInfo.transform.position, false);
		}
		
		if (_tempTreeInfo._TREE_TYPE != TreeInfo.TREE_TYPE.BRANCH)
		{
			int _iLeavesCount = 0;
			// 나무에서 가지, 잎, 송진 중 나오는 비율
			if (Utility.bProbability(37))
			{
				// The loop bound calls Random.Range(0, 2) on every test, so the body runs at most
				// once, when the first draw is 1; i = 1 never passes. A leaf, and then maybe
				// Rosin01, drops only if no branch did.
				for (int i = 0; i < Random.Range(0, 2); i++)
				{
					_iLeavesCount = 1;
					ItemManager._itemManager.Pool_DropItem_Branch01.ObjectMake(_tempTreeInfo.transform.position, false);
				}
				
				if (_iLeavesCount == 0)
				{
					ItemManager._itemManager.Pool_DropItem_Leaf01.ObjectMake(_tempTreeInfo.transform.position, false);
					
					// 송진은 가지나 잎이 드롭되지 않아야만 나오도록 했지만
					// 조건을 만족하며 해당 확률에 따라서만 나오게
					if(Utility.bProbability(10))
					{
						ItemManager._itemManager.Pool_DropItem_Rosin01.ObjectMake(_tempTreeInfo.transform.position, false);
					}
				}
			}
		}
		else
		{
			// A BRANCH-type tree always drops one branch, plus a second when the check of 13
			// passes.
			ItemManager._itemManager.Pool_DropItem_Branch01.ObjectMake(_tempTreeInfo.transform.position, false);
			if (Utility.bProbability(13))
			{
				ItemManager._itemManager.Pool_DropItem_Branch01.ObjectMake(_tempTreeInfo.transform.position, false);
			}
		}
		
		
		
		// This is the same single-pass loop: APPLE and COCONUT trees drop one fruit on a 50% draw,
		// plus a second on a check of 27, and other types drop nothing here.
		for (int i = 0; i < Random.Range(0, 2); i++)
		{
			switch (_tempTreeInfo._TREE_TYPE)
			{	
				case TreeInfo.TREE_TYPE.APPLE:
				{
					ItemManager._itemManager.Pool_DropItem_Apple.ObjectMake(_tempTreeInfo.transform.position, false);
					if (Utility.bProbability(27))
					{
						ItemManager._itemManager.Pool_DropItem_Apple.ObjectMake(_tempTreeInfo.transform.position, false);
					}
					break;
				}	
				case TreeInfo.TREE_TYPE.COCONUT:
				{
					ItemManager._itemManager.Pool_DropItem_Coconut.ObjectMake(_tempTreeInfo.transform.position, false);
					if (Utility.bProbability(27))
					{
						ItemManager._itemManager.Pool_DropItem_Coconut.ObjectMake(_tempTreeInfo.transform.position, false);
					}
					break;
				}
			}
		}
		
		
		
		
		
		
		
		
		
		// The outline turns off once drops spawn, but the collider stays on for another 0.95 s.
		_tempTreeInfo._outLine.enabled = false;
		
		
		yield return new WaitForSeconds(0.45f);
		
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._TreeDrop01);		
		
		// Muscle goes up by one for each felled tree, after the drop sound.
		PlayerStatus.Instance.PlayerMuscleValue++;		
		
	
		yield return new WaitForSeconds(0.5f);
		
		_tempTreeInfo._collider.enabled = false;
		_myCharacter._playerAnim.Play("Idle");
	
		_tempTreeInfo = null;
	}
	
	/// <summary>
	/// Follows the same pattern for rocks: take a snapshot, call the revive, update achievements,
	/// drop items after 0.55 s, then hide the rock after another 0.58 s.
	/// </summary>
	System.Collections.IEnumerator delayRockDie()
	{
		RockInfo _tempRockInfo = _myCharacter._currectTargetRockInfo;
		_tempRockInfo.ReviveObject();
		
		UIManager._uiManager._ArchieveMng.ArchievementsInfo[6].CurrentCondition++;
		// Entry 6 counts every broken rock; entry 7 also goes up for rocks with ItemIndex 6015 or
		// higher.
		if(_tempRockInfo.ItemIndex >= 6015)
		{
			UIManager._uiManager._ArchieveMng.ArchievementsInfo[7].CurrentCondition++;
		}
		UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA();
		
		
		
		yield return new WaitForSeconds(0.55f);
		
		
		int _dropCount = 0;
		
		// Training slot 212 lowers the two-drop argument by 8 per level; a fourth drop is possible
		// only at exactly level 2, on a check of 25.
		int _dropProb = 77 - (8 * UITrainingManager.m_iTrainingLevel[212]);
		
		if (Utility.bProbability(_dropProb))
		{
			_dropCount = 2;
		}
		else
		{
			int _add = 0;
			if(UITrainingManager.m_iTrainingLevel[212] == 2)
			{
				if (Utility.bProbability(25))
				{
					_add = 1;
				}
			}
			
			_dropCount = 3 + _add;
		}
		
		for (int i = 0; i < _dropCount; i++)
		{			
			// The pool is chosen by ItemIndex minus 6011, so 6011 uses entry 0 and 6015 uses entry
			// 4; the index must stay inside the pool array.
			ItemManager._itemManager.Pool_DropItem_Rock[_tempRockInfo.ItemIndex-6011].ObjectMake(_tempRockInfo.transform.position, false);
		}
		
		yield return new WaitForSeconds(0.58f);
		
		// The renderer and collider are turned off instead of the GameObject, so the rock object
		// stays active.
		_tempRockInfo._meshRenderer.enabled = false;
		_tempRockInfo._collider.enabled = false;
		_tempRockInfo = null;
		
		PlayerStatus.Instance.PlayerMuscleValue++;
		
		_myCharacter._playerAnim.Play("Idle");
	}
	
	/// <summary>
	/// Wears the equipped item of the given type down by one point: type 1 maps to the weapon slot,
	/// 11 to the axe and 12 to the pickaxe. The new item string from InventoryData is written to
	/// both the equip data and the inventory slot, and at 0 durability the item is unequipped.
	/// </summary>
	void SetDurability(int ItemType)
	{
		int index =0;
		
		// Any other type leaves index at 0, so slot 0 takes the charge.
		switch(ItemType)
		{
		case 1:
			index = WeaponManager.m_iEquipedWeaponInvenIndex;
			break;
		case 11:
			index = WeaponManager.m_iEquipedAxeInvenIndex;
			break;
		case 12:
			index = WeaponManager.m_iEquipedPickAxeInvenIndex;
			break;
		}

		string _equipString = InventoryData.InventoryItemDurability(index,-1);
		
		switch(ItemType)
		{
		case 1:
			PlayerEquipManager.SetWeaponEquipData(_equipString);			
			break;
		case 11:
			PlayerEquipManager.SetCollectAxeEquipData(_equipString);	
			break;
		case 12:
			PlayerEquipManager.SetCollectPickAxeEquipData(_equipString);
			break;
		}
		
		InventoryData.SetInventoryValue(index, _equipString);
		
		
		if(InventoryData.GetInventoryItemDurability(index) <= 0)
		{
			// The breakage message appears only for a nonzero slot index.
			if(index != 0)
			{
				UIManager._uiManager.PlayerText("장비가 파손됐어");
			}
			switch(ItemType)
			{
			case 1:
				PlayerEquipManager.SetWeaponEquipData(string.Empty);
				break;
			case 11:
				PlayerEquipManager.SetCollectAxeEquipData(string.Empty);
				break;
			case 12:
				PlayerEquipManager.SetCollectPickAxeEquipData(string.Empty);
				break;
			}
			// The just-cleared equip data is parsed again and passed to SetEquip with 2, and then
			// the slot's used mark is set to 0 with null.
			int _index = 0;
			switch(ItemType)
			{
			case 1:
				_index = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
				break;
			case 11:
				_index = InventoryData.GetItemIndexParse(PlayerEquipManager.GetCollectAxeEquipData());
				break;
			case 12:
				_index = InventoryData.GetItemIndexParse(PlayerEquipManager.GetCollectPickAxeEquipData());
				break;
			}
			MyCharacter._myCharacter._weaponManager.SetEquip(_index, 2);
			InventoryData.SetInventoryItemUsedCheck(index, 0, null);
		}
		
		// Quick slots are rebuilt only for inventory slots 1 to 6.
		if (index > 0 && index < 7)
		{
			UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		}
	}
}
