/*
 * Runs cooking at buildings in five numbered slots. A slot's dish and finished flag persist
 * through EncryptedPlayerPrefs, while the remaining and elapsed times live only in _COOK_INFO.
 * Awake restores saved slots and restarts their timers. Cooking consumes materials and starts a
 * per-slot coroutine, _Cooking counts down while that slot's campfire gauge has fuel and then
 * marks the slot finished, and CookReceive moves the dish into the inventory and empties the slot.
 * Slot numbers are 1-based (buildNumberCount) and are shifted down by one to index every per-slot
 * array.
 */
using UnityEngine;
using System.Collections;

public class UICookMng : MonoBehaviour
{
	[HideInInspector]
	public BuildInfo _CurrentBonFire;
	public UICookInfo[] _UICookInfo;

    /// <summary>
    /// Per-slot state. COOK_INDEX is the dish item index, with 0 meaning empty. COOK_STARTTIME is
    /// the time still remaining, COOK_CURRENTTIME is the time already cooked, and COOK_COMPLETE
    /// becomes 1 once the dish is finished.
    /// </summary>
    public struct COOK_INFO
	{
		public int COOK_INDEX;
		public float COOK_STARTTIME;
		public float COOK_CURRENTTIME;
		public int COOK_COMPLETE;
	}
	/// <summary>
	/// Five entries, one for each pair of saved keys below. The three button arrays must hold at
	/// least five elements because CookBtnStateChange walks all of them with this length.
	/// </summary>
	public COOK_INFO[] _COOK_INFO = new COOK_INFO[5];
	public GameObject[] g_CookBTN_EMPTY;
	public GameObject[] g_CookBTN_START;
	public GameObject[] g_CookBTN_COMPLETE;
	public UISprite[] Sprt_CookingGauge;
	public UILabel[] lbl_CookingGaugeText;
	public UISprite[] Sprt_CookingItem_START;
	public UISprite[] Sprt_CookingItem_COMPLETE;
	public UIScrollView _ScrollView_CookList;
	/// <summary>
	/// Holds the running timer for each slot so that starting the same slot again can stop the
	/// previous one.
	/// </summary>
	public IEnumerator[] Cou_Cooking = new IEnumerator[5];
	
	#region ▶▶▶▶▶PLAYER PREFS◀◀◀◀◀
	/// <summary>
	/// Each slot has two keys, the dish index and the finished flag. The rest of the class treats a
	/// stored 0 as an empty or unfinished slot.
	/// </summary>
	public static int COOKING_INDEX_01
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_INDEX_01"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_INDEX_01", value); }
	}
	public static int COOKING_INDEX_02
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_INDEX_02"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_INDEX_02", value); }
	}
	public static int COOKING_INDEX_03
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_INDEX_03"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_INDEX_03", value); }
	}
	public static int COOKING_INDEX_04
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_INDEX_04"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_INDEX_04", value); }
	}
	public static int COOKING_INDEX_05
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_INDEX_05"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_INDEX_05", value); }
	}
	
	public static int COOKING_COMPLETE_01
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_COMPLETE_01"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_COMPLETE_01", value); }
	}
	public static int COOKING_COMPLETE_02
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_COMPLETE_02"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_COMPLETE_02", value); }
	}
	public static int COOKING_COMPLETE_03
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_COMPLETE_03"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_COMPLETE_03", value); }
	}
	public static int COOKING_COMPLETE_04
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_COMPLETE_04"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_COMPLETE_04", value); }
	}
	public static int COOKING_COMPLETE_05
	{ 
		get { return EncryptedPlayerPrefs.GetInt ("COOKING_COMPLETE_05"); }
		set { EncryptedPlayerPrefs.SetInt  ("COOKING_COMPLETE_05", value); }
	}
	/// <summary>
	/// The setters silently ignore slot numbers outside 1..5, and the getters return 0 for them.
	/// </summary>
	public static void SetCookingIndex_SAVE(int _number, int _itemIndex)
	{
		switch(_number)
		{
		case 1:		COOKING_INDEX_01 = _itemIndex;		break;
		case 2:		COOKING_INDEX_02 = _itemIndex;		break;
		case 3:		COOKING_INDEX_03 = _itemIndex;		break;
		case 4:		COOKING_INDEX_04 = _itemIndex;		break;
		case 5:		COOKING_INDEX_05 = _itemIndex;		break;
		}
	}
	public static int GetCookingIndex_SAVE(int _number)
	{
		switch(_number)
		{
		case 1:		return COOKING_INDEX_01;
		case 2:		return COOKING_INDEX_02;
		case 3:		return COOKING_INDEX_03;
		case 4:		return COOKING_INDEX_04;
		case 5:		return COOKING_INDEX_05;
		}
		return 0;
	}
	public static void SetCookingComplete_SAVE(int _number, int _completeCount)
	{
		switch(_number)
		{
		case 1:		COOKING_COMPLETE_01 = _completeCount;		break;
		case 2:		COOKING_COMPLETE_02 = _completeCount;		break;
		case 3:		COOKING_COMPLETE_03 = _completeCount;		break;
		case 4:		COOKING_COMPLETE_04 = _completeCount;		break;
		case 5:		COOKING_COMPLETE_05 = _completeCount;		break;
		}
	}
	public static int GetCookingComplete_SAVE(int _number)
	{
		switch(_number)
		{
		case 1:		return COOKING_COMPLETE_01;
		case 2:		return COOKING_COMPLETE_02;
		case 3:		return COOKING_COMPLETE_03;
		case 4:		return COOKING_COMPLETE_04;
		case 5:		return COOKING_COMPLETE_05;
		}
		return 0;
	}
	#endregion
	
	/// <summary>
	/// Restoring here makes _COOK_INFO ready before Start shows finish effects and before any UI
	/// call reads it.
	/// </summary>
	private void Awake()
	{
		GetSaveData();
	}

	private void Start()
	{
		// Slots restored as finished get their completion effect again, with a 0.15 delay
		// argument.
		for(int i=0; i<_COOK_INFO.Length; ++i)
		{
			if(_COOK_INFO[i].COOK_COMPLETE > 0)
				BuildManager._buildManager.ShowCompleteEffect_Cook(i, 0.15f);
		}
	}

	public void OnEnableInit()
	{
		int haveAmount = 0;
		int itemIndex = 0;
		for(int i=0; i<_UICookInfo.Length; ++i)
		{
			for(int j=0; j<_UICookInfo[i].Lb_MatAmount.Length; ++j)
			{
				// Rows of the grill material tables line up with _UICookInfo rows, and columns
				// line up with that row's material labels. For example, holding 2 of a needed 3
				// shows "2/3" in red, while 3 or more shows white.
				itemIndex = ItemTable.m_iGrillCookMatIndex[i,j];
				haveAmount = ItemData.GetItemIndex(itemIndex);
				_UICookInfo[i].Lb_MatAmount[j].text = haveAmount + "/" + ItemTable.m_iGrillCookMatAmount[i,j];
				if(haveAmount >= ItemTable.m_iGrillCookMatAmount[i,j])
					_UICookInfo[i].Lb_MatAmount[j].color = Color.white;
				else
					_UICookInfo[i].Lb_MatAmount[j].color = new Color(0.84313726f,0.19607843f,0.19607843f);

				// Shows the trained cooking time with one decimal, such as 7.9.
				_UICookInfo[i].lbl_CookMakingTime.text = "완성시간 : " + GetMakingCraftTime(_UICookInfo[i].iCookItemIndex).ToString("F1") + "초";
			}
		}
		// All rows are hidden first. Build item 7001 then shows only the first three rows, 7003
		// shows every row, and any other build index leaves them all hidden.
		for(int i=0; i<_UICookInfo.Length; ++i)
			_UICookInfo[i].gameObject.SetActive(false);

		if(MyCharacter._myCharacter._currectTargetBuildInfo.Itemindex == 7001)
		{
			for(int i=0; i<3; ++i)
				_UICookInfo[i].gameObject.SetActive(true);

			_ScrollView_CookList.ResetPosition();
		}
		else if(MyCharacter._myCharacter._currectTargetBuildInfo.Itemindex == 7003)
		{
			for(int i=0; i<_UICookInfo.Length; ++i)
				_UICookInfo[i].gameObject.SetActive(true);
		}
		
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
	}

	/// <summary>
	/// Only the dish and the finished flag are saved, so a slot that was still cooking restarts
	/// from its full trained time rather than from where it stopped.
	/// </summary>
	private void GetSaveData()
	{
		for(int i=0; i<_COOK_INFO.Length; ++i)
		{
			int itemIndex = GetCookingIndex_SAVE(i+1);
			if(itemIndex > 0 )
			{
				_COOK_INFO[i].COOK_INDEX = itemIndex;
				_COOK_INFO[i].COOK_COMPLETE = GetCookingComplete_SAVE(i+1);
				Cooking_SAVE(i+1);
			}
		}
	}
	
	/// <summary>
	/// Resets one 1-based slot both in memory and in the saved keys.
	/// </summary>
	public void ClearSaveData(int _numberCount)
	{
		_COOK_INFO[_numberCount-1].COOK_INDEX = 0;
		_COOK_INFO[_numberCount-1].COOK_COMPLETE = 0;
		_COOK_INFO[_numberCount-1].COOK_STARTTIME = 0f;
		_COOK_INFO[_numberCount-1].COOK_CURRENTTIME = 0f;
		SetCookingIndex_SAVE(_numberCount, 0);
		SetCookingComplete_SAVE(_numberCount, 0);
	}
	
	/// <summary>
	/// Starts the timer for a slot from its _COOK_INFO. A finished slot gets zero time, so its
	/// coroutine skips the loop and runs the completion steps at once. A slot with no dish only
	/// refreshes its buttons.
	/// </summary>
	public void Cooking_SAVE(int numberCount)
	{
		int cookItemIndex = _COOK_INFO[numberCount-1].COOK_INDEX;
		Sprt_CookingItem_START[numberCount-1] = ItemTable.GetItemSpriteSetting(Sprt_CookingItem_START[numberCount-1], cookItemIndex);
		Sprt_CookingItem_COMPLETE[numberCount-1] = ItemTable.GetItemSpriteSetting(Sprt_CookingItem_COMPLETE[numberCount-1], cookItemIndex);
		
		float cookTime = 0f;

		if(_COOK_INFO[numberCount-1].COOK_COMPLETE >= 1)
			cookTime = 0f;
		else if(cookItemIndex > 0)
			cookTime = GetMakingCraftTime(cookItemIndex);
		else
		{
			_COOK_INFO[numberCount-1].COOK_INDEX = 0;
			CookBtnStateChange(numberCount);
			return;
		}

		_COOK_INFO[numberCount-1].COOK_STARTTIME = cookTime;
		Cou_Cooking[numberCount-1] = _Cooking(numberCount);
		if(Cou_Cooking[numberCount-1] != null)
			StopCoroutine(Cou_Cooking[numberCount-1]);
		
		StartCoroutine(Cou_Cooking[numberCount-1]);	
		CookBtnStateChange(numberCount);
	}
	
	/// <summary>
	/// Starts cooking ItemIndex in the targeted building's slot. _cookFlowNum selects the row in
	/// the grill material tables. Every needed material is checked before any is deducted, so a
	/// failed check leaves the inventory unchanged.
	/// </summary>
	public void Cooking(int _cookFlowNum, int ItemIndex)
	{
		_CurrentBonFire = MyCharacter._myCharacter._currectTargetBuildInfo;

		int numberCount = _CurrentBonFire.buildNumberCount;
		
		// These three dishes need only the material in column 0.
		if(ItemIndex == 5007 || ItemIndex == 5008 || ItemIndex == 5009)
		{
			matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,0]);
			if(matHaveAmount[0] < ItemTable.m_iGrillCookMatAmount[_cookFlowNum,0])
			{
				GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다","red");
				return;
			}
	
	
			// The amount is lowered both in ItemData and in the inventory list.
			ItemData.SetItemIndex(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,0],matHaveAmount[0] - ItemTable.m_iGrillCookMatAmount[_cookFlowNum,0]);
			InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,0], ItemTable.m_iGrillCookMatAmount[_cookFlowNum,0]);

		}
		else
		{
			matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,0]);
			if(matHaveAmount[0] < ItemTable.m_iGrillCookMatAmount[_cookFlowNum,0])
			{
				GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다","red");
				return;
			}
			
			matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,1]);
			if(matHaveAmount[1] < ItemTable.m_iGrillCookMatAmount[_cookFlowNum,1])
			{
				GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다","red");
				return;
			}
	
			ItemData.SetItemIndex(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,0],matHaveAmount[0] - ItemTable.m_iGrillCookMatAmount[_cookFlowNum,0]);
			InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,0], ItemTable.m_iGrillCookMatAmount[_cookFlowNum,0]);

			ItemData.SetItemIndex(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,1],matHaveAmount[1] - ItemTable.m_iGrillCookMatAmount[_cookFlowNum,1]);
			InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iGrillCookMatIndex[_cookFlowNum,1], ItemTable.m_iGrillCookMatAmount[_cookFlowNum,1]);
		}
		// Refreshes the material counts now that the deduction is done.
		OnEnableInit ();


		Sprt_CookingItem_START[numberCount-1] = ItemTable.GetItemSpriteSetting(Sprt_CookingItem_START[numberCount-1], ItemIndex);
		Sprt_CookingItem_COMPLETE[numberCount-1] = ItemTable.GetItemSpriteSetting(Sprt_CookingItem_COMPLETE[numberCount-1], ItemIndex);
		_COOK_INFO[numberCount-1].COOK_INDEX = ItemIndex;
		SetCookingIndex_SAVE(_CurrentBonFire.buildNumberCount, _COOK_INFO[numberCount-1].COOK_INDEX);
		
		float MakingCraftTime = GetMakingCraftTime(ItemIndex);
		_COOK_INFO[numberCount-1].COOK_STARTTIME = MakingCraftTime;
		// Stops any timer already running in this slot so that two coroutines never count down the
		// same entry.
		if(Cou_Cooking[numberCount-1] != null)
			StopCoroutine(Cou_Cooking[numberCount-1]);
		Cou_Cooking[numberCount-1] = _Cooking(numberCount);

		StartCoroutine(Cou_Cooking[numberCount-1]);	
		CookBtnStateChange(numberCount);

		UIManager._uiManager.CloseCookUI();
	}

	/// <summary>
	/// Counts a slot down in real time, but only while the matching campfire's gauge is above zero.
	/// When the countdown ends, the slot is marked finished and saved. A slot number of 0 or below
	/// ends the coroutine immediately.
	/// </summary>
	public IEnumerator _Cooking(int __numberCount)
	{
		if(__numberCount <= 0)
			yield break;
		
		bool TempNeededFireFlag = false;
		
		while(_COOK_INFO[__numberCount-1].COOK_STARTTIME > 0f)
		{
			if(BuildManager._CompleteBuildObject_Campfire[__numberCount-1]._campFireGauge.sprite_Gauge.fillAmount > 0.0f)
			{
				_COOK_INFO[__numberCount-1].COOK_STARTTIME -= Time.deltaTime;
				_COOK_INFO[__numberCount-1].COOK_CURRENTTIME += Time.deltaTime;
			}
			else if(!TempNeededFireFlag)
			{				
				TempNeededFireFlag = true;
				UIManager._uiManager.PlayerText("불이 필요해");
			}
			// Progress is elapsed time over the full trained time. For example, 3.95 of 7.9 gives
			// a fill of 0.5, shown as "50%".
			Sprt_CookingGauge[__numberCount-1].fillAmount = _COOK_INFO[__numberCount-1].COOK_CURRENTTIME / GetMakingCraftTime(_COOK_INFO[__numberCount-1].COOK_INDEX);
			lbl_CookingGaugeText[__numberCount-1].text = (int)(Sprt_CookingGauge[__numberCount-1].fillAmount * 100f) + "%";
			// A bool is not a wait instruction, so the loop resumes on the next frame.
			yield return _COOK_INFO[__numberCount-1].COOK_STARTTIME > 0f;
		}
		
		// Clears the timers before flagging the slot finished, so CookReceive sees no remaining
		// time.
		_COOK_INFO[__numberCount-1].COOK_CURRENTTIME = 0f;
		_COOK_INFO[__numberCount-1].COOK_STARTTIME = 0f;
		
		BuildManager._buildManager.ShowCompleteEffect_Cook(__numberCount-1, 0f);
		_COOK_INFO[__numberCount-1].COOK_COMPLETE = 1;
		SetCookingComplete_SAVE(__numberCount, _COOK_INFO[__numberCount-1].COOK_COMPLETE);
		CookBtnStateChange(__numberCount);
	}
	
	/// <summary>
	/// Collects a finished dish from the targeted slot once its remaining time is 0 or less.
	/// ButtonPos places the floating name-and-count label.
	/// </summary>
	public void CookReceive(Vector3 ButtonPos)
	{
		_CurrentBonFire = MyCharacter._myCharacter._currectTargetBuildInfo;

		int numberCount = _CurrentBonFire.buildNumberCount;
		
		if(_COOK_INFO[numberCount-1].COOK_INDEX > 0 && _COOK_INFO[numberCount-1].COOK_STARTTIME <= 0f)
		{
			int _itemIndex = _COOK_INFO[numberCount-1].COOK_INDEX;
			
			// If the inventory cannot take the dish, the slot keeps it and its finished state.
			if(!InventoryData.SetItemAmountInventory(_itemIndex, 1))
			{
				UIManager._uiManager.PlayerText("공간이 부족해..");
				return;
			}
			
			string _costText = ItemTable.GetItemName(_itemIndex) + "x1";
			UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(new Vector3(ButtonPos.x, ButtonPos.y, ButtonPos.z), false, _costText, _itemIndex);
			_COOK_INFO[numberCount-1].COOK_INDEX = 0;
			SetCookingIndex_SAVE(numberCount, _COOK_INFO[numberCount-1].COOK_INDEX);
			_COOK_INFO[numberCount-1].COOK_STARTTIME = 2f;
			
			_COOK_INFO[numberCount-1].COOK_COMPLETE = 0;
			SetCookingComplete_SAVE(numberCount, _COOK_INFO[numberCount-1].COOK_COMPLETE);
			BuildManager._buildManager.HideCompleteEffect_Cook(numberCount-1, 0f);
			CookBtnStateChange(numberCount);
			// Adds one to achievement entry 10 and saves the achievement data.
			UIManager._uiManager._ArchieveMng.ArchievementsInfo[10].CurrentCondition++;
			UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA();

			// Advances the tutorial counter only for dish 5007 while the tutorial is at step 9.
			if(_itemIndex == 5007 && TutorialManager.m_iTutorialIndex == 9)
			{
				TutorialManager.m_iTutorialValue[8]++;
				TutorialManager.TUTORIAL_VALUE_08 = TutorialManager.m_iTutorialValue[8];
				GameManager._gameManager._tutorialManager.SetTutorial();
			}
		}
	}
	
	/// <summary>
	/// Redraws the buttons for one slot. It returns early when a different building is targeted,
	/// and proceeds when there is no target. All fifteen buttons are hidden first, so only this
	/// slot's single state stays visible.
	/// </summary>
	public void CookBtnStateChange(int _numberCount)
	{
		if(MyCharacter._myCharacter._currectTargetBuildInfo != null)
		{
			if (MyCharacter._myCharacter._currectTargetBuildInfo.buildNumberCount != _numberCount) {
				return;
			}
		}
		
		int itemIndex = _COOK_INFO[_numberCount - 1].COOK_INDEX;
		
		for(int i=0; i<_COOK_INFO.Length; ++i)
		{
			g_CookBTN_EMPTY[i].SetActive(false);
			g_CookBTN_START[i].SetActive(false);
			g_CookBTN_COMPLETE[i].SetActive(false);
		}

		// Priority runs finished, then cooking (any dish set), then empty.
		if(_COOK_INFO[_numberCount-1].COOK_COMPLETE >= 1)
			g_CookBTN_COMPLETE[_numberCount-1].SetActive(true);
		else if(itemIndex >= 1)
			g_CookBTN_START[_numberCount-1].SetActive(true);
		else
			g_CookBTN_EMPTY[_numberCount-1].SetActive(true);
	}
	
	/// <summary>
	/// Reduces the table crafting time by 7% per level of training entry 301. For example, a
	/// 10-second base at level 3 gives 10 - 10 × 0.21 = 7.9 seconds.
	/// </summary>
	public float GetMakingCraftTime(int _makingItemIndex)
	{
		float ReturnValue = 0f;
		float makingCraftTime = ItemTable.m_fCraftingTime(_makingItemIndex);
		ReturnValue = makingCraftTime - (makingCraftTime * (UITrainingManager.m_iTrainingLevel[301] * 0.07f));

		return ReturnValue;
	}
	
	/// <summary>
	/// Scratch counts of held materials for Cooking; only indices 0 and 1 are used.
	/// </summary>
	private int[] matHaveAmount = new int[3];
}
