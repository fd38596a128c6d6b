/*
 * Handles presses and taps on one item icon, either an inventory cell or a quick-slot copy, told
 * apart by iDragItemInvenIndex. Values below -100 mark quick-slot copies, which act on a single
 * tap through SetEquip. Inventory cells start SetItem and act only if the inventory has flagged a
 * double click. Both paths can open the research lock panel for items 11, 21 and 31, eat, set
 * traps or feed fires with type-13 items, or equip other types and move the used mark. A held
 * press shows a tooltip after 0.4 seconds, and every use of a unit goes through
 * ItemConsumptionInit, which updates the stored count and rebuilds the quick slots.
 */
using UnityEngine;
using System.Collections;

public class UIItemObj : MonoBehaviour 
{
	public UIInventory _inventory;

	public GameObject g_UsedChk;
		
	public UISprite sprite_itemImage;
	public UILabel  lbl_itemCount;
	public UIButtonScale _buttonScale;
	public UIDragDropItem _dragItem;
	/// <summary>
	/// Inventory slot this object shows; UIQuickSlotManager sets -101 on quick-slot copies, and
	/// costume items (types 5 and 6) are read as 100 plus their costume slot, so 103 means costume
	/// slot 3.
	/// </summary>
	public int iDragItemInvenIndex;
	/// <summary>
	/// 1-based quick-slot number, used in place of iDragItemInvenIndex whenever that value is below
	/// -100.
	/// </summary>
	public int iQuickSlotInvenIndex;

    /// <summary>
    /// Packed item record; the item index, durability and used check are read from it through the
    /// InventoryData parse helpers.
    /// </summary>
    public string m_ItemData;
    
	/// <summary>
	/// Held-press flag shared by OnPress and itemTip; clearing it before the delay ends keeps the
	/// tooltip from appearing.
	/// </summary>
	private bool bTipFlag;

	/// <summary>
	/// Cached stock for the item index, loaded in the type-13 branches before any
	/// ItemConsumptionInit call, which decrements it and writes it back.
	/// </summary>
	private int _iItemHaveCount;



    /// <summary>
    /// Quick-slot copies (-101) get neither tooltip nor highlight. For an inventory cell a press
    /// starts the tooltip timer and a release cancels it and hides the tooltip; types 1 to 12 also
    /// light the g_EquipSelect entry indexed by the type while held.
    /// </summary>
    void OnPress(bool isPressed)
	{
		if(iDragItemInvenIndex >= -100)
		{
			int iItemType = ItemTable.GetItemType(InventoryData.GetItemIndexParse(m_ItemData));
			if(isPressed == true)		
			{
				bTipFlag = true;		
				StartCoroutine(itemTip());
			}
			else
			{
				bTipFlag = false;
                UIManager._uiManager.HideItemTooltip();

			}
			
			if(iItemType <= 12)
			{
				if(isPressed == true)
				{
					if( iItemType > 0 )
						_inventory.g_EquipSelect[iItemType].SetActive(true);
				}
				else
				{
					if( iItemType > 0 )
						_inventory.g_EquipSelect[iItemType].SetActive(false);
				}
			}
		}
	}

    /// <summary>
    /// Waits 0.4 s and shows the tooltip only if the press is still held; the flag is cleared at
    /// the end of the pass, so the loop body runs at most once per press.
    /// </summary>
    IEnumerator itemTip()
	{
		while(bTipFlag == true)
		{
			yield return new WaitForSeconds(0.4f);
			if(bTipFlag == true)
			{
				int iItemType = ItemTable.GetItemType(InventoryData.GetItemIndexParse(m_ItemData));
                UIManager._uiManager.ShowItemTooltip(InventoryData.GetItemIndexParse(m_ItemData), transform.position, InventoryData.GetItemDurabilityParse(m_ItemData));
                

			}
			StopCoroutine(itemTip());
			bTipFlag = false;
			
			
			
		}
	}


	void OnClick()
	{
		SetEquip();
	}

	/// <summary>
	/// Uses one unit: decrements the cached count, takes 1 from the quick-slot or inventory slot by
	/// the same below -100 test, re-toggles the open inventory so its enable callbacks run again,
	/// stores the new count and rebuilds the quick slots. Example: a cached count of 3 becomes 2
	/// and ItemData receives 2.
	/// </summary>
	void ItemConsumptionInit( int __itemIndex )
	{
		_iItemHaveCount--;

		if(iDragItemInvenIndex < -100)
		{
			InventoryData.SetDeclineItemAmountInventory_INVENTORY(m_ItemData, iQuickSlotInvenIndex, 1);
		}
		else
		{
			InventoryData.SetDeclineItemAmountInventory_INVENTORY(m_ItemData, iDragItemInvenIndex, 1);
		}

		if( _inventory.gameObject.activeSelf )
		{
			_inventory.gameObject.SetActive(false);
			_inventory.gameObject.SetActive(true);
		}
        ItemData.SetItemIndex(__itemIndex, _iItemHaveCount);
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		
	}



	/// <summary>
	/// Tap handler. Quick-slot copies act at once; inventory cells hand off to SetItem, so a single
	/// tap on them does nothing unless the inventory reports a double click.
	/// </summary>
	void SetEquip()
	{
		MyCharacter _cMy = MyCharacter._myCharacter;

		if(iDragItemInvenIndex < -100)
		{
			// Every quick-slot use is refused with a red toast while the player is on a ship.
			if(MyCharacter.m_bPlayerShipBoarding == true)
			{
				GlobalToast.Instance.ShowGlobalToast("배에 탑승 중일 때는 불가능합니다", "red");
				return ;
			}
			int iItemType = ItemTable.GetItemType(InventoryData.GetItemIndexParse(m_ItemData));
			int iItemIndex = InventoryData.GetItemIndexParse(m_ItemData);
			
			// Type-0 items 11, 21 and 31 each hide the inventory, open their own research lock
			// panel, record the slot in LockManager and turn the joystick off; other type-0 items
			// do nothing.
			if(iItemType == 0) //연구촉진제..
			{
				if( iItemIndex == 11 )
				{
					if(_inventory.gameObject.activeSelf == true)
					    _inventory.gameObject.SetActive(false);
                    UIManager._uiManager.g_Research_Lock11.SetActive(true);
					LockManager.m_iCurrentSelectLockInvenIndex = iQuickSlotInvenIndex;
                    GameManager.m_bJoystickState = false;
				}
				else if( iItemIndex == 21 )
				{
					if(_inventory.gameObject.activeSelf == true)
					    _inventory.gameObject.SetActive(false);
                    UIManager._uiManager.g_Research_Lock21.SetActive(true);
					LockManager.m_iCurrentSelectLockInvenIndex = iQuickSlotInvenIndex;
                    GameManager.m_bJoystickState = false;
				}
				else if( iItemIndex == 31 )
				{
					if(_inventory.gameObject.activeSelf == true)
					    _inventory.gameObject.SetActive(false);
                    UIManager._uiManager.g_Research_Lock31.SetActive(true);
                    UIManager._uiManager._lockManager31.SetLockItem_31(0);
					LockManager.m_iCurrentSelectLockInvenIndex = iQuickSlotInvenIndex;
                    GameManager.m_bJoystickState = false;
				}
				
				return;
			}
			
			if(iItemType == 13)	
			{
				//음식이나 물..

                _iItemHaveCount = ItemData.GetItemIndex(iItemIndex);
				// Nothing is used when the stored count is 0 or less.
				if(_iItemHaveCount <= 0)
					return ;
				
				// Eating wins: when it happens the method returns, so an edible item is never also
				// burned as fuel.
				if(ItemTable.m_bPlayerEatItem(iItemIndex) == true)
				{
					if(MyCharacter.bSwimFlag == false && MyCharacter.m_bCharacterSleepState == false)
					{
						if( MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Item-Eat") == false &&
						   MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Item-Drink") == false )
						{
							MyCharacter._myCharacter.PlayerEat(iItemIndex); //음식먹기
							
							
							ItemConsumptionInit(iItemIndex); //수량을 차감시킨다..
							return ; //먹었으면 연료로 넣지 않는다..
						}
					}	
				}
				
				
                #region 미끼트랩
                // No return here, so after a trap is installed the fuel check below still runs for
                // the same item.
                if (ItemTable.m_bTrapItem(iItemIndex) == true)
				{
                    if (MyCharacter.bSwimFlag == false && MyCharacter.m_bCharacterSleepState == false)
                    {
                        if (MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Gather-Kneeling") == false)
                        {
                            MyCharacter._myCharacter.InstallTrap(iItemIndex); //미끼설치하기


                            ItemConsumptionInit(iItemIndex); //수량을 차감시킨다..
                        }
                    }                    
				}
				#endregion
				
                
				// Fuel items feed the targeted build only when it is item 7001 or 7003 and the
				// character is not mid drop; each use raises its gauge by 15 and, at tutorial step
				// 8, advances the tutorial.
				if( iItemIndex == 6001 ||  //주먹밥..(보리)
				   iItemIndex == 6002 || //주먹밥..(스테미너)
				   iItemIndex == 6003 || //주먹밥..(와일드맛)
				   iItemIndex == 6006 || //화로용 장작
				   iItemIndex == 6008 || //타조알
				   iItemIndex == 6062 || //토끼통구이
				   iItemIndex == 6064 || //생선통구이
				   iItemIndex == 6066 ) //까마귀아이콘
				{
					if(_cMy._currectTargetBuildInfo != null)
					{
						if( _cMy._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Item-Drop") == false )
						{
                            if (_cMy._currectTargetBuildInfo.Itemindex == 7001 || _cMy._currectTargetBuildInfo.Itemindex == 7003)
							{
                                Sound_EffectManager._effectSoundManager.PlaySound( Sound_EffectManager._effectSoundManager._DefaultSound01 );
								ItemConsumptionInit(iItemIndex); //수량을 차감시킨다..
								
								ItemManager._itemManager.ItemDeleteText( ItemTable.GetItemName(iItemIndex) + " -1", iItemIndex );
								
								_cMy._currectTargetBuildInfo._campFireGauge.SetGuageUp( 15f );
								
								//튜토레일 확인
								if(TutorialManager.m_iTutorialIndex == 8)
								{
									//progress가 8일때는 화로에 장작을 넣었을때가 되고 9로 넘어간다
									GameManager._gameManager._tutorialManager.SetTutorial();
								}
							}
						}
					}
				}

				
			}
			else
			{
                // Every other type plays the equip sound; types without a case below (such as 7 to
                // 10) go straight to the used-mark bookkeeping.
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Equip01);

				switch(iItemType)
				{
				case 1:
					// The weapon index is read back from the equip data just stored; SetEquip gets
					// mode 0 with a pick target, 2 with a tree or rock target when the matching
					// axe or pickaxe is equipped, else 1.
					WeaponManager.m_iEquipedWeaponInvenIndex = iQuickSlotInvenIndex;
					PlayerEquipManager.SetWeaponEquipData( m_ItemData );
					int iWeaponIndex = InventoryData.GetItemIndexParse( PlayerEquipManager.GetWeaponEquipData() );
					
					if( _cMy._currectTargetPickInfo != null)
					{
						_cMy._weaponManager.SetEquip(iWeaponIndex, 0);
						UIManager._uiManager.SetPlayerActionBTN(WeaponManager.WeaponType.C_PICK);										
					}    
					else if(_cMy._currectTargetTreeInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_AxeEquipData))
					{
						MyCharacter._myCharacter._weaponManager.SetEquip(iWeaponIndex, 2); //도끼
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_AXE );						
					}
					else if(_cMy._currectTargetRockInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_PickAxeEquipData))
					{
						MyCharacter._myCharacter._weaponManager.SetEquip(iWeaponIndex, 2); //곡괭이
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_PICKAXE );						
					}
					else
					{
						MyCharacter._myCharacter._weaponManager.SetEquip(iWeaponIndex, 1);
					}
					break;
				case 2:
					WeaponManager.m_iEquipedSubWeaponInvenIndex = iQuickSlotInvenIndex;
					PlayerEquipManager.SetSubWeaponEquipData( m_ItemData );
					break;
				case 3:
					WeaponManager.m_iEquipedInShirtsInvenIndex = iQuickSlotInvenIndex;
					PlayerEquipManager.SetInShirtEquipData( m_ItemData );
					break;
				case 4:
					WeaponManager.m_iEquipedInPantsInvenIndex = iQuickSlotInvenIndex;
					PlayerEquipManager.SetInPantsEquipData( m_ItemData );
					break;
					
					
				// On this path costume and hat only store equip data; SetItem also passes them to
				// the costume and head managers.
				case 5:
					PlayerEquipManager.SetCostumeEquipData( m_ItemData );
					break;
				case 6:
					PlayerEquipManager.SetHatEquipData( m_ItemData );
					break;
				// Axe and pickaxe switch the action button at once if a tree or rock is already
				// targeted.
				case 11:
					WeaponManager.m_iEquipedAxeInvenIndex = iQuickSlotInvenIndex;
					PlayerEquipManager.SetCollectAxeEquipData( m_ItemData );
					
					if(_cMy._currectTargetTreeInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_AxeEquipData))
					{
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_AXE );
					}
					break;
				case 12:
					WeaponManager.m_iEquipedPickAxeInvenIndex = iQuickSlotInvenIndex;
					PlayerEquipManager.SetCollectPickAxeEquipData( m_ItemData );
					
					if(_cMy._currectTargetRockInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_PickAxeEquipData))
					{
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_PICKAXE );
					}
					break;				
				}
				
				// Used-mark bookkeeping: clear the quick-slot mark, unmark and reset the item last
				// marked for this type, mark this slot, and if the stored check reads 1 or more
				// make the inventory cell for this slot the type's marked object (the container is
				// 0-based, so slot 4 is element 3).
				if(_inventory._UsedChkItemObj_QUICKSLOT != null)
				{
					_inventory._UsedChkItemObj_QUICKSLOT.g_UsedChk.SetActive(false);
				}
				

				
				if(_inventory._UsedChk_ItemObj[iItemType] != null)
				{
					_inventory._UsedChk_ItemObj[iItemType].g_UsedChk.SetActive(false);
					InventoryData.SetInventoryItemUsedCheck(_inventory._UsedChk_ItemObj[iItemType].iDragItemInvenIndex, 0, _inventory._UsedChk_ItemObj[iItemType] );
				}
				else
				{
					// With no previously marked item, the inventory is activated then deactivated
					// so its enable and disable callbacks run, leaving it closed, and
					// UIHideManager restores the UI.
					_inventory.gameObject.SetActive(true);
					_inventory.gameObject.SetActive(false);
					
					UIHideManager.HIDEMNG.UIActive();
					
				}
				InventoryData.SetInventoryItemUsedCheck(iQuickSlotInvenIndex, iQuickSlotInvenIndex, null);
				
				if(InventoryData.GetInventoryItemUsedCheck(iQuickSlotInvenIndex) >= 1)
				{
					_inventory._UsedChk_ItemObj[iItemType] = _inventory._DragDropContainer_Inventory[iQuickSlotInvenIndex-1]._haveDragItem;
					
					if(_inventory._UsedChk_ItemObj[iItemType] != null)
					{
						_inventory._UsedChk_ItemObj[iItemType].g_UsedChk.SetActive(true);
					}
				}
				
				
				if( _inventory.gameObject.activeSelf )
				{
					_inventory.gameObject.SetActive(false);
					_inventory.gameObject.SetActive(true);					
				}
				
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();	
			}
		}
		else
		{
			UIInventory.m_bInvenItemTouch = true;
			// Inventory taps only flag the touch and defer to SetItem; the tooltip is hidden so
			// the tap does not leave it on screen.
			StartCoroutine(SetItem());
			StopCoroutine(itemTip());
			
			UIManager._uiManager.HideItemTooltip();
            
		}
	}
	
	
	/// <summary>
	/// Waits 0.013 s so the inventory can set bDoubleClick for this tap, then consumes the flag;
	/// only a double click acts. The body mirrors the quick-slot branch of SetEquip but keys
	/// everything on iDragItemInvenIndex and leaves the joystick state alone.
	/// </summary>
	IEnumerator SetItem()
	{
		yield return new WaitForSeconds(0.013f);
		if( _inventory.bDoubleClick == true)
		{
			_inventory.bDoubleClick = false;
			
			MyCharacter _cMy = MyCharacter._myCharacter;
			
			// Non-positive indices, including quick-slot copies, stop here.
			if(iDragItemInvenIndex <= 0) yield break;
			if(MyCharacter.m_bPlayerShipBoarding == true)
			{
				GlobalToast.Instance.ShowGlobalToast("배에 탑승 중일 때는 불가능합니다", "red");
				yield break ;
			}
			int iItemType = ItemTable.GetItemType(InventoryData.GetItemIndexParse(m_ItemData));
			int iItemIndex = InventoryData.GetItemIndexParse(m_ItemData);
            
			if(iItemType == 0) //연구촉진제..
			{
				if( iItemIndex == 11 )
				{
					if(_inventory.gameObject.activeSelf == true)
					    _inventory.gameObject.SetActive(false);
					UIManager._uiManager.g_Research_Lock11.SetActive(true);
					LockManager.m_iCurrentSelectLockInvenIndex = iDragItemInvenIndex;
                    
				}
				else if( iItemIndex == 21 )
				{
					if(_inventory.gameObject.activeSelf == true)
					    _inventory.gameObject.SetActive(false);
					UIManager._uiManager.g_Research_Lock21.SetActive(true);
					LockManager.m_iCurrentSelectLockInvenIndex = iDragItemInvenIndex;
				}
				else if( iItemIndex == 31 )
				{
					if(_inventory.gameObject.activeSelf == true)
					    _inventory.gameObject.SetActive(false);
					UIManager._uiManager.g_Research_Lock31.SetActive(true);
                    UIManager._uiManager._lockManager31.SetLockItem_31(0);
					LockManager.m_iCurrentSelectLockInvenIndex = iDragItemInvenIndex;
				}
				
				yield break;
			}
			
			if(iItemType == 13)	
			{
				//음식이나 물..

                _iItemHaveCount = ItemData.GetItemIndex(iItemIndex);
                if (_iItemHaveCount <= 0)
					yield break;
				
				if(ItemTable.m_bPlayerEatItem(iItemIndex) == true)
				{
					if(MyCharacter.bSwimFlag == false && MyCharacter.m_bCharacterSleepState == false)
					{
						if( MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Item-Eat") == false &&
						   MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Item-Drink") == false )
						{
							MyCharacter._myCharacter.PlayerEat(iItemIndex); //음식먹기
							
							
							ItemConsumptionInit(iItemIndex); //수량을 차감시킨다..
							yield break; //먹었으면 연료로 넣지 않는다..
						}
					}	
				}
				
				
                #region 미끼설치
                if (ItemTable.m_bTrapItem(iItemIndex) == true)
				{
                    if (MyCharacter.bSwimFlag == false && MyCharacter.m_bCharacterSleepState == false)
                    {
                        if (MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Gather-Kneeling") == false)
                        {
                            MyCharacter._myCharacter.InstallTrap(iItemIndex); //미끼설치하기


                            ItemConsumptionInit(iItemIndex); //수량을 차감시킨다..
                        }
                    }
				}
				#endregion
				
				
				// Same fuel list and fire rules as the quick-slot path, written as a switch.
				switch(iItemIndex)
				{
				case 6001: //주먹밥..(보리)
				case 6002: //주먹밥..(스테미너)
				case 6003: //주먹밥..(와일드맛)
				case 6006: //화로용 장작
				case 6008: //타조알
				case 6062: //토끼통구이
				case 6064: //생선통구이
				case 6066: //까마귀아이콘
					if(_cMy._currectTargetBuildInfo != null)
					{
						if( _cMy._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Item-Drop") == false )
						{
                            if (_cMy._currectTargetBuildInfo.Itemindex == 7001 || _cMy._currectTargetBuildInfo.Itemindex == 7003)
							{
                                Sound_EffectManager._effectSoundManager.PlaySound( Sound_EffectManager._effectSoundManager._DefaultSound01 );
								ItemConsumptionInit(iItemIndex); //수량을 차감시킨다..
								
								ItemManager._itemManager.ItemDeleteText( ItemTable.GetItemName(iItemIndex) + " -1", iItemIndex );
								
								_cMy._currectTargetBuildInfo._campFireGauge.SetGuageUp( 15f );
								
								//튜토레일 확인
								if(TutorialManager.m_iTutorialIndex == 8)
								{
									//progress가 8일때는 화로에 장작을 넣었을때가 되고 9로 넘어간다
									GameManager._gameManager._tutorialManager.SetTutorial();
								}
							}
						}
					}
					break;
				}
			}
			else
			{
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Equip01);
                
				switch(iItemType)
				{
				case 1:
					WeaponManager.m_iEquipedWeaponInvenIndex = iDragItemInvenIndex;
					PlayerEquipManager.SetWeaponEquipData( m_ItemData );
					int iWeaponIndex = InventoryData.GetItemIndexParse( PlayerEquipManager.GetWeaponEquipData() );
					
					if( _cMy._currectTargetPickInfo != null)
					{
						_cMy._weaponManager.SetEquip(iWeaponIndex, 0);
						UIManager._uiManager.SetPlayerActionBTN(WeaponManager.WeaponType.C_PICK);										
					}    
					else if(_cMy._currectTargetTreeInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_AxeEquipData))
					{
						_cMy._weaponManager.SetEquip(iWeaponIndex, 2); //도끼
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_AXE );						
					}
					else if(_cMy._currectTargetRockInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_PickAxeEquipData))
					{
						_cMy._weaponManager.SetEquip(iWeaponIndex, 2); //곡괭이
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_PICKAXE );						
					}
					else
					{
						_cMy._weaponManager.SetEquip(iWeaponIndex, 1);
					}
					break;
				case 2:
					WeaponManager.m_iEquipedSubWeaponInvenIndex = iDragItemInvenIndex;
					PlayerEquipManager.SetSubWeaponEquipData( m_ItemData );
					break;
				case 3:
					WeaponManager.m_iEquipedInShirtsInvenIndex = iDragItemInvenIndex;
					PlayerEquipManager.SetInShirtEquipData( m_ItemData );
					break;
				case 4:
					WeaponManager.m_iEquipedInPantsInvenIndex = iDragItemInvenIndex;
					PlayerEquipManager.SetInPantsEquipData( m_ItemData );
					break;
					
					
				// Unlike the quick-slot path, costume and hat are also passed to the costume and
				// head managers here.
				case 5:
					PlayerEquipManager.SetCostumeEquipData( m_ItemData );
					MyCharacter._myCharacter._costumeManager.SetEquipCostume( InventoryData.GetItemIndexParse( m_ItemData )  );
					break;
					

				case 6:
					PlayerEquipManager.SetHatEquipData( m_ItemData );
					
					int iHeadIndex = InventoryData.GetItemIndexParse(m_ItemData);
                    GameManager._gameManager._etcEquipManager.SetEquipHead(iHeadIndex);
					break;
				case 11:
					WeaponManager.m_iEquipedAxeInvenIndex = iDragItemInvenIndex;
					PlayerEquipManager.SetCollectAxeEquipData( m_ItemData );
                    
					if(_cMy._currectTargetTreeInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_AxeEquipData))
					{
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_AXE );
					}
					break;
				case 12:
					WeaponManager.m_iEquipedPickAxeInvenIndex = iDragItemInvenIndex;
					PlayerEquipManager.SetCollectPickAxeEquipData( m_ItemData );

					if(_cMy._currectTargetRockInfo != null && !string.IsNullOrEmpty(PlayerEquipManager.m_Collect_PickAxeEquipData))
					{
						UIManager._uiManager.SetPlayerActionBTN( WeaponManager.WeaponType.C_PICKAXE );
					}
                    
					break;					
				}
				
				if(_inventory._UsedChkItemObj_QUICKSLOT != null)
				{
					_inventory._UsedChkItemObj_QUICKSLOT.g_UsedChk.SetActive(false);
				}
				
				//인벤에서 드래그로 장착했을 때
				if(_inventory._UsedChk_ItemObj[iItemType] != null)
				{
					_inventory._UsedChk_ItemObj[iItemType].g_UsedChk.SetActive(false);
					
					// Costume and hat marks live in a separate costume table addressed by slot
					// minus 100.
					if( iItemType == 5 || iItemType == 6 )
					{
						InventoryData.SetInventoryItemUsedCheck_COSTUME(_inventory._UsedChk_ItemObj[iItemType].iDragItemInvenIndex - 100, 0, _inventory._UsedChk_ItemObj[iItemType] );
					}
					else
					{
						InventoryData.SetInventoryItemUsedCheck(_inventory._UsedChk_ItemObj[iItemType].iDragItemInvenIndex, 0, _inventory._UsedChk_ItemObj[iItemType] );
					}
				}
				

				// Example: a hat in cell 103 writes costume check 3 and, if set, takes element 2
				// of the costume container as the marked object; other types use the inventory
				// container at slot minus 1.
				if( iItemType == 5 || iItemType == 6 )
				{
					InventoryData.SetInventoryItemUsedCheck_COSTUME(iDragItemInvenIndex - 100, iDragItemInvenIndex, null);
					
					if(InventoryData.GetInventoryItemUsedCheck_COSTUME(iDragItemInvenIndex - 100) >= 1)
					{						
						_inventory._UsedChk_ItemObj[iItemType] = _inventory._DragDropContainer_CostumeInven[iDragItemInvenIndex-101]._haveDragItem;
						
						if(_inventory._UsedChk_ItemObj[iItemType] != null)
						{
							_inventory._UsedChk_ItemObj[iItemType].g_UsedChk.SetActive(true);
						}
					}
				}
				else
				{
					InventoryData.SetInventoryItemUsedCheck(iDragItemInvenIndex, iDragItemInvenIndex, null);
					
					if(InventoryData.GetInventoryItemUsedCheck(iDragItemInvenIndex) >= 1)
					{						
						_inventory._UsedChk_ItemObj[iItemType] = _inventory._DragDropContainer_Inventory[iDragItemInvenIndex-1]._haveDragItem;
						
						if(_inventory._UsedChk_ItemObj[iItemType] != null)
						{
							_inventory._UsedChk_ItemObj[iItemType].g_UsedChk.SetActive(true);
						}
					}
				}
				// Toggling the component rather than the GameObject reruns the inventory's
				// OnDisable and OnEnable without closing it.
				if( _inventory.gameObject.activeSelf )
				{
					_inventory.enabled = false;
					_inventory.enabled = true;
				}
				
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();	
			}
		}
	}	
}
