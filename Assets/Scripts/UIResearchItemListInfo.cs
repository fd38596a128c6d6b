/*
 * Drives one row of the research reward list. SetItemListInfo fills the row's icon, name label and
 * one of three get buttons from an item index, an amount and a button type. GetResearchItem
 * handles the press in one of three ways: it advances a numbered research story state (indices 11,
 * 12, 21, 22, 37, 43, 46), it marks a recipe as obtained, or it puts the item into the inventory.
 * Each state it sets is written both to UIResearchMng's static arrays and to the matching
 * persisted RSC_ property. Unless the inventory is full, the row then slides left, and
 * ItemListGridReset hides it and repositions the parent grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResearchItemListInfo : MonoBehaviour
{
    /// <summary>
    /// Parent list; its _gridItemList is repositioned when this row hides itself.
    /// </summary>
    public UIResearchItemList _uiResearchItemList;
    /// <summary>
    /// Gem get button. SetItemListInfo clears its iGetItemIndex on every call and sets it to the
    /// item index only for button type 2.
    /// </summary>
    public UIResearchGetBTN _uiResearchGetBTN_GEM;

    public UISprite sprite_ItemImage;
    public UILabel lbl_ItemName;

    public GameObject g_GetButton_Normal;
    public GameObject g_GetButton_Video;
    public GameObject g_GetButton_Gem;

    public GameObject g_PaperItem01;

    public TweenPosition _tweenPosition;

    /// <summary>
    /// Row slot number counted from 1: slot n is placed at y = -90*(n-1), so slot 3 sits at y =
    /// -180.
    /// </summary>
    public int iListFlowNum;
    public int iItemIndex;
    /// <summary>
    /// Drives the label and, for indices of 5000 and above, the stack size added. -1 or less gives
    /// a recipe-book label, 0 gives the bare name, and a positive value gives "x n".
    /// </summary>
    public int iItemAmount;

	#region View-Controller

	/// <summary>
	/// 연구 결과 아이템의 버튼 이벤트
	/// </summary>
	public void GetResearchItem()
	{
		//11.폐허농장, 찢어진 쪽지
		if(iItemIndex == 11 && UIResearchMng.m_iResearch_State_Index[11] == 0)
		{
			// Each story branch needs an exact prior state. When the state does not match, control
			// reaches the final else and the index is handled like an ordinary item.
			UIResearchMng.m_iResearch_State_Index[11] = 1;
			// The array holds the in-memory state and the property stores it through
			// EncryptedPlayerPrefs. Both are written so they stay equal.
			UIResearchMng.RSC_STATE_INDEX_11 = UIResearchMng.m_iResearch_State_Index[11];
			UIResearchMng.m_iResearch_ItemState[11] = 1;
			UIResearchMng.RSC_ITEM_STATE_11 = 1;
			
			GameManager._gameManager._researchManager.g_ResearchCollider[11].SetActive(true);
			
			UIManager._uiManager._uiPhoneManager.SetPhoneMainGo();
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(11);
		}
		//12.폐허농장, 낡은 지도
		else if(iItemIndex == 12 && UIResearchMng.m_iResearch_State_Index[11] == 2)
		{
			// Item 12 needs state 11 at 2 and moves it to 3. Items 22 and 37 likewise need states
			// 21 and 31 at 3 and move them to 4.
			UIResearchMng.m_iResearch_State_Index[11] = 3;
			UIResearchMng.RSC_STATE_INDEX_11 = UIResearchMng.m_iResearch_State_Index[11];
			
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(11);
		}
		//21.그루터기, 찢어진 쪽지
		else if(iItemIndex == 21 && UIResearchMng.m_iResearch_State_Index[21] == 0)
		{
			UIResearchMng.m_iResearch_State_Index[21] = 1;
			UIResearchMng.RSC_STATE_INDEX_21 = UIResearchMng.m_iResearch_State_Index[21];
			UIResearchMng.m_iResearch_ItemState[21] = 1;
			UIResearchMng.RSC_ITEM_STATE_21 = 1;
			
			UIManager._uiManager._uiPhoneManager.SetPhoneMainGo();
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(21);
		}
		//22.그루터기, 낡은 지도
		else if(iItemIndex == 22 && UIResearchMng.m_iResearch_State_Index[21] == 3)
		{
			UIResearchMng.m_iResearch_State_Index[21] = 4;
			UIResearchMng.RSC_STATE_INDEX_21 = UIResearchMng.m_iResearch_State_Index[21];
			
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(21);
		}
		//37.폐광, 낡은 지도
		else if(iItemIndex == 37 && UIResearchMng.m_iResearch_State_Index[31] == 3)
		{
			UIResearchMng.m_iResearch_State_Index[31] = 4;
			UIResearchMng.RSC_STATE_INDEX_31 = UIResearchMng.m_iResearch_State_Index[31];
			
			UIManager._uiManager._uiPhoneManager.SetPhoneMainGo();
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(31);
		}

		//43.대피소 캐비닛, 찢어진 설계도면
		else if(iItemIndex == 43)
		{
			// Unlike the other story items, index 43 has no state check, so every press sets state
			// 41 to 4 and marks item flag 42.
			UIResearchMng.m_iResearch_State_Index[41] = 4;
			
			UIResearchMng.RSC_STATE_INDEX_41 = UIResearchMng.m_iResearch_State_Index[41];
			UIResearchMng.m_iResearch_ItemState[42] = 1;
			UIResearchMng.RSC_ITEM_STATE_42 = 1;
			
			UIManager._uiManager._uiPhoneManager.SetPhoneMainGo();
			UIManager._uiManager._researchManager.g_Phone_PaperNotice_41.SetActive(true);
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(41);
		}

		//46.대피소 캐비닛, 낡은 지도
		else if(iItemIndex == 46 && UIResearchMng.m_iResearch_State_Index[41] == 4)
		{
			// Only works after item 43 has put state 41 at 4, and moves it to 5.
			UIResearchMng.m_iResearch_State_Index[41] = 5;
			UIResearchMng.RSC_STATE_INDEX_41 = UIResearchMng.m_iResearch_State_Index[41];
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(41);
		}
		else
		{
			// These listed indices call ShowGetRecipeNotice with the index, some after setting an
			// item flag. None of them goes through the inventory calls below.
			if(iItemIndex == 6101)
			{
				UIResearchMng.m_iResearch_ItemState[15] = 1;
				UIResearchMng.RSC_ITEM_STATE_15 = 1;
				UIManager._uiManager.ShowGetRecipeNotice(iItemIndex);
			}
			else if(iItemIndex == 2101)
			{
				UIResearchMng.m_iResearch_ItemState[14] = 1;
				UIResearchMng.RSC_ITEM_STATE_14 = 1;
				UIManager._uiManager.ShowGetRecipeNotice(iItemIndex);
			}
			else if(iItemIndex == 6103)
			{
				UIManager._uiManager.ShowGetRecipeNotice(iItemIndex);
			}
			else if(iItemIndex == 9002)
			{
				UIManager._uiManager.ShowGetRecipeNotice(iItemIndex);
			}
			else if(iItemIndex == 2103)
			{
				UIResearchMng.m_iResearch_ItemState[49] = 1;
				UIResearchMng.RSC_ITEM_STATE_49 = 1;
				UIManager._uiManager.ShowGetRecipeNotice(iItemIndex);
			}
			else if(iItemIndex < 5000) // 무기와 옷류
			{
				// Indices below 5000 are written into a single slot through SetInventoryValue,
				// ignoring iItemAmount. Item types 5 and 6 use the costume slot search, all other
				// types the general one.
				if(ItemTable.GetItemType(iItemIndex) == 5 || ItemTable.GetItemType(iItemIndex) == 6)  // 옷류 구분
				{
					// 헤드라이트
					if(iItemIndex == 2108)
					{
						UIResearchMng.m_iResearch_ItemState[22] = 1; 
						UIResearchMng.RSC_ITEM_STATE_22 = 1;

						// Refills the headlight to its maximum and stores the value truncated by
						// the int cast; for example, 120.7 becomes 120.
						MyCharacter.m_fHeadLightDuration = MyCharacter.m_fHeadLightMAXDuration;
						UIInventory.HEADLIGHT_DURA = (int)MyCharacter.m_fHeadLightMAXDuration;
					}
					// 7시리즈 정장 응급처치상자
					else if(iItemIndex == 2001)
					{
						UIResearchMng.m_iResearch_ItemState[23] = 1;
						UIResearchMng.RSC_ITEM_STATE_23 = 1;
					}
					else if(iItemIndex == 2112)
					{
						//심팬즈 살찐드림 남성의상 3차
					}

					InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition_COSTUME(), ItemTable.m_sItemValue(iItemIndex));
				}
				else
				{
					// Returning here also skips the quick slot refresh and the slide tween, so
					// with no free slot the row stays on screen.
					if(!InventoryData.GetCheckEmptyInventory_NoAmountItem())
					{
						GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
						return;
					}
					InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(iItemIndex));
				}
				GameManager._gameManager._itemManager.ItemDropText(ItemTable.GetItemName(iItemIndex) + "", iItemIndex, 0);
			}
			else
			{
				// SetItemAmountInventory reports whether the stack fit. On false, only the toast
				// is shown and the method returns before the tween.
				if(!InventoryData.SetItemAmountInventory(iItemIndex, iItemAmount))
				{
					GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
					return;
				}

				// 15.넝쿨막기, 넝쿨제거제
				if(UIResearchMng.m_iResearchIndex == 11)
				{
					// 리서치 아이템 텍스트용 변수 저장
					if(iItemIndex == 5057)
					{
						// These flags depend on the current research spot (m_iResearchIndex) as
						// well as on the item. Index 5001 sets flag 24 at spot 21 but flag 47 at
						// spot 44.
						UIResearchMng.m_iResearch_ItemState[12] = 1;
						UIResearchMng.RSC_ITEM_STATE_12 = 1;
					}
					// 16.덫,청록색 알약제작책
					else if(iItemIndex == 6011)
					{
						UIResearchMng.m_iResearch_ItemState[13] = 1;
						UIResearchMng.RSC_ITEM_STATE_13 = 1;
					}
				}
				// 23.낡은문, 배터리
				else if(UIResearchMng.m_iResearchIndex == 21)
				{
					if(iItemIndex == 5001)
					{
						UIResearchMng.m_iResearch_ItemState[24] = 1;
						UIResearchMng.RSC_ITEM_STATE_24 = 1;
					}
				}
				// 43.대피소 캐비닛, 집파리 살충제 제작서
				else if(UIResearchMng.m_iResearchIndex == 43)
				{
					if(iItemIndex == 6091)
					{
						UIResearchMng.m_iResearch_ItemState[43] = 1;
						UIResearchMng.RSC_ITEM_STATE_43 = 1;
					}
				}
				// 44.대피소 캐비닛, 녹슨 배터리, 방사능 제거제 제작서-2
				else if(UIResearchMng.m_iResearchIndex == 44)
				{
					if(iItemIndex == 5001)
					{
						UIResearchMng.m_iResearch_ItemState[47] = 1;
						UIResearchMng.RSC_ITEM_STATE_47 = 1;
					}
					else if(iItemIndex == 6093)
					{
						UIResearchMng.m_iResearch_ItemState[48] = 1;
						UIResearchMng.RSC_ITEM_STATE_48 = 1;
					}
				}
				// The amount is appended to the name; for example, amount 3 shows " x3".
				GameManager._gameManager._itemManager.ItemDropText(ItemTable.GetItemName(iItemIndex) + " x" + iItemAmount, iItemIndex, 0);
			}
			// Runs after every non-story reward that did not return early, so the quick slots
			// reflect the changed inventory.
			UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		}
		
		// Slides the row from x = 0 to x = -335 at its current height. ResetToBeginning restarts
		// the tween from its start even if it ran before.
		_tweenPosition.from = new Vector3(0.0f, this.transform.localPosition.y, 0.0f);
		_tweenPosition.to = new Vector3(-335,this.transform.localPosition.y, 0.0f);
		_tweenPosition.enabled = true;
		_tweenPosition.ResetToBeginning();
	}
	
	public void ItemListGridReset()
	{
		// The row is deactivated before Reposition, so the grid layout is computed after the hide.
		this.gameObject.SetActive(false);
		_uiResearchItemList._gridItemList.Reposition();
	}
	
	public void SetItemListInfo(int _itemIndex, int _itemAmount, int _getButtonType)
	{
		if(_getButtonType == 2)
		{
			// Type 2 rows register themselves as the current gem row and show the price from
			// GetGemPrice.
			UIResearchItemList._currentResearchItemListInfo = this.GetComponent<UIResearchItemListInfo>();
			_uiResearchGetBTN_GEM.lbl_GemPrice.text = "x " + UIResearchItemList.GetGemPrice(_itemIndex);
		}
		
		iItemIndex = _itemIndex;
		iItemAmount = _itemAmount;
		// Cleared for every row and set again at the end only for gem rows, so a reused row never
		// keeps an old gem target.
		_uiResearchGetBTN_GEM.iGetItemIndex = 0;

		// Slot 1 gives y = 0 and slot 2 gives y = -90.
		this.transform.localPosition = new Vector3(0,(float)((-90*(iListFlowNum-1))),0);
		this.gameObject.SetActive(true);
		
		// The paper image is off by default. Story indices turn it on and clear the sprite, while
		// other items use the table's sprite.
		g_PaperItem01.SetActive(false);
		
		if(_itemIndex == 11)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "낡은 쪽지";
		}
		else if(_itemIndex == 12)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "낡은 지도";
		}
		else if(_itemIndex == 21)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "찢어진 쪽지";
		}
		else if(_itemIndex == 22)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "낡은 지도";
		}
		else if(_itemIndex == 37)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "낡은 지도";
		}
		else if(_itemIndex == 43)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "찢어진설계도";
		}
		else if(_itemIndex == 46)
		{
			sprite_ItemImage.spriteName = string.Empty;
			g_PaperItem01.SetActive(true);
			lbl_ItemName.text = "낡은 지도";
		}
		else
		{
			ItemTable.GetItemSpriteSetting(sprite_ItemImage, _itemIndex);
			// -1 or less appends a line break and the recipe-book suffix, a positive amount
			// appends " x n", and zero shows the name alone.
			if(_itemAmount <= -1)
			{
				lbl_ItemName.text = ItemTable.GetItemName(_itemIndex) + "\n제작서";
			}
			else if(_itemAmount > 0)
			{
				lbl_ItemName.text = ItemTable.GetItemName(_itemIndex) + " x " + _itemAmount;
			}
			else
			{
				lbl_ItemName.text = ItemTable.GetItemName(_itemIndex) + "";
			}

		}
		
		// All three buttons are hidden first, so exactly one ends up visible for types 0–2 and
		// none for any other type.
		g_GetButton_Normal.SetActive(false);
		g_GetButton_Video.SetActive(false);
		g_GetButton_Gem.SetActive(false);
		if(_getButtonType == 0)
		{
			g_GetButton_Normal.SetActive(true);
		}
		else if(_getButtonType == 1)
		{
			g_GetButton_Video.SetActive(true);
		}
		else if(_getButtonType == 2)
		{
			g_GetButton_Gem.SetActive(true);
			_uiResearchGetBTN_GEM.iGetItemIndex = _itemIndex;
		}
	}

	#endregion
}
