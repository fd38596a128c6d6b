/*
 * Adds picked-up items to the inventory one unit at a time, shows a floating label above the
 * player for each pickup, and updates research and tutorial progress for specific item indices. A
 * static stack counter staggers these labels. Each successful pickup raises the counter and
 * schedules its label after a delay based on how many labels are pending. Each coroutine lowers
 * the counter when its label appears. A static instance reference set in Awake lets other scripts
 * reach the manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // List

public class ItemManager : MonoBehaviour {
	//------------------------
	public static ItemManager	_itemManager = null;
	//------------------------
	public GameManager			_gameManager;
	//
	public ObjectPool			_poolDropItem_Tree01;

	public ObjectPool			Pool_DropItem_Leaf01;
	public ObjectPool			Pool_DropItem_Branch01;
	public ObjectPool			Pool_DropItem_Rosin01;
	public ObjectPool			Pool_DropItem_Apple;
	public ObjectPool			Pool_DropItem_Coconut;
	public ObjectPool[]			Pool_DropItem_Rock;

	public ObjectPool			Pool_DropItem_MeatSmall;
	public ObjectPool			Pool_DropItem_MeatMedium;
	public ObjectPool			Pool_DropItem_MeatLarge;

	public ObjectPool			Pool_DropItem_Leather01;
	public ObjectPool			Pool_DropItem_Leather02;
	public ObjectPool			Pool_DropItem_Horn01;
	public ObjectPool			Pool_DropItem_Horn02;
	public ObjectPool			Pool_DropItem_Niddle01;
	//
	public ObjectPool			_poolDropItem_ResearchBox11;
	public ObjectPool			_poolDropItem_ResearchBox21;
	public ObjectPool			_poolDropItem_ResearchBox31;
	public ObjectPool[]			_poolDropItem_ResearchItem31;
	//
	public ObjectPool			_poolDropItem_TEXT;
	public ObjectPool			_poolDeleteItem_TEXT;
	//------------------------
	int itemHaveMaxCount;
	/// <summary>
	/// Number of pickup labels still waiting to appear, shared through a static field; the
	/// coroutine clamps it so it does not stay below zero.
	/// </summary>
	public static int m_iGetItemStackCount = 0;
	
	void Awake ()
	{
		// Stores this component in the static field so other scripts can call
		// ItemManager._itemManager directly.
		_itemManager = GetComponent<ItemManager>();
	}

	/// <summary>
	/// Adds exactly one unit whatever _itemValue holds, since that parameter is not read. Returns
	/// false after showing a player message when the inventory refuses, and true otherwise.
	/// </summary>
	public bool GetItem (int _itemIndex, int _itemValue)
	{
		if(!InventoryData.SetItemAmountInventory( _itemIndex, 1 ))
		{
			UIManager._uiManager.PlayerText( "공간이 부족해.." );
			return false;
		}
		else
		{
			m_iGetItemStackCount++;

			// With two labels already pending, the counter becomes 3 and this label waits
			// (3-1)*0.16 = 0.32 s, so rapid pickups show their labels one after another instead of
			// overlapping.
			ItemDropText( ItemTable.GetItemName( _itemIndex ) + " x1", _itemIndex, (m_iGetItemStackCount - 1) * 0.16f );
			
			//---------------------------------------------------------
			// Research Item Get
			if( _itemIndex == 11 )
			{
				// Indices 11, 21 and 31 are research boxes: the state array entry and its mirror
				// field are set together, and the phone memo is flagged.
				UIResearchMng.m_iResearch_State_Index[11] = 2;
				UIResearchMng.RSC_STATE_INDEX_11 = UIResearchMng.m_iResearch_State_Index[11];
				UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(11);
			}
			else if( _itemIndex == 21 )
			{
				UIResearchMng.m_iResearch_State_Index[21] = 3;
				UIResearchMng.RSC_STATE_INDEX_21 = UIResearchMng.m_iResearch_State_Index[21];
				UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(21);
			}
			else if( _itemIndex == 31 )
			{
				UIResearchMng.m_iResearch_State_Index[31] = 3;
				UIResearchMng.RSC_STATE_INDEX_31 = UIResearchMng.m_iResearch_State_Index[31];
				UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(31);
			}
			else if( _itemIndex == 131 )
			{
				// Items 131 to 133 mark research item slots 31 to 33 as obtained, again keeping
				// the array and its mirror field equal.
				UIResearchMng.m_iResearch_ItemState[31] = 1;
				UIResearchMng.RSC_ITEM_STATE_31 = 1;
			}
			else if( _itemIndex == 132 )
			{
				UIResearchMng.m_iResearch_ItemState[32] = 1;
				UIResearchMng.RSC_ITEM_STATE_32 = 1;
			}
			else if( _itemIndex == 133 )
			{
				UIResearchMng.m_iResearch_ItemState[33] = 1;
				UIResearchMng.RSC_ITEM_STATE_33 = 1;
			}
			//---------------------------------------------------------
			// Tutorial
			if( _itemIndex == 6001 && TutorialManager.m_iTutorialIndex == 3 )
			{
				// A tutorial counter advances only when the item matches the current tutorial
				// step; the array and its mirror field are kept equal, then SetTutorial is called.
				TutorialManager.m_iTutorialValue[2]++;
				TutorialManager.TUTORIAL_VALUE_02 = TutorialManager.m_iTutorialValue[2];

				_gameManager._tutorialManager.SetTutorial();
			}
			else if( _itemIndex == 6011 && TutorialManager.m_iTutorialIndex == 5 )
			{
				TutorialManager.m_iTutorialValue[4]++;
				TutorialManager.TUTORIAL_VALUE_04 = TutorialManager.m_iTutorialValue[4];

				_gameManager._tutorialManager.SetTutorial();
			}
			else if( _itemIndex == 5046 && TutorialManager.m_iTutorialIndex == 6 )
			{
				TutorialManager.m_iTutorialValue[5]++;
				TutorialManager.TUTORIAL_VALUE_05 = TutorialManager.m_iTutorialValue[5];
				
				_gameManager._tutorialManager.SetTutorial();
			}
			//---------------------------------------------------------
		}

		return true;
	}

	//------------------------
	public void ItemDropText(string _text, int _itemIndex)
	{
		// Spawns a pooled label at the player's current position; the zero offset leaves that
		// position unchanged.
		_poolDropItem_TEXT.ObjectMake_LABEL_THUMB(MyCharacter._myCharacter.transform.position + new Vector3(0, 0, -0), false, _text, _itemIndex);
	}
	public void ItemDropText(string _text, int _itemIndex, float _delay)
	{
		StartCoroutine(_itemDropText(_text, _itemIndex, _delay));
	}
	IEnumerator _itemDropText (string _text, int _itemIndex, float _delay) {
		
		yield return new WaitForSeconds(_delay);

		// Lowering the counter here frees this label's slot in the stagger, and the clamp keeps
		// later delays from going negative.
		m_iGetItemStackCount--;

		if( m_iGetItemStackCount <= 0 )
		{
			m_iGetItemStackCount = 0;
		}

		ItemDropText(_text, _itemIndex);
	}
	
	//------------------------
	public void ItemDeleteText(string _text, int _itemIndex)
	{
		_poolDeleteItem_TEXT.ObjectMake_LABEL_THUMB(MyCharacter._myCharacter.transform.position + new Vector3(0, 0, -0), false, _text, _itemIndex);
	}
	public void ItemDeleteText(string _text, int _itemIndex, float _delay)
	{
		StartCoroutine(_itemDeleteText(_text, _itemIndex, _delay));
	}
	IEnumerator _itemDeleteText (string _text, int _itemIndex, float _delay) {
		
		// Unlike the drop label, the delete label's delay does not touch the stack counter.
		yield return new WaitForSeconds(_delay);
		
		ItemDeleteText(_text, _itemIndex);
	}
}//ItemManager
