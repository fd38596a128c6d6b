/*
 * Handles taps on the research lock item slots. Each button index picks a slot in
 * UIResearchMng.m_iResearch_ItemState, checks its state and advances it to 2, copying the value
 * into the matching RSC_ITEM_STATE field. It then takes the item out of the inventory and asks
 * LockManager to redraw the slots and test for completion. Index 41 works differently: it
 * refreshes and submits the material lock that LockManager handles in SetLock41 and
 * ResearchLockClear41.
 */
using UnityEngine;

public class LockItemBTN : MonoBehaviour
{
	public int iButtonIndex;

	public LockManager _lockManager;

	private void OnEnable()
	{
		// Index 41 is the material-lock button. Its material counts and bMaterialCheck41
		// are recomputed each time the button is enabled, so a later click reads the result of
		// this refresh.
		if (this.iButtonIndex == 41)
		{
			this._lockManager.SetLock41();
		}
	}

	private void OnClick()
	{
		this.SetClick();
	}

	private void SetClick()
	{
		switch (this.iButtonIndex)
		{
		// Cases 1 to 3 use item states 31 to 33 (button index + 30). A click hands the piece in
		// only from state 1, and then the whole inventory slot holding the item is cleared instead
		// of one unit being taken. State 2 does nothing, and any other state shows the red toast.
		case 1:
			if (UIResearchMng.m_iResearch_ItemState[31] == 1)
			{
				UIResearchMng.m_iResearch_ItemState[31] = 2;
				UIResearchMng.RSC_ITEM_STATE_31 = 2;
				this._lockManager.SetLockItem_31(this.iButtonIndex);
				InventoryData.SetInventoryValue(InventoryData.GetItemInventoryPosition(131), string.Empty);
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
			}
			else if (UIResearchMng.m_iResearch_ItemState[31] != 2)
			{
				GlobalToast.Instance.ShowGlobalToast("늑대의조각1이 없습니다", "red");
			}
			break;
		case 2:
			if (UIResearchMng.m_iResearch_ItemState[32] == 1)
			{
				UIResearchMng.m_iResearch_ItemState[32] = 2;
				UIResearchMng.RSC_ITEM_STATE_32 = 2;
				this._lockManager.SetLockItem_31(this.iButtonIndex);
				InventoryData.SetInventoryValue(InventoryData.GetItemInventoryPosition(132), string.Empty);
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
			}
			else if (UIResearchMng.m_iResearch_ItemState[32] != 2)
			{
				GlobalToast.Instance.ShowGlobalToast("늑대의조각2이 없습니다", "red");
			}
			break;
		case 3:
			if (UIResearchMng.m_iResearch_ItemState[33] == 1)
			{
				UIResearchMng.m_iResearch_ItemState[33] = 2;
				UIResearchMng.RSC_ITEM_STATE_33 = 2;
				this._lockManager.SetLockItem_31(this.iButtonIndex);
				InventoryData.SetInventoryValue(InventoryData.GetItemInventoryPosition(133), string.Empty);
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
			}
			else if (UIResearchMng.m_iResearch_ItemState[33] != 2)
			{
				GlobalToast.Instance.ShowGlobalToast("늑대의조각3이 없습니다", "red");
			}
			break;
		case 4:
			// Cases 4 and 5 both spend item 6048 from state 0, one unit per slot. They lower
			// ItemData's count and the inventory amount together so the two stay equal. If the
			// state is already nonzero, the click does nothing.
			if (UIResearchMng.m_iResearch_ItemState[34] == 0 && ItemData.GetItemIndex(6048) <= 0)
			{
				GlobalToast.Instance.ShowGlobalToast("늑대 이빨이 없습니다", "red");
			}
			else if (UIResearchMng.m_iResearch_ItemState[34] == 0)
			{
				UIResearchMng.m_iResearch_ItemState[34] = 2;
				UIResearchMng.RSC_ITEM_STATE_34 = 2;
				ItemData.SetItemIndex(6048, ItemData.GetItemIndex(6048) - 1);
				InventoryData.SetDeclineItemAmountInventory(6048, 1);
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
				this._lockManager.SetLockItem_31(this.iButtonIndex);
			}
			break;
		case 5:
			if (UIResearchMng.m_iResearch_ItemState[35] == 0 && ItemData.GetItemIndex(6048) <= 0)
			{
				GlobalToast.Instance.ShowGlobalToast("늑대 이빨이 없습니다", "red");
			}
			else if (UIResearchMng.m_iResearch_ItemState[35] == 0)
			{
				UIResearchMng.m_iResearch_ItemState[35] = 2;
				UIResearchMng.RSC_ITEM_STATE_35 = 2;
				ItemData.SetItemIndex(6048, ItemData.GetItemIndex(6048) - 1);
				InventoryData.SetDeclineItemAmountInventory(6048, 1);
				UIManager._uiManager._QuickSlotManager.InitQuickSlot();
				this._lockManager.SetLockItem_31(this.iButtonIndex);
			}
			break;
		// No material check happens here; ResearchLockClear41 refuses and shows a toast itself
		// when bMaterialCheck41 is false.
		case 41:
			this._lockManager.ResearchLockClear41();
			break;
		}
	}
}
