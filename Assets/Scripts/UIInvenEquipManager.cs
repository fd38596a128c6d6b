/*
 * Shows the player's equipped items in the equipment panel of the inventory UI. InitUI reads each
 * equipped item's data string from InventoryData and parses its item index. For each slot that
 * holds an item, it moves a fixed UIInventory item object (indices 48 to 55) under that slot's
 * parent transform, sets the object's sprite and label, and hands it to InitEquipSubSetting, which
 * registers it with a main equip drop container. UIInventory calls InitUI at the end of OnEnable,
 * after it has reparented and hidden its item objects.
 */
using UnityEngine;

public class UIInvenEquipManager : MonoBehaviour
{
    public UIInventory _inventory;

    public void InitUI ()
    {
        // Reused by every slot below; each branch points it at its own fixed entry of
        // _inventory._itemObj.
        UIItemObj tempItemObj = null;

        // Non-costume equipment takes two lookups: GetUsedInventoryPosition gives the bag position
        // of the item in the numbered slot, and GetInventoryItemData returns the data string at
        // that position.
        string strWeaponItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(1));
        string strSubWeaponItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(2));
        string strInShirtMainItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(3));
        string strInPantsMainItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(4));
        string strCostumeItemData = string.Empty;
        // Costume and hat positions come from the costume inventory and are offset by 100. A value
        // of 0 or below means nothing is equipped and leaves the data empty; for example, 105
        // reads m_Inventory_Data_ItemDataCostume[5].
        int iCostumeItemValue = InventoryData.GetUsedInventoryPosition_COSTUME (5);
        if (iCostumeItemValue <= 0) {
            strCostumeItemData = string.Empty;
        } else {
            strCostumeItemData = InventoryData.m_Inventory_Data_ItemDataCostume [iCostumeItemValue - 100];
        }
        string strHatItemData = string.Empty;
        iCostumeItemValue = InventoryData.GetUsedInventoryPosition_COSTUME (6);
        if (iCostumeItemValue <= 0) {
            strHatItemData = string.Empty;
        } else {
            strHatItemData = InventoryData.m_Inventory_Data_ItemDataCostume [iCostumeItemValue - 100];
        }
        string strCollectAxeItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(11));
        string strCollectPickaxeItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(12));


        // Every slot is parsed before any UI is touched. A slot's object is shown only when its
        // index is above 0, so empty slots stay as UIInventory left them.
        int iWeaponItemIndex = InventoryData.GetItemIndexParse (strWeaponItemData);
        int iSubWeaponItemIndex = InventoryData.GetItemIndexParse (strSubWeaponItemData);
        int iInShirtItemIndex = InventoryData.GetItemIndexParse (strInShirtMainItemData);
        int iInPantsItemIndex = InventoryData.GetItemIndexParse (strInPantsMainItemData);
        int iCostumeItemIndex = InventoryData.GetItemIndexParse (strCostumeItemData);
        int iHatItemIndex = InventoryData.GetItemIndexParse (strHatItemData);
        int iCollectAxeItemIndex = InventoryData.GetItemIndexParse (strCollectAxeItemData);
        int iCollectPickaxeItemIndex = InventoryData.GetItemIndexParse (strCollectPickaxeItemData);

        if (iWeaponItemIndex > 0) {
            // Each equipment slot has its own fixed object in _itemObj, from 48 for this slot to
            // 55 for the pickaxe slot.
            tempItemObj = _inventory._itemObj [48];
            tempItemObj.transform.parent = _inventory.t_WeaponPartsParent;
            tempItemObj.m_ItemData = strWeaponItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iWeaponItemIndex);

            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iWeaponItemIndex));

            // Item index 5027 shows its raw durability value. Every other weapon shows the
            // percentage from m_iEquipedCurrentDurability; for example, a result of 80 displays as
            // "80%".
            if (iWeaponItemIndex != 5027) {
                tempItemObj.lbl_itemCount.text = ItemTable.m_iEquipedCurrentDurability (tempItemObj.m_ItemData, iWeaponItemIndex) + "%";    
            } else {
                tempItemObj.lbl_itemCount.text = InventoryData.GetItemDurabilityParse (tempItemObj.m_ItemData).ToString ();
            }
            // Setting 0 keeps the index at or above -100, so UIInventory's OnEnable and OnDisable
            // reparent and hide this object again.
            _inventory._itemObj [48].iDragItemInvenIndex = 0;
        }

        if (iSubWeaponItemIndex > 0) {
            tempItemObj = _inventory._itemObj [49];
            tempItemObj.transform.parent = _inventory.t_SubWeaponPartsParent;
            tempItemObj.m_ItemData = InventoryData.GetInventoryItemData (InventoryData.GetUsedInventoryPosition(2));
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iSubWeaponItemIndex);

            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iSubWeaponItemIndex));

            // The sub-weapon label shows the raw durability number, not a percentage.
            tempItemObj.lbl_itemCount.text = InventoryData.GetItemDurabilityParse (tempItemObj.m_ItemData).ToString ();
            _inventory._itemObj [49].iDragItemInvenIndex = 0;
        }

        if (iInShirtItemIndex > 0) {
            tempItemObj = _inventory._itemObj [50];
            tempItemObj.transform.parent = _inventory.t_InShirtPartsParent;
            tempItemObj.m_ItemData = strInShirtMainItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iInShirtItemIndex);
            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iInShirtItemIndex));

            tempItemObj.lbl_itemCount.text = ItemTable.m_iEquipedCurrentDurability (tempItemObj.m_ItemData, iInShirtItemIndex) + "%";
            _inventory._itemObj [50].iDragItemInvenIndex = 0;
        }
        if (iInPantsItemIndex > 0) {
            tempItemObj = _inventory._itemObj [51];
            tempItemObj.transform.parent = _inventory.t_InPantsPartsParent;
            tempItemObj.m_ItemData = strInPantsMainItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iInPantsItemIndex);
            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iInPantsItemIndex));

            tempItemObj.lbl_itemCount.text = ItemTable.m_iEquipedCurrentDurability (tempItemObj.m_ItemData, iInPantsItemIndex) + "%";
            _inventory._itemObj [51].iDragItemInvenIndex = 0;
        }
        // The costume slot leaves the label text unchanged, though InitEquipSubSetting still
        // activates the label.
        if (iCostumeItemIndex > 0) {
            tempItemObj = _inventory._itemObj [52];
            tempItemObj.transform.parent = _inventory.t_InCostumePartsParent;
            tempItemObj.m_ItemData = strCostumeItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iCostumeItemIndex);
            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iCostumeItemIndex));

            _inventory._itemObj [52].iDragItemInvenIndex = 0;
        }
        if (iHatItemIndex > 0) {
            tempItemObj = _inventory._itemObj [53];
            tempItemObj.transform.parent = _inventory.t_HatPartsParent;
            tempItemObj.m_ItemData = strHatItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iHatItemIndex);
            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iHatItemIndex));

            // Only hat item 2108 shows a value: the head light's remaining time as a truncated
            // percentage. For example, 44.9 of 60 gives (int)74.83 = 74%. Other hats get an empty
            // label.
            if (iHatItemIndex == 2108) {
                tempItemObj.lbl_itemCount.text = ((int)(MyCharacter.m_fHeadLightDuration / MyCharacter.m_fHeadLightMAXDuration * 100)) + "%";
            } else {
                tempItemObj.lbl_itemCount.text = string.Empty;
            }

            _inventory._itemObj [53].iDragItemInvenIndex = 0;
        }

        if (iCollectAxeItemIndex > 0) {
            tempItemObj = _inventory._itemObj [54];
            tempItemObj.transform.parent = _inventory.t_CollectAxePartsParent;
            tempItemObj.m_ItemData = strCollectAxeItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iCollectAxeItemIndex);
            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iCollectAxeItemIndex));

            tempItemObj.lbl_itemCount.text = ItemTable.m_iEquipedCurrentDurability (tempItemObj.m_ItemData, iCollectAxeItemIndex) + "%";
            _inventory._itemObj [54].iDragItemInvenIndex = 0;
        }
        if (iCollectPickaxeItemIndex > 0) {
            tempItemObj = _inventory._itemObj [55];
            tempItemObj.transform.parent = _inventory.t_CollectPickaxePartsParent;
            tempItemObj.m_ItemData = strCollectPickaxeItemData;
            ItemTable.GetItemSpriteSetting (tempItemObj.sprite_itemImage, iCollectPickaxeItemIndex);
            InitEquipSubSetting (tempItemObj, ItemTable.GetItemType (iCollectPickaxeItemIndex));

            tempItemObj.lbl_itemCount.text = ItemTable.m_iEquipedCurrentDurability (tempItemObj.m_ItemData, iCollectPickaxeItemIndex) + "%";
            _inventory._itemObj [55].iDragItemInvenIndex = 0;
        }
    }

    /// <summary>
    /// Final setup for an equipped slot object: it becomes visible and draggable, snaps to its new
    /// parent's origin at unit scale, and is recorded as the item held by the main equip container
    /// whose index is the item type. _itemType must therefore be a valid index into
    /// _DragDropContainer_MainEquipSlot.
    /// </summary>
    private void InitEquipSubSetting (UIItemObj __tempItemObj, int _itemType)
    {
        __tempItemObj.gameObject.SetActive (true);
        // Reparenting keeps the object's world position, so the local position is reset here to
        // seat it exactly in its slot.
        __tempItemObj.transform.localPosition = Vector3.zero;
        __tempItemObj.transform.localScale = Vector3.one;

        __tempItemObj.sprite_itemImage.gameObject.SetActive (true);
        __tempItemObj.lbl_itemCount.gameObject.SetActive (true);

        __tempItemObj._dragItem.enabled = true;

        // Both the transform and the component reference are stored on the container, pairing it
        // with this object.
        _inventory._DragDropContainer_MainEquipSlot [_itemType].t_haveDragItem = __tempItemObj.transform;
        _inventory._DragDropContainer_MainEquipSlot [_itemType]._haveDragItem = __tempItemObj;

        // The in-use mark is cleared on this equip-slot copy; SetInventoryIcon sets that mark on
        // the bag icon of an equipped item instead.
        if (__tempItemObj.g_UsedChk.activeSelf) {
            __tempItemObj.g_UsedChk.SetActive (false);
        }
    }
}
