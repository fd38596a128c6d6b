/*
 * Runs a three-slot crafting queue for a crafting stand. PlayCrafting checks and deducts materials
 * through ItemData and InventoryData, picks a slot in _CRAFT_ITEMDATA and starts per-slot
 * coroutines that count down each unit and raise its completed count. The receive methods move
 * completed units into the inventory and clear the slot once nothing is left. Each slot's item
 * index, ordered amount and completed count persist through EncryptedPlayerPrefs keys. Awake
 * reloads them and restarts the coroutines, but the unit in progress starts again from its full
 * craft time because ITEM_TIME is not saved.
 */
using System.Collections;
using UnityEngine;

public class UICraftStandMng : MonoBehaviour
{
	/// <summary>
	/// State of one making slot. ITEM_INDEX 0 marks the slot as free for GetSearchMakingSlot.
	/// ITEM_AMOUNT counts units ordered but not yet received, and ITEM_COMPLETE counts finished
	/// units not yet received. ITEM_TIME is the seconds left on the current unit, and
	/// ITEM_STARTTIME is the full time of one unit, used as the gauge denominator. Only the first
	/// three fields are saved.
	/// </summary>
	public struct CRAFT_ITEMDATA
	{
		public int ITEM_INDEX;

		public int ITEM_AMOUNT;

		public int ITEM_COMPLETE;

		public float ITEM_TIME;

		public float ITEM_STARTTIME;
	}

	/// <summary>
	/// One entry per making slot; entry i is stored under save slot number i + 1, and the save
	/// helpers only handle slots 1 to 3.
	/// </summary>
	public CRAFT_ITEMDATA[] _CRAFT_ITEMDATA = new CRAFT_ITEMDATA[3];

	/// <summary>
	/// UI rows for tab 1; row i shows craft flow number i + 1 and matches row i of the ItemTable
	/// "_01" arrays.
	/// </summary>
	public UICraftStandCraftInfo[] CraftStandInfo_01;

	/// <summary>
	/// UI rows for tab 2, matched to the ItemTable "_02" arrays the same way as tab 1.
	/// </summary>
	public UICraftStandCraftInfo[] CraftStandInfo_02;

	/// <summary>
	/// Progress and receive panels, indexed by making slot like _CRAFT_ITEMDATA.
	/// </summary>
	public UICraftStandCraftInfo[] CraftStandReceiveInfo;

	/// <summary>
	/// The countdown coroutine currently owned by each slot, kept so it can be stopped before a
	/// replacement is started.
	/// </summary>
	public IEnumerator[] Cou_CraftStandCraft = new IEnumerator[3];

	/// <summary>
	/// The "crafting" label animation per slot; CraftStandCrafting stops it when the slot's last
	/// unit finishes.
	/// </summary>
	public IEnumerator[] Cou_CraftText = new IEnumerator[3];

	/// <summary>
	/// Scratch buffer for held material counts during PlayCrafting; only entries 0 to 2 are
	/// written.
	/// </summary>
	private int[] matHaveAmount = new int[4];

	/// <summary>
	/// Number of unlocked making slots, 1 to 3, set by InitMakingSlot. PlayCrafting rejects any
	/// slot index at or above this value. The field is static, so every instance shares it.
	/// </summary>
	public static int m_iCraftStandMakingPassive;

	/// <summary>
	/// Per-slot time in seconds until the next material label may appear. ItemDeleteText adds to it
	/// and Cou_Update drains it by frame time, which staggers labels from quick repeated orders.
	/// </summary>
	private float[] fDeleteCraftMatDelay = new float[3];

	/// <summary>
	/// Saved item index of slot 1, where 0 means empty. Every get or set reads or writes
	/// EncryptedPlayerPrefs directly, with no cached value.
	/// </summary>
	public static int CRAFTING_INDEX_7021_01
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_INDEX_7021_01");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_INDEX_7021_01", value);
		}
	}

	public static int CRAFTING_INDEX_7021_02
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_INDEX_7021_02");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_INDEX_7021_02", value);
		}
	}

	public static int CRAFTING_INDEX_7021_03
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_INDEX_7021_03");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_INDEX_7021_03", value);
		}
	}

	/// <summary>
	/// Saved completed-unit count of slot 1; the _02 and _03 properties below follow the same
	/// pattern.
	/// </summary>
	public static int CRAFTING_COMPLETE_7021_01
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_COMPLETE_7021_01");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_COMPLETE_7021_01", value);
		}
	}

	public static int CRAFTING_COMPLETE_7021_02
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_COMPLETE_7021_02");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_COMPLETE_7021_02", value);
		}
	}

	public static int CRAFTING_COMPLETE_7021_03
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_COMPLETE_7021_03");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_COMPLETE_7021_03", value);
		}
	}

	/// <summary>
	/// Saved ordered-unit count of slot 1; it drops as units are received.
	/// </summary>
	public static int CRAFTING_AMOUNT_7021_01
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_AMOUNT_7021_01");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_AMOUNT_7021_01", value);
		}
	}

	public static int CRAFTING_AMOUNT_7021_02
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_AMOUNT_7021_02");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_AMOUNT_7021_02", value);
		}
	}

	public static int CRAFTING_AMOUNT_7021_03
	{
		get
		{
			return EncryptedPlayerPrefs.GetInt("CRAFTING_AMOUNT_7021_03");
		}
		set
		{
			EncryptedPlayerPrefs.SetInt("CRAFTING_AMOUNT_7021_03", value);
		}
	}

	/// <summary>
	/// Loads the saved slots in Awake so that Start already sees the restored completed counts.
	/// </summary>
	private void Awake()
	{
		GetSaveData();
	}

	private void Start()
	{
		// Shows the stand's completion effect if any restored slot has finished units; it is
		// called once per such slot.
		for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
		{
			if (_CRAFT_ITEMDATA[i].ITEM_COMPLETE > 0)
			{
				BuildManager._buildManager.ShowCompleteEffect(7021, 0.15f);
			}
		}
	}

	/// <summary>
	/// Recomputes the unlocked count, then opens slots 1 to count - 1, leaving slot 0 as it is. For
	/// example, a count of 3 opens slots 1 and 2. Slots beyond the count are not re-locked here.
	/// </summary>
	public void CraftStandInit()
	{
		InitMakingSlot();
		for (int i = 1; i < m_iCraftStandMakingPassive; i++)
		{
			if (!CraftStandReceiveInfo[i].Obj_MakingOpen.activeSelf)
			{
				CraftStandReceiveInfo[i].Obj_MakingOpen.SetActive(true);
			}
			if (CraftStandReceiveInfo[i].Obj_MakingLock.activeSelf)
			{
				CraftStandReceiveInfo[i].Obj_MakingLock.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Redraws every row of one tab as "held/need" labels, white when enough is held and red
	/// otherwise. It then reapplies each row's selected material variant and refreshes the quick
	/// slots. A tab value other than 1 or 2 only refreshes the quick slots.
	/// </summary>
	public void CraftStandInit_Materials(int _tapIndex)
	{
		int matIndex = 0;
		int needAmount = 0;
		int selectMatIndex = 0;
		if (_tapIndex == 1)
		{
			for (int i = 0; i < CraftStandInfo_01.Length; i++)
			{
				for (int j = 0; j < CraftStandInfo_01[i].Lb_MatAmount.Length; j++)
				{
					// Fixed materials: column j of row i gives both the material index and the
					// amount needed.
					matIndex = ItemTable.m_iCraftStandMatIndex_01[i, j];
					needAmount = ItemTable.m_iCraftStandMatNeed_01[i, j];
					if (ItemData.GetItemIndex(matIndex) >= needAmount)
					{
						CraftStandInfo_01[i].Lb_MatAmount[j].color = Color.white;
					}
					else
					{
						CraftStandInfo_01[i].Lb_MatAmount[j].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
					}
					CraftStandInfo_01[i].Lb_MatAmount[j].text = ItemData.GetItemIndex(matIndex) + "/" + needAmount;
				}
				// Selectable material variants. On tab 1 each variant is checked against the row's
				// column-0 need, so all variants cost the same.
				for (int k = 0; k < CraftStandInfo_01[i].lbl_AddMatAmount.Length; k++)
				{
					selectMatIndex = ItemTable.m_iCraftStandSelectMat_01[i, k];
					needAmount = ItemTable.m_iCraftStandMatNeed_01[i, 0];
					if (ItemData.GetItemIndex(selectMatIndex) >= needAmount)
					{
						CraftStandInfo_01[i].lbl_AddMatAmount[k].color = Color.white;
					}
					else
					{
						CraftStandInfo_01[i].lbl_AddMatAmount[k].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
					}
					CraftStandInfo_01[i].lbl_AddMatAmount[k].text = ItemData.GetItemIndex(selectMatIndex) + "/" + needAmount;
				}
				// A selection below 1 is reset to 1, because SetCraftStandMaterial subtracts 1 to
				// get the array column and 0 would index -1.
				if (CraftStandInfo_01[i]._craftStandCraftBtn.m_iSelectMatNumber <= 0)
				{
					CraftStandInfo_01[i]._craftStandCraftBtn.m_iSelectMatNumber = 1;
				}
				SetCraftStandMaterial(1, i + 1, CraftStandInfo_01[i]._craftStandCraftBtn.m_iSelectMatNumber);
			}
		}
		else if (_tapIndex == 2)
		{
			for (int i = 0; i < CraftStandInfo_02.Length; i++)
			{
				for (int j = 0; j < CraftStandInfo_02[i].Lb_MatAmount.Length; j++)
				{
					matIndex = ItemTable.m_iCraftStandMatIndex_02[i, j];
					needAmount = ItemTable.m_iCraftStandMatNeed_02[i, j];
					if (ItemData.GetItemIndex(matIndex) >= needAmount)
					{
						CraftStandInfo_02[i].Lb_MatAmount[j].color = Color.white;
					}
					else
					{
						CraftStandInfo_02[i].Lb_MatAmount[j].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
					}
					CraftStandInfo_02[i].Lb_MatAmount[j].text = ItemData.GetItemIndex(matIndex) + "/" + needAmount;
				}
				for (int k = 0; k < CraftStandInfo_02[i].lbl_AddMatAmount.Length; k++)
				{
					selectMatIndex = ItemTable.m_iCraftStandSelectMat_02[i, k];
					// Row index 4, which is craft flow 5, takes its need from the variant's own
					// column. This matches SetCraftStandMaterial and the flow 5 branch of
					// PlayCrafting.
					if (i == 4)
					{
						needAmount = ItemTable.m_iCraftStandMatNeed_02[i, k];
					}
					else
					{
						needAmount = ItemTable.m_iCraftStandMatNeed_02[i, 0];
					}
					if (ItemData.GetItemIndex(selectMatIndex) >= needAmount)
					{
						CraftStandInfo_02[i].lbl_AddMatAmount[k].color = Color.white;
					}
					else
					{
						CraftStandInfo_02[i].lbl_AddMatAmount[k].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
					}
					CraftStandInfo_02[i].lbl_AddMatAmount[k].text = ItemData.GetItemIndex(selectMatIndex) + "/" + needAmount;
				}
				if (CraftStandInfo_02[i]._craftStandCraftBtn.m_iSelectMatNumber <= 0)
				{
					CraftStandInfo_02[i]._craftStandCraftBtn.m_iSelectMatNumber = 1;
				}
				SetCraftStandMaterial(2, i + 1, CraftStandInfo_02[i]._craftStandCraftBtn.m_iSelectMatNumber);
			}
		}
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
	}

	/// <summary>
	/// Applies the chosen variant to one row: the output name and icon, the optional material icon
	/// and the first amount label. Flow and variant numbers are 1-based. For example, tab 1, flow
	/// 3, variant 2 reads item and material from [2,1] and the need from [2,0].
	/// </summary>
	public void SetCraftStandMaterial(int _tapIndex, int _craftFlowIndex, int _selectMatFlowNum)
	{
		if (_tapIndex == 1)
		{
			int craftItemIndex = ItemTable.m_iCraftStandItemIndex_01[_craftFlowIndex - 1, _selectMatFlowNum - 1];
			int selectMatIndex = ItemTable.m_iCraftStandSelectMat_01[_craftFlowIndex - 1, _selectMatFlowNum - 1];
			int needAmount = ItemTable.m_iCraftStandMatNeed_01[_craftFlowIndex - 1, 0];
			// string.Concat with a single argument just returns that value as a string.
			CraftStandInfo_01[_craftFlowIndex - 1].Lb_CraftItemName.text = string.Concat(ItemTable.GetItemName(craftItemIndex));
			CraftStandInfo_01[_craftFlowIndex - 1].Sprt_CraftItem = ItemTable.GetItemSpriteSetting(CraftStandInfo_01[_craftFlowIndex - 1].Sprt_CraftItem, craftItemIndex);
			// Rows without a swap-material sprite leave it null and skip the icon change.
			if (CraftStandInfo_01[_craftFlowIndex - 1].sprite_ChangeMatImage != null)
			{
				CraftStandInfo_01[_craftFlowIndex - 1].sprite_ChangeMatImage = ItemTable.GetItemSpriteSetting(CraftStandInfo_01[_craftFlowIndex - 1].sprite_ChangeMatImage, selectMatIndex);
			}
			// Overwrites label 0, which CraftStandInit_Materials filled from the fixed material
			// table, with the chosen variant's count.
			CraftStandInfo_01[_craftFlowIndex - 1].Lb_MatAmount[0].text = ItemData.GetItemIndex(selectMatIndex) + "/" + needAmount;
			if (ItemData.GetItemIndex(selectMatIndex) >= needAmount)
			{
				CraftStandInfo_01[_craftFlowIndex - 1].Lb_MatAmount[0].color = Color.white;
			}
			else
			{
				CraftStandInfo_01[_craftFlowIndex - 1].Lb_MatAmount[0].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
			}
		}
		else if (_tapIndex == 2)
		{
			int craftItemIndex = ItemTable.m_iCraftStandItemIndex_02[_craftFlowIndex - 1, _selectMatFlowNum - 1];
			int selectMatIndex = ItemTable.m_iCraftStandSelectMat_02[_craftFlowIndex - 1, _selectMatFlowNum - 1];
			int needAmount = 0;
			// Only flow 5 on tab 2 has a need per variant; the other flows use column 0.
			if (_craftFlowIndex == 5)
			{
				needAmount = ItemTable.m_iCraftStandMatNeed_02[_craftFlowIndex - 1, _selectMatFlowNum - 1];
			}
			else
			{
				needAmount = ItemTable.m_iCraftStandMatNeed_02[_craftFlowIndex - 1, 0];
			}
			CraftStandInfo_02[_craftFlowIndex - 1].Lb_CraftItemName.text = string.Concat(ItemTable.GetItemName(craftItemIndex));
			CraftStandInfo_02[_craftFlowIndex - 1].Sprt_CraftItem = ItemTable.GetItemSpriteSetting(CraftStandInfo_02[_craftFlowIndex - 1].Sprt_CraftItem, craftItemIndex);
			if (CraftStandInfo_02[_craftFlowIndex - 1].sprite_ChangeMatImage != null)
			{
				CraftStandInfo_02[_craftFlowIndex - 1].sprite_ChangeMatImage = ItemTable.GetItemSpriteSetting(CraftStandInfo_02[_craftFlowIndex - 1].sprite_ChangeMatImage, selectMatIndex);
			}
			// Flows 2, 3 and 4 keep label 0 from the fixed table, because PlayCrafting charges
			// those flows from fixed material columns rather than a selected variant.
			if (_craftFlowIndex != 2 && _craftFlowIndex != 3 && _craftFlowIndex != 4)
			{
				CraftStandInfo_02[_craftFlowIndex - 1].Lb_MatAmount[0].text = ItemData.GetItemIndex(selectMatIndex) + "/" + needAmount;
				if (ItemData.GetItemIndex(selectMatIndex) >= needAmount)
				{
					CraftStandInfo_02[_craftFlowIndex - 1].Lb_MatAmount[0].color = Color.white;
				}
				else
				{
					CraftStandInfo_02[_craftFlowIndex - 1].Lb_MatAmount[0].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
				}
			}
		}
	}

	/// <summary>
	/// Maps training level entry 302 to slot count: level 1 gives 2 slots, level 2 gives 3, and any
	/// other value gives 1.
	/// </summary>
	public void InitMakingSlot()
	{
		m_iCraftStandMakingPassive = 1;
		if (UITrainingManager.m_iTrainingLevel[302] == 1)
		{
			m_iCraftStandMakingPassive = 2;
		}
		if (UITrainingManager.m_iTrainingLevel[302] == 2)
		{
			m_iCraftStandMakingPassive = 3;
		}
	}

	/// <summary>
	/// Restores each slot whose saved item index is above 0, then hands it to Crafting_SAVE to
	/// restart its coroutines. Slots saved as 0 keep their default zeroed struct.
	/// </summary>
	private void GetSaveData()
	{
		for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
		{
			int savedItemIndex = GetCraftingIndex_SAVE(i + 1);
			if (savedItemIndex > 0)
			{
				_CRAFT_ITEMDATA[i].ITEM_INDEX = savedItemIndex;
				_CRAFT_ITEMDATA[i].ITEM_AMOUNT = GetCraftingAmount_SAVE(i + 1);
				_CRAFT_ITEMDATA[i].ITEM_COMPLETE = GetCraftingComplete_SAVE(i + 1);
				Crafting_SAVE(i);
			}
		}
	}

	/// <summary>
	/// Returns a slot already crafting the same item, so repeated orders stack in one slot.
	/// Otherwise it returns the first empty slot, or -1 if there is none. For example, with slots
	/// [5030, 0, 1002], item 1002 gives 2 and any other item gives 1. The result ignores the
	/// unlocked count; PlayCrafting checks that.
	/// </summary>
	private int GetSearchMakingSlot(int _craftItemIndex)
	{
		for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
		{
			if (_CRAFT_ITEMDATA[i].ITEM_INDEX == _craftItemIndex)
			{
				return i;
			}
		}
		for (int j = 0; j < _CRAFT_ITEMDATA.Length; j++)
		{
			if (_CRAFT_ITEMDATA[j].ITEM_INDEX == 0)
			{
				return j;
			}
		}
		return -1;
	}

	/// <summary>
	/// Rebuilds a restored slot's running state. ITEM_STARTTIME is recomputed with the current
	/// training level. If units remain unfinished, the next unit counts down from its full time.
	/// Otherwise the countdown coroutine runs with _bComplete true and only redraws the finished
	/// state, without adding to the completed count.
	/// </summary>
	public void Crafting_SAVE(int _slotIndex)
	{
		int itemIndex = _CRAFT_ITEMDATA[_slotIndex].ITEM_INDEX;
		float craftTime = GetMakingCraftTime(itemIndex);
		_CRAFT_ITEMDATA[_slotIndex].ITEM_STARTTIME = craftTime;
		if (_CRAFT_ITEMDATA[_slotIndex].ITEM_AMOUNT > _CRAFT_ITEMDATA[_slotIndex].ITEM_COMPLETE)
		{
			if (_CRAFT_ITEMDATA[_slotIndex].ITEM_TIME <= 0f)
			{
				_CRAFT_ITEMDATA[_slotIndex].ITEM_TIME = craftTime;
			}
			Cou_CraftStandCraft[_slotIndex] = CraftStandCrafting(_slotIndex, false);
		}
		else
		{
			_CRAFT_ITEMDATA[_slotIndex].ITEM_TIME = 0f;
			Cou_CraftStandCraft[_slotIndex] = CraftStandCrafting(_slotIndex, true);
		}
		if (Cou_CraftStandCraft[_slotIndex] != null)
		{
			StopCoroutine(Cou_CraftStandCraft[_slotIndex]);
		}
		// The old label animation is stopped before a new one is stored, so two animations never
		// write the same label.
		if (Cou_CraftText[_slotIndex] != null)
		{
			StopCoroutine(Cou_CraftText[_slotIndex]);
		}
		// The text coroutine starts before the countdown. A countdown with no time left runs to
		// its end inside StartCoroutine, and it must find this animation already running so it can
		// stop it and write the finished label.
		Cou_CraftText[_slotIndex] = TextCrafting(_slotIndex);
		StartCoroutine(Cou_CraftText[_slotIndex]);
		StartCoroutine(Cou_CraftStandCraft[_slotIndex]);
	}

	/// <summary>
	/// Orders one unit. It resolves the item from tab, flow and variant, finds a usable slot,
	/// checks every material before deducting any, and then records the order and restarts the
	/// slot's coroutines. Each successful call adds exactly 1 to ITEM_AMOUNT, and each failed check
	/// returns with a red toast before anything changes.
	/// </summary>
	public void PlayCrafting(int _tapIndex, int _craftFlowNum, int _selectMatNumber, Vector3 ButtonPos)
	{
		int craftItemIndex = 0;
		float craftTime = 0f;
		int selectMatIndex = 0;
		if (_tapIndex == 1)
		{
			craftItemIndex = ItemTable.m_iCraftStandItemIndex_01[_craftFlowNum - 1, _selectMatNumber - 1];
		}
		else if (_tapIndex == 2)
		{
			craftItemIndex = ItemTable.m_iCraftStandItemIndex_02[_craftFlowNum - 1, _selectMatNumber - 1];
		}
		// Craft time includes the training reduction from GetMakingCraftTime.
		craftTime = GetMakingCraftTime(craftItemIndex);
		int searchMakingSlot = GetSearchMakingSlot(craftItemIndex);
		// The slot index must be below the unlocked count. With 2 unlocked slots, a free or
		// matching slot at index 2 is still refused.
		if (searchMakingSlot == -1 || m_iCraftStandMakingPassive - 1 < searchMakingSlot)
		{
			GlobalToast.Instance.ShowGlobalToast("제작 가능한 슬롯이 없습니다", "red");
			return;
		}
		if (_tapIndex == 1)
		{
			// Tab 1 recipes take a selected material from column 0, charged at need [flow,0], plus
			// fixed materials in columns 1 and 2.
			selectMatIndex = ItemTable.m_iCraftStandSelectMat_01[_craftFlowNum - 1, _selectMatNumber - 1];
			matHaveAmount[0] = ItemData.GetItemIndex(selectMatIndex);
			if (matHaveAmount[0] < ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 0])
			{
				GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
				return;
			}
			matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_01[_craftFlowNum - 1, 1]);
			if (matHaveAmount[1] < ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 1])
			{
				GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
				return;
			}
			matHaveAmount[2] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_01[_craftFlowNum - 1, 2]);
			if (matHaveAmount[2] < ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 2])
			{
				GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
				return;
			}
			// Each material is reduced in two stores: ItemData is set to held minus need, and
			// InventoryData is told to remove the same amount.
			ItemData.SetItemIndex(selectMatIndex, matHaveAmount[0] - ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 0]);
			InventoryData.SetDeclineItemAmountInventory(selectMatIndex, ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 0]);
			ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_01[_craftFlowNum - 1, 1], matHaveAmount[1] - ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 1]);
			InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_01[_craftFlowNum - 1, 1], ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 1]);
			ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_01[_craftFlowNum - 1, 2], matHaveAmount[2] - ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 2]);
			InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_01[_craftFlowNum - 1, 2], ItemTable.m_iCraftStandMatNeed_01[_craftFlowNum - 1, 2]);
		}
		else if (_tapIndex == 2)
		{
			// Tab 2 recipes differ by flow. Flows 1 and 6 take a selected material plus one fixed
			// material, and flow 2 takes three fixed materials. Flows 3, 4 and 7 take one fixed
			// material, flow 5 takes a selected material with a need per variant, and flow 8 takes
			// two fixed materials.
			if (_craftFlowNum == 1 || _craftFlowNum == 6)
			{
				selectMatIndex = ItemTable.m_iCraftStandSelectMat_02[_craftFlowNum - 1, _selectMatNumber - 1];
				matHaveAmount[0] = ItemData.GetItemIndex(selectMatIndex);
				if (matHaveAmount[0] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1]);
				if (matHaveAmount[1] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				ItemData.SetItemIndex(selectMatIndex, matHaveAmount[0] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				InventoryData.SetDeclineItemAmountInventory(selectMatIndex, ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1], matHaveAmount[1] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1]);
			}
			else if (_craftFlowNum == 2)
			{
				matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0]);
				if (matHaveAmount[0] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1]);
				if (matHaveAmount[1] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				matHaveAmount[2] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 2]);
				if (matHaveAmount[2] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 2])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0], matHaveAmount[0] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1], matHaveAmount[1] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1]);
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 2], matHaveAmount[2] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 2]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 2], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 2]);
			}
			else if (_craftFlowNum == 3 || _craftFlowNum == 4 || _craftFlowNum == 7)
			{
				matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0]);
				if (matHaveAmount[0] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0], matHaveAmount[0] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
			}
			else if (_craftFlowNum == 5)
			{
				selectMatIndex = ItemTable.m_iCraftStandSelectMat_02[_craftFlowNum - 1, _selectMatNumber - 1];
				matHaveAmount[0] = ItemData.GetItemIndex(selectMatIndex);
				if (matHaveAmount[0] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, _selectMatNumber - 1])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				ItemData.SetItemIndex(selectMatIndex, matHaveAmount[0] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, _selectMatNumber - 1]);
				InventoryData.SetDeclineItemAmountInventory(selectMatIndex, ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, _selectMatNumber - 1]);
			}
			else if (_craftFlowNum == 8)
			{
				matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0]);
				if (matHaveAmount[0] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1]);
				if (matHaveAmount[1] < ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1])
				{
					GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
					return;
				}
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0], matHaveAmount[0] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 0], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 0]);
				ItemData.SetItemIndex(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1], matHaveAmount[1] - ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1]);
				InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftStandMatIndex_02[_craftFlowNum - 1, 1], ItemTable.m_iCraftStandMatNeed_02[_craftFlowNum - 1, 1]);
			}
		}
		// Redraws the labels with the reduced counts and queues the floating material labels using
		// this slot's current delay, before the order is recorded.
		CraftStandInit_Materials(_tapIndex);
		DeleteCraftMat(craftItemIndex, ButtonPos, searchMakingSlot);
		// ITEM_INDEX is rewritten even when the slot was already crafting this item, since
		// GetSearchMakingSlot then returns the same value.
		_CRAFT_ITEMDATA[searchMakingSlot].ITEM_INDEX = craftItemIndex;
		SetCraftingIndex_SAVE(searchMakingSlot + 1, craftItemIndex);
		_CRAFT_ITEMDATA[searchMakingSlot].ITEM_AMOUNT++;
		SetCraftingAmount_SAVE(searchMakingSlot + 1, _CRAFT_ITEMDATA[searchMakingSlot].ITEM_AMOUNT);
		// ITEM_STARTTIME is refreshed on every order, but ITEM_TIME is only set when the slot is
		// idle, so a unit in progress keeps its remaining time. For example, with 4 s left of 10,
		// a new order leaves ITEM_TIME at 4 and raises ITEM_AMOUNT from 1 to 2.
		_CRAFT_ITEMDATA[searchMakingSlot].ITEM_STARTTIME = craftTime;
		if (_CRAFT_ITEMDATA[searchMakingSlot].ITEM_TIME <= 0f)
		{
			_CRAFT_ITEMDATA[searchMakingSlot].ITEM_TIME = craftTime;
		}
		// Both coroutines are restarted. The countdown resumes from ITEM_TIME in the struct, not
		// from coroutine locals, so no progress is lost.
		if (Cou_CraftStandCraft[searchMakingSlot] != null)
		{
			StopCoroutine(Cou_CraftStandCraft[searchMakingSlot]);
		}
		if (Cou_CraftText[searchMakingSlot] != null)
		{
			StopCoroutine(Cou_CraftText[searchMakingSlot]);
		}
		Cou_CraftStandCraft[searchMakingSlot] = CraftStandCrafting(searchMakingSlot, false);
		Cou_CraftText[searchMakingSlot] = TextCrafting(searchMakingSlot);
		StartCoroutine(Cou_CraftStandCraft[searchMakingSlot]);
		StartCoroutine(Cou_CraftText[searchMakingSlot]);
	}

	/// <summary>
	/// Counts down one unit at a time. When ITEM_TIME reaches zero it credits one completed unit,
	/// unless _bComplete is set, and plays the completion effect. If all ordered units are done, it
	/// stops the label animation and writes a finished label. Otherwise it resets the timer and
	/// starts a fresh copy of itself, stored in Cou_CraftStandCraft so that later stops reach the
	/// live copy.
	/// </summary>
	private IEnumerator CraftStandCrafting(int _makingSlot, bool _bComplete)
	{
		int _craftItemIndex = _CRAFT_ITEMDATA[_makingSlot].ITEM_INDEX;
		int getDefaultItemAmount = 1;
		// Arrow items yield 8 per unit, which only affects the "x" label here. For example, 2
		// completed arrow units show "x16".
		if (ItemTable.m_bArrowItem(_craftItemIndex))
		{
			getDefaultItemAmount = 8;
		}
		RECEIVEINFO_EMPTY(_makingSlot, false);
		CraftStandReceiveInfo[_makingSlot].Sprt_CraftItem = ItemTable.GetItemSpriteSetting(CraftStandReceiveInfo[_makingSlot].Sprt_CraftItem, _craftItemIndex);
		CraftStandReceiveInfo[_makingSlot].Sprt_ReceiveItem = ItemTable.GetItemSpriteSetting(CraftStandReceiveInfo[_makingSlot].Sprt_ReceiveItem, _craftItemIndex);
		CraftStandReceiveInfo[_makingSlot].Lb_ReceiveGauge.text = _CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlot].ITEM_AMOUNT;
		CraftStandReceiveInfo[_makingSlot].Lb_ReceiveAmount.text = "x" + _CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE * getDefaultItemAmount;
		while (_CRAFT_ITEMDATA[_makingSlot].ITEM_TIME > 0f)
		{
			_CRAFT_ITEMDATA[_makingSlot].ITEM_TIME -= Time.deltaTime;
			// The gauge drains from 1 at the start of a unit to 0 at its end.
			CraftStandReceiveInfo[_makingSlot].Sprt_ReceiveGauge.fillAmount = _CRAFT_ITEMDATA[_makingSlot].ITEM_TIME / _CRAFT_ITEMDATA[_makingSlot].ITEM_STARTTIME;
			// Remaining seconds are rounded up, so 2.3 s left shows "3s".
			CraftStandReceiveInfo[_makingSlot].Lb_ReceiveTime.text = Mathf.Ceil(_CRAFT_ITEMDATA[_makingSlot].ITEM_TIME) + "s";
			// A bool is not a special yield instruction to Unity, so this just waits one frame.
			yield return _CRAFT_ITEMDATA[_makingSlot].ITEM_TIME > 0f;
		}
		// The last frame can overshoot below zero, so the time is clamped to 0 and the gauge shows
		// empty.
		_CRAFT_ITEMDATA[_makingSlot].ITEM_TIME = 0f;
		CraftStandReceiveInfo[_makingSlot].Sprt_ReceiveGauge.fillAmount = _CRAFT_ITEMDATA[_makingSlot].ITEM_TIME / _CRAFT_ITEMDATA[_makingSlot].ITEM_STARTTIME;
		CraftStandReceiveInfo[_makingSlot].Lb_ReceiveTime.text = string.Empty;
		if (!_bComplete)
		{
			_CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE++;
			SetCraftingComplete_SAVE(_makingSlot + 1, _CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE);
		}
		BuildManager._buildManager.ShowCompleteEffect(7021, 0f);
		// The >= test also covers the resume case with _bComplete, where the counts were restored
		// equal.
		if (_CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE >= _CRAFT_ITEMDATA[_makingSlot].ITEM_AMOUNT)
		{
			StopCoroutine(Cou_CraftText[_makingSlot]);
			CraftStandReceiveInfo[_makingSlot].Lb_CraftItemName.text = ItemTable.GetItemName(_craftItemIndex) + " 제작완료";
		}
		else
		{
			// The next copy starts at once and runs until its first yield; this copy then updates
			// the labels below and ends.
			_CRAFT_ITEMDATA[_makingSlot].ITEM_TIME = _CRAFT_ITEMDATA[_makingSlot].ITEM_STARTTIME;
			Cou_CraftStandCraft[_makingSlot] = CraftStandCrafting(_makingSlot, false);
			StartCoroutine(Cou_CraftStandCraft[_makingSlot]);
		}
		CraftStandReceiveInfo[_makingSlot].Lb_ReceiveGauge.text = _CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlot].ITEM_AMOUNT;
		CraftStandReceiveInfo[_makingSlot].Lb_ReceiveAmount.text = "x" + _CRAFT_ITEMDATA[_makingSlot].ITEM_COMPLETE * getDefaultItemAmount;
	}

	/// <summary>
	/// Cycles the slot label through one, two and three dots, one second apart, until it is
	/// stopped. The item name is read again on each step.
	/// </summary>
	private IEnumerator TextCrafting(int _makingSlot)
	{
		while (true)
		{
			CraftStandReceiveInfo[_makingSlot].Lb_CraftItemName.text = ItemTable.GetItemName(_CRAFT_ITEMDATA[_makingSlot].ITEM_INDEX) + " 제작 중.";
			yield return new WaitForSeconds(1f);
			CraftStandReceiveInfo[_makingSlot].Lb_CraftItemName.text = ItemTable.GetItemName(_CRAFT_ITEMDATA[_makingSlot].ITEM_INDEX) + " 제작 중..";
			yield return new WaitForSeconds(1f);
			CraftStandReceiveInfo[_makingSlot].Lb_CraftItemName.text = ItemTable.GetItemName(_CRAFT_ITEMDATA[_makingSlot].ITEM_INDEX) + " 제작 중...";
			yield return new WaitForSeconds(1f);
			// Adds one extra frame before the cycle repeats.
			yield return true;
		}
	}

	/// <summary>
	/// Routes a receive by item type: types 1, 11 and 12 go to EquipReceive, and types 2 and 13 go
	/// to ConsumReceive. Other types receive nothing. Type 1 also raises achievement entry 8 and
	/// saves it, whether or not any unit was received. The completion effect is hidden only when no
	/// slot has completed units left.
	/// </summary>
	public void CraftStandCraftReceive(int _makingSlotIndex, Vector3 ButtonPos)
	{
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);
		switch (ItemTable.GetItemType(_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX))
		{
		case 1:
			EquipReceive(_makingSlotIndex, ButtonPos);
			UIManager._uiManager._ArchieveMng.ArchievementsInfo[8].CurrentCondition++;
			UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA();
			break;
		case 2:
			ConsumReceive(_makingSlotIndex, ButtonPos);
			break;
		case 11:
			EquipReceive(_makingSlotIndex, ButtonPos);
			break;
		case 12:
			EquipReceive(_makingSlotIndex, ButtonPos);
			break;
		case 13:
			ConsumReceive(_makingSlotIndex, ButtonPos);
			break;
		}
		for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
		{
			if (_CRAFT_ITEMDATA[i].ITEM_COMPLETE > 0)
			{
				return;
			}
		}
		BuildManager._buildManager.HideCompleteEffect(7021, 0f);
	}

	/// <summary>
	/// Adds each completed unit to the inventory as a stack of amountPerItem and stops at the first
	/// unit that does not fit. Every success lowers both ITEM_COMPLETE and ITEM_AMOUNT and saves
	/// them. For example, with 3 completed of 5 ordered arrows and room for two stacks, 16 arrows
	/// arrive and the slot shows 1/3.
	/// </summary>
	private void ConsumReceive(int _makingSlotIndex, Vector3 ButtonPos)
	{
		int completeCount = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;
		int itemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
		int amountPerItem = 1;
		int receiveCount = 0;
		bool bHaveSpace = true;
		if (ItemTable.m_bArrowItem(itemIndex))
		{
			amountPerItem = 8;
		}
		// The loop bound is taken at entry, so decrementing ITEM_COMPLETE inside the loop does not
		// shorten it.
		for (int i = 0; i < completeCount; i++)
		{
			// A unit whose item value string is empty is skipped and stays counted in
			// ITEM_COMPLETE.
			if (string.IsNullOrEmpty(ItemTable.m_sItemValue(itemIndex)))
			{
				continue;
			}
			bHaveSpace = InventoryData.SetItemAmountInventory(itemIndex, amountPerItem);
			if (!bHaveSpace)
			{
				GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
				break;
			}
			receiveCount++;
			_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE--;
			SetCraftingComplete_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE);
			_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT--;
			SetCraftingAmount_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT);
		}
		// Both tabs are redrawn because the received item may itself be a material in either tab.
		CraftStandInit_Materials(1);
		CraftStandInit_Materials(2);
		if (receiveCount > 0)
		{
			CraftStandReceiveInfo[_makingSlotIndex].Lb_ReceiveGauge.text = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT;
			CraftStandReceiveInfo[_makingSlotIndex].Lb_ReceiveAmount.text = "x" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE * amountPerItem;
			int receivedItemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
			string text = ItemTable.GetItemName(receivedItemIndex) + "x" + receiveCount * amountPerItem;
			UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(ButtonPos, false, text, receivedItemIndex);
		}
		else if (bHaveSpace)
		{
			GlobalToast.Instance.ShowGlobalToast("완료된 아이템이 없습니다", "red");
		}
		// The slot is freed only once nothing remains ordered or completed.
		if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT <= 0 && _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE <= 0)
		{
			RECEIVEINFO_EMPTY(_makingSlotIndex, true);
			ITEMDATA_CLEAR(_makingSlotIndex);
		}
	}

	/// <summary>
	/// Places each completed unit into its own empty inventory position as the item's value string.
	/// Free space is checked per unit except for items 9002 and 9003, and the quick slots are
	/// refreshed after each placement. Counts are lowered and saved per unit as in ConsumReceive.
	/// </summary>
	private void EquipReceive(int _makingSlotIndex, Vector3 ButtonPos)
	{
		int completeCount = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;
		int receiveCount = 0;
		bool bHaveSpace = true;
		for (int i = 0; i < completeCount; i++)
		{
			if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX != 9002 && _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX != 9003)
			{
				bHaveSpace = InventoryData.GetCheckEmptyInventory_NoAmountItem();
				if (!bHaveSpace)
				{
					GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
					break;
				}
			}
			if (string.IsNullOrEmpty(ItemTable.m_sItemValue(_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX)))
			{
				continue;
			}
			InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX));
			UIManager._uiManager._QuickSlotManager.InitQuickSlot();
			receiveCount++;
			_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE--;
			SetCraftingComplete_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE);
			_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT--;
			SetCraftingAmount_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT);
		}
		if (receiveCount > 0)
		{
			CraftStandReceiveInfo[_makingSlotIndex].Lb_ReceiveGauge.text = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT;
			// Equipment has no per-unit multiplier, so the amount label is just the completed
			// count.
			CraftStandReceiveInfo[_makingSlotIndex].Lb_ReceiveAmount.text = "x" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;
			int receivedItemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
			string text = ItemTable.GetItemName(receivedItemIndex) + "x" + receiveCount;
			UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(ButtonPos, false, text, receivedItemIndex);
		}
		else if (bHaveSpace)
		{
			GlobalToast.Instance.ShowGlobalToast("완료된 아이템이 없습니다", "red");
		}
		if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT <= 0 && _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE <= 0)
		{
			RECEIVEINFO_EMPTY(_makingSlotIndex, true);
			ITEMDATA_CLEAR(_makingSlotIndex);
		}
	}

	/// <summary>
	/// Stops both coroutines of the slot and wipes its UI and data, including saved keys. No
	/// materials or completed units are given back here; they are discarded with the slot data.
	/// </summary>
	public void CraftStandCraftCancel(int MakingIndex)
	{
		if (Cou_CraftText[MakingIndex] != null)
		{
			StopCoroutine(Cou_CraftText[MakingIndex]);
		}
		if (Cou_CraftStandCraft[MakingIndex] != null)
		{
			StopCoroutine(Cou_CraftStandCraft[MakingIndex]);
		}
		RECEIVEINFO_EMPTY(MakingIndex, true);
		ITEMDATA_CLEAR(MakingIndex);
	}

	/// <summary>
	/// Zeroes the slot struct and its three saved keys, which makes the slot free for
	/// GetSearchMakingSlot. The completion effect is hidden only when no slot still has completed
	/// units.
	/// </summary>
	public void ITEMDATA_CLEAR(int MakingIndex)
	{
		_CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX = 0;
		_CRAFT_ITEMDATA[MakingIndex].ITEM_AMOUNT = 0;
		_CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE = 0;
		_CRAFT_ITEMDATA[MakingIndex].ITEM_TIME = 0f;
		_CRAFT_ITEMDATA[MakingIndex].ITEM_STARTTIME = 0f;
		SetCraftingIndex_SAVE(MakingIndex + 1, 0);
		SetCraftingAmount_SAVE(MakingIndex + 1, 0);
		SetCraftingComplete_SAVE(MakingIndex + 1, 0);
		for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
		{
			if (_CRAFT_ITEMDATA[i].ITEM_COMPLETE > 0)
			{
				return;
			}
		}
		BuildManager._buildManager.HideCompleteEffect(7021, 0f);
	}

	/// <summary>
	/// Shows the making panel when Empty is false, or the empty panel when it is true; the two are
	/// always set opposite.
	/// </summary>
	public void RECEIVEINFO_EMPTY(int MakingIndex, bool Empty)
	{
		if (Empty)
		{
			CraftStandReceiveInfo[MakingIndex].Obj_Making.SetActive(false);
			CraftStandReceiveInfo[MakingIndex].Obj_MakingEmpty.SetActive(true);
		}
		else
		{
			CraftStandReceiveInfo[MakingIndex].Obj_Making.SetActive(true);
			CraftStandReceiveInfo[MakingIndex].Obj_MakingEmpty.SetActive(false);
		}
	}

	/// <summary>
	/// Starts Cou_Update every frame. Its body runs up to its yield inside StartCoroutine, so the
	/// delays drain in this same frame.
	/// </summary>
	private void Update()
	{
		StartCoroutine(Cou_Update());
	}

	/// <summary>
	/// Each positive delay drops by the frame time and may end slightly below zero, where it stops
	/// changing. For example, a delay of 0.5 s lasts about 30 frames at 60 fps.
	/// </summary>
	private IEnumerator Cou_Update()
	{
		if (fDeleteCraftMatDelay[0] > 0f)
		{
			fDeleteCraftMatDelay[0] -= Time.deltaTime;
		}
		if (fDeleteCraftMatDelay[1] > 0f)
		{
			fDeleteCraftMatDelay[1] -= Time.deltaTime;
		}
		if (fDeleteCraftMatDelay[2] > 0f)
		{
			fDeleteCraftMatDelay[2] -= Time.deltaTime;
		}
		yield return null;
	}

	/// <summary>
	/// Time = base × (1 − 0.07 × training level at entry 313). For example, a 60 s base at level 2
	/// gives 60 − 8.4 = 51.6 s. A level of 15 or more gives zero or less, which the countdown
	/// treats as already finished.
	/// </summary>
	public float GetMakingCraftTime(int _craftItemIndex)
	{
		float result = 0f;
		float baseTime = ItemTable.m_fCraftingTime(_craftItemIndex);
		result = baseTime - baseTime * (UITrainingManager.m_iTrainingLevel[313] * 0.07f);
		return result;
	}

	/// <summary>
	/// Maps a crafted item index to its material list for the floating "-N" labels only; the real
	/// deduction happens in PlayCrafting from ItemTable. An item with no case shows no labels. The
	/// slot's current delay is passed by value, before the overload adds to it.
	/// </summary>
	public void DeleteCraftMat(int CraftItemIndex, Vector3 ButtonPos, int MakingIndex)
	{
		switch (CraftItemIndex)
		{
		case 1002:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6032, 2, 6008, 1, 6064, 2));
			break;
		case 1003:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6033, 2, 6008, 1, 6064, 2));
			break;
		case 1004:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6034, 2, 6008, 1, 6064, 2));
			break;
		case 1012:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6032, 3, 6008, 2, 6044, 1));
			break;
		case 1013:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6033, 3, 6008, 2, 6044, 1));
			break;
		case 1014:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6034, 3, 6008, 2, 6044, 1));
			break;
		case 1022:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6021, 3, 6006, 2, 6044, 1));
			break;
		case 1023:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6022, 3, 6006, 2, 6044, 1));
			break;
		case 1024:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6023, 3, 6006, 2, 6044, 1));
			break;
		case 1102:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6031, 2, 6006, 3, 6044, 1));
			break;
		case 1103:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6032, 2, 6006, 3, 6044, 1));
			break;
		case 1104:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6033, 2, 6006, 3, 6044, 1));
			break;
		case 1105:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6034, 2, 6006, 3, 6044, 1));
			break;
		case 1202:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6021, 2, 6008, 3, 6064, 3));
			break;
		case 1203:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6022, 2, 6008, 3, 6064, 3));
			break;
		case 1204:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6023, 2, 6008, 3, 6064, 3));
			break;
		case 1302:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6032, 2, 6006, 3, 6064, 2));
			break;
		case 1303:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6033, 2, 6006, 3, 6064, 2));
			break;
		case 1304:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6034, 2, 6006, 3, 6064, 2));
			break;
		case 1402:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6032, 2, 6006, 2, 6064, 2));
			break;
		case 1403:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6033, 2, 6006, 2, 6064, 2));
			break;
		case 1404:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6034, 2, 6006, 2, 6064, 2));
			break;
		case 5030:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6032, 1, 6008, 1));
			break;
		case 5031:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6033, 1, 6008, 1));
			break;
		case 5032:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6034, 1, 6008, 1));
			break;
		case 5042:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6052, 1, 6031, 1, 6008, 1));
			break;
		case 5082:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6021, 1, 6006, 2));
			break;
		case 5083:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6022, 1, 6006, 2));
			break;
		case 5084:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6023, 1, 6006, 2));
			break;
		case 6006:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6001, 2));
			break;
		case 6008:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6002, 2));
			break;
		case 6032:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6013, 2));
			break;
		case 6033:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6014, 3));
			break;
		case 6034:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6015, 3));
			break;
		case 6096:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6004, 2));
			break;
		case 6103:
			StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6021, 1, 6014, 2));
			break;
		}
	}

	/// <summary>
	/// Reserves 0.3 s on the slot's delay, then waits the delay read at call time before showing
	/// one material label. A second order made while labels are pending therefore waits behind the
	/// first.
	/// </summary>
	public IEnumerator ItemDeleteText(int CraftingIndex, float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01)
	{
		fDeleteCraftMatDelay[CraftingIndex] += 0.3f;
		yield return new WaitForSeconds(DelayTime);
		string Text = ItemTable.GetItemName(Mat_Index_01) + " -" + Mat_Amount_01;
		UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);
		yield return null;
	}

	/// <summary>
	/// Two-label version: it reserves 0.5 s, which covers the 0.2 s gap between its labels, and
	/// then shows them after the passed delay.
	/// </summary>
	public IEnumerator ItemDeleteText(int CraftingIndex, float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01, int Mat_Index_02, int Mat_Amount_02)
	{
		fDeleteCraftMatDelay[CraftingIndex] += 0.5f;
		yield return new WaitForSeconds(DelayTime);
		string Text = ItemTable.GetItemName(Mat_Index_01) + " -" + Mat_Amount_01;
		UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);
		yield return new WaitForSeconds(0.2f);
		Text = ItemTable.GetItemName(Mat_Index_02) + " -" + Mat_Amount_02;
		UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_02);
	}

	/// <summary>
	/// Three-label version: it reserves 0.7 s for two 0.2 s gaps. For example, two quick orders on
	/// an idle slot show their labels starting at 0 s and at just under 0.7 s.
	/// </summary>
	public IEnumerator ItemDeleteText(int CraftingIndex, float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01, int Mat_Index_02, int Mat_Amount_02, int Mat_Index_03, int Mat_Amount_03)
	{
		fDeleteCraftMatDelay[CraftingIndex] += 0.7f;
		yield return new WaitForSeconds(DelayTime);
		string Text = ItemTable.GetItemName(Mat_Index_01) + " -" + Mat_Amount_01;
		UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);
		yield return new WaitForSeconds(0.2f);
		Text = ItemTable.GetItemName(Mat_Index_02) + " -" + Mat_Amount_02;
		UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_02);
		yield return new WaitForSeconds(0.2f);
		Text = ItemTable.GetItemName(Mat_Index_03) + " -" + Mat_Amount_03;
		UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_03);
	}

	/// <summary>
	/// Writes the item index for save slot 1 to 3; any other slot number is silently ignored.
	/// </summary>
	public static void SetCraftingIndex_SAVE(int _slot, int _itemIndex)
	{
		switch (_slot)
		{
		case 1:
			CRAFTING_INDEX_7021_01 = _itemIndex;
			break;
		case 2:
			CRAFTING_INDEX_7021_02 = _itemIndex;
			break;
		case 3:
			CRAFTING_INDEX_7021_03 = _itemIndex;
			break;
		}
	}

	/// <summary>
	/// Reads the saved item index for slot 1 to 3, returning 0, meaning empty, for any other
	/// number.
	/// </summary>
	public static int GetCraftingIndex_SAVE(int _slot)
	{
		switch (_slot)
		{
		case 1:
			return CRAFTING_INDEX_7021_01;
		case 2:
			return CRAFTING_INDEX_7021_02;
		case 3:
			return CRAFTING_INDEX_7021_03;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Writes the completed count for save slot 1 to 3; other slot numbers are ignored.
	/// </summary>
	public static void SetCraftingComplete_SAVE(int _slot, int _completeCount)
	{
		switch (_slot)
		{
		case 1:
			CRAFTING_COMPLETE_7021_01 = _completeCount;
			break;
		case 2:
			CRAFTING_COMPLETE_7021_02 = _completeCount;
			break;
		case 3:
			CRAFTING_COMPLETE_7021_03 = _completeCount;
			break;
		}
	}

	/// <summary>
	/// Reads the saved completed count, returning 0 for slot numbers outside 1 to 3.
	/// </summary>
	public static int GetCraftingComplete_SAVE(int _slot)
	{
		switch (_slot)
		{
		case 1:
			return CRAFTING_COMPLETE_7021_01;
		case 2:
			return CRAFTING_COMPLETE_7021_02;
		case 3:
			return CRAFTING_COMPLETE_7021_03;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Writes the ordered amount for save slot 1 to 3; other slot numbers are ignored.
	/// </summary>
	public static void SetCraftingAmount_SAVE(int _slot, int _amount)
	{
		switch (_slot)
		{
		case 1:
			CRAFTING_AMOUNT_7021_01 = _amount;
			break;
		case 2:
			CRAFTING_AMOUNT_7021_02 = _amount;
			break;
		case 3:
			CRAFTING_AMOUNT_7021_03 = _amount;
			break;
		}
	}

	/// <summary>
	/// Reads the saved ordered amount, returning 0 for slot numbers outside 1 to 3.
	/// </summary>
	public static int GetCraftingAmount_SAVE(int _slot)
	{
		switch (_slot)
		{
		case 1:
			return CRAFTING_AMOUNT_7021_01;
		case 2:
			return CRAFTING_AMOUNT_7021_02;
		case 3:
			return CRAFTING_AMOUNT_7021_03;
		default:
			return 0;
		}
	}
}
