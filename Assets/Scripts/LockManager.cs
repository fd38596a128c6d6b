/*
 * Runs the research lock panels. Dial locks 11 and 21 compare their dials with a fixed code, item
 * lock 31 waits until five item slots reach state 2, and lock 41 consumes three of each of three
 * materials. Every success starts a coroutine that sets bLockClearState (which makes LockLineBTN
 * ignore taps) and plays the clear effect. The same coroutine re-initialises this lock's research
 * entry through the UI manager, grants the lock reward and hides the panel. Dials and item slots
 * report back through LockMatchCheck and SetLockItem_31, so the completion test lives here.
 */
using System.Collections;
using UnityEngine;

public class LockManager : MonoBehaviour
{
	public void SetLock41()
	{
		// Each of the three materials needs at least 3 in ItemData. The label reads, for example,
		// "2/3" in red or "3/3" in white, and bMaterialCheck41 is true only when all three counts
		// are 3 or more.
		int material1Count = ItemData.GetItemIndex(6022);
		int material2Count = ItemData.GetItemIndex(6021);
		int material3Count = ItemData.GetItemIndex(6096);
		if (material1Count >= 3)
		{
			this.lbl_material41[0].color = Color.white;
		}
		else
		{
			this.lbl_material41[0].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
		}
		this.lbl_material41[0].text = material1Count + "/" + 3;
		if (material2Count >= 3)
		{
			this.lbl_material41[1].color = Color.white;
		}
		else
		{
			this.lbl_material41[1].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
		}
		this.lbl_material41[1].text = material2Count + "/" + 3;
		if (material3Count >= 3)
		{
			this.lbl_material41[2].color = Color.white;
		}
		else
		{
			this.lbl_material41[2].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
		}
		this.lbl_material41[2].text = material3Count + "/" + 3;
		if (material1Count >= 3 && material2Count >= 3 && material3Count >= 3)
		{
			this.bMaterialCheck41 = true;
		}
		else
		{
			this.bMaterialCheck41 = false;
		}
	}

	public void ResearchLockClear41()
	{
		// Relies on the flag from the most recent SetLock41 call rather than recounting the
		// materials. A second tap while the lock is already clearing does nothing.
		if (this.bLockClearState)
		{
			return;
		}
		if (this.bMaterialCheck41)
		{
			base.StartCoroutine(this._researchLockClear41());
		}
		else
		{
			GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
		}
	}

	private IEnumerator _researchLockClear41()
	{
		// Set first so the pay button stops responding during the two 0.6 s waits; nothing in this
		// class clears it again.
		this.bLockClearState = true;
		this.g_LockClearEffect.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		this.g_LockContainer.SetActive(false);
		this._researchManager._tweenRot_SafeLock42.enabled = true;
		yield return new WaitForSeconds(0.6f);
		// Materials are deducted only after the animation, and from both ItemData and the
		// inventory amounts, so both drop by 3.
		ItemData.SetItemIndex(6021, ItemData.GetItemIndex(6021) - 3);
		InventoryData.SetDeclineItemAmountInventory(6021, 3);
		ItemData.SetItemIndex(6022, ItemData.GetItemIndex(6022) - 3);
		InventoryData.SetDeclineItemAmountInventory(6022, 3);
		ItemData.SetItemIndex(6096, ItemData.GetItemIndex(6096) - 3);
		InventoryData.SetDeclineItemAmountInventory(6096, 3);
		// This lock's research entry is re-initialised with its current state index
		// before the reward is granted.
		UIManager._uiManager._researchManager.InitResearch(41, UIResearchMng.m_iResearch_State_Index[41], 0);
		UIManager._uiManager._researchManager.CompleteResearch_LockReward();
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		yield break;
	}

	public void SetLockItem_31(int slotNumber)
	{
		// slotNumber is the 1-based slot (1 to 5) to animate; 0 skips the pop animation and the
		// completion test and only redraws the slots.
		if (slotNumber != 0)
		{
			this.g_LockItemEnable[slotNumber - 1].enabled = true;
			// Completion needs all five states 31 to 35 at 2. Because this runs after every
			// hand-in, the last piece placed starts ResearchLockClear.
			if (UIResearchMng.m_iResearch_ItemState[31] == 2 && UIResearchMng.m_iResearch_ItemState[32] == 2 && UIResearchMng.m_iResearch_ItemState[33] == 2 && UIResearchMng.m_iResearch_ItemState[34] == 2 && UIResearchMng.m_iResearch_ItemState[35] == 2)
			{
				Debug.Log("matching success!!");
				base.StartCoroutine(this.ResearchLockClear());
			}
		}
		// Slots 31 to 33 map to array entries 0 to 2. State 1 only switches the light on and
		// leaves the disabled object as it was.
		if (UIResearchMng.m_iResearch_ItemState[31] == 0)
		{
			this.g_LockItemDisable[0].SetActive(true);
		}
		else if (UIResearchMng.m_iResearch_ItemState[31] == 1)
		{
			this.g_LockItemLight[0].SetActive(true);
		}
		else if (UIResearchMng.m_iResearch_ItemState[31] == 2)
		{
			this.g_LockItemDisable[0].SetActive(false);
			this.g_LockItemEnable[0].gameObject.SetActive(true);
		}
		if (UIResearchMng.m_iResearch_ItemState[32] == 0)
		{
			this.g_LockItemDisable[1].SetActive(true);
		}
		else if (UIResearchMng.m_iResearch_ItemState[32] == 1)
		{
			this.g_LockItemLight[1].SetActive(true);
		}
		else if (UIResearchMng.m_iResearch_ItemState[32] == 2)
		{
			this.g_LockItemDisable[1].SetActive(false);
			this.g_LockItemEnable[1].gameObject.SetActive(true);
		}
		if (UIResearchMng.m_iResearch_ItemState[33] == 0)
		{
			this.g_LockItemDisable[2].SetActive(true);
		}
		else if (UIResearchMng.m_iResearch_ItemState[33] == 1)
		{
			this.g_LockItemLight[2].SetActive(true);
		}
		else if (UIResearchMng.m_iResearch_ItemState[33] == 2)
		{
			this.g_LockItemDisable[2].SetActive(false);
			this.g_LockItemEnable[2].gameObject.SetActive(true);
		}
		// Slots 34 and 35 have no state-1 case. While at state 0, their light follows whether at
		// least one of item 6048 is held, so both switch on and off together from the same stock.
		if (UIResearchMng.m_iResearch_ItemState[34] == 0)
		{
			this.g_LockItemDisable[3].SetActive(true);
			if (ItemData.GetItemIndex(6048) >= 1)
			{
				this.g_LockItemLight[3].SetActive(true);
			}
			else
			{
				this.g_LockItemLight[3].SetActive(false);
			}
		}
		else if (UIResearchMng.m_iResearch_ItemState[34] == 2)
		{
			this.g_LockItemDisable[3].SetActive(false);
			this.g_LockItemEnable[3].gameObject.SetActive(true);
		}
		if (UIResearchMng.m_iResearch_ItemState[35] == 0)
		{
			this.g_LockItemDisable[4].SetActive(true);
			if (ItemData.GetItemIndex(6048) >= 1)
			{
				this.g_LockItemLight[4].SetActive(true);
			}
			else
			{
				this.g_LockItemLight[4].SetActive(false);
			}
		}
		else if (UIResearchMng.m_iResearch_ItemState[35] == 2)
		{
			this.g_LockItemDisable[4].SetActive(false);
			this.g_LockItemEnable[4].gameObject.SetActive(true);
		}
	}

	public void LockMatchCheck()
	{
		if (this.iLockIndex == 11)
		{
			string lockCode = "2637";
			string dialNumbers = string.Empty;
			// The dials' iNumber values are joined as digits in array order. Each dial is 0–9, so
			// every dial adds one character; for example, dials 2, 6, 3, 7 build "2637" and match.
			for (int i = 0; i < this._lockLine.Length; i++)
			{
				dialNumbers += this._lockLine[i].iNumber;
			}
			if (lockCode == dialNumbers && !this.bLockClearState)
			{
				Debug.Log("matching success!!");
				base.StartCoroutine(this.ResearchLockClear());
			}
		}
		else if (this.iLockIndex == 21)
		{
			string lockCode = "3582";
			string dialNumbers = string.Empty;
			for (int j = 0; j < this._lockLine.Length; j++)
			{
				dialNumbers += this._lockLine[j].iNumber;
			}
			if (lockCode == dialNumbers && !this.bLockClearState)
			{
				Debug.Log("matching success!!");
				base.StartCoroutine(this.ResearchLockClear());
			}
		}
	}

	private IEnumerator ResearchLockClear()
	{
		this.bLockClearState = true;
		// Only lock 31 waits an extra second before the clear effect, which makes 2.45 s in all
		// before the reward.
		if (this.iLockIndex == 31)
		{
			yield return new WaitForSeconds(1f);
		}
		this.g_LockClearEffect.SetActive(true);
		this._tweenLockImage.enabled = true;
		this._tweenLockImage.ResetToBeginning();
		yield return new WaitForSeconds(1.45f);
		// Only indices 11, 21 and 31 re-initialise a research entry; any other index goes straight
		// to the reward.
		if (this.iLockIndex == 11)
		{
			UIManager._uiManager._researchManager.InitResearch(11, UIResearchMng.m_iResearch_State_Index[11], 0);
		}
		else if (this.iLockIndex == 21)
		{
			UIManager._uiManager._researchManager.InitResearch(21, UIResearchMng.m_iResearch_State_Index[21], 0);
		}
		else if (this.iLockIndex == 31)
		{
			UIManager._uiManager._researchManager.InitResearch(31, UIResearchMng.m_iResearch_State_Index[31], 0);
		}
		UIManager._uiManager._researchManager.CompleteResearch_LockReward();
		this.g_LockContainer.SetActive(false);
		// Clears the inventory slot stored in the static m_iCurrentSelectLockInvenIndex. That
		// value is only read in this class, so it has to be set before the lock clears; at its
		// default of 0 it clears slot 0.
		InventoryData.SetInventoryValue(LockManager.m_iCurrentSelectLockInvenIndex, string.Empty);
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		yield break;
	}

	public static int m_iCurrentSelectLockInvenIndex = 0;

	public int iLockIndex;

	public LockLine[] _lockLine;

	public TweenPosition _tweenLockImage;

	public GameObject g_LockContainer;

	public GameObject g_LockClearEffect;

	public ResearchManager _researchManager;

	public GameObject[] g_LockItemDisable = new GameObject[5];

	public GameObject[] g_LockItemLight = new GameObject[5];

	public TweenScale[] g_LockItemEnable = new TweenScale[5];

	public GameObject g_RepairBTN;

	public UILabel[] lbl_material41 = new UILabel[3];

	public bool bLockClearState = false;

	private bool bMaterialCheck41 = false;
}
