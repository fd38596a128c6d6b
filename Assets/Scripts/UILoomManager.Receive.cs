/*
 * Hands finished crafts from the loom's three production slots to the player, and handles
 * cancelling a slot and the floating labels that show spent materials. LoomCraftReceive chooses
 * one of three receive routines by item type. Each routine takes the slot's finished units one at
 * a time and removes each from both the finished and the queued count in _CRAFT_ITEMDATA. It saves
 * the new counts per slot, refreshes the slot UI, and empties the slot once nothing is queued or
 * finished. ITEMDATA_CLEAR and RECEIVEINFO_EMPTY are shared by receive and cancel. The
 * ItemDeleteText coroutines read the per-slot fDeleteCraftMatDelay that Cou_Update counts down
 * every frame.
 */
using System.Collections;
using UnityEngine;


public partial class UILoomManager : MonoBehaviour
{
    // 제작 받기
    public void LoomCraftReceive(int _makingSlotIndex, Vector3 ButtonPos)
    {
        // Entry point for the receive button of slot _makingSlotIndex. ButtonPos is where the
        // received-item label pops up. Item types 3, 4 and 14 go to EquipReceive, 5 and 6 to
        // CostumeReceive, and 13 to ConsumReceive. Any other type receives nothing but still runs
        // the completion-effect check below.
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);

        switch (ItemTable.GetItemType(_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX))
        {
            case 3:              
                EquipReceive(_makingSlotIndex, ButtonPos);
                break;
            case 4:
                EquipReceive(_makingSlotIndex, ButtonPos);
                break;
            case 5:
                CostumeReceive(_makingSlotIndex, ButtonPos);
                break;
            case 6:
                CostumeReceive(_makingSlotIndex, ButtonPos);
                break;
            case 13:               
                ConsumReceive(_makingSlotIndex, ButtonPos);
                break;
            case 14:                
                EquipReceive(_makingSlotIndex, ButtonPos);
                break;
        }

        // The completion effect 7023 stays visible while any slot still holds a finished unit. It
        // is hidden only after every slot reaches zero.
        for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
        {
            if (_CRAFT_ITEMDATA[i].ITEM_COMPLETE > 0)
            {
                return;
            }
        }
        BuildManager._buildManager.HideCompleteEffect(7023, 0);
    }
    // 아이템 제작 소비 아이템 받기
    private void ConsumReceive(int _makingSlotIndex, Vector3 ButtonPos)
    {
        // _itemAmount is a snapshot of the finished count, so the loop runs once per unit finished
        // at click time even though ITEM_COMPLETE is decremented inside it.
        int _itemAmount = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;
        int _itemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
        int _getItemAmount = 0;
        bool _bInventoryCheck = true;

        for (int i = 0; i < _itemAmount; i++)
        {
            // A unit whose item value string is empty is skipped and stays counted in the slot.
            if (!string.IsNullOrEmpty(ItemTable.m_sItemValue(_itemIndex)))
            {
                // Adds one unit per pass, so a full inventory stops the loop part-way. Units
                // already added keep their decrements and the rest stay in the slot.
                _bInventoryCheck = InventoryData.SetItemAmountInventory(_itemIndex, 1);

                if (_bInventoryCheck == false)
                {
                    GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                    break;
                }

                _getItemAmount++;

                // Both counts drop together, so the gauge then reads remaining finished over
                // remaining queued. Example: AMOUNT 5 and COMPLETE 3 become 0/2 after receiving,
                // and the two units still in production continue. Save keys use 1-based slot
                // numbers.
                _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE--;
                SetCraftingComplete_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE);

                _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT--;
                SetCraftingAmount_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT);                
            }
        }

        // Refreshes material counters on all three tabs, because a received consumable may itself
        // be a material of another recipe.
        LoomInit_Materials(1);
        LoomInit_Materials(2);
        LoomInit_Materials(3);

        // Shows the popup only when something was actually received. The "no finished items" toast
        // is suppressed when the loop stopped for lack of space, since that toast was already
        // shown.
        if (_getItemAmount > 0)
        {
            LoomReceiveInfo[_makingSlotIndex].Lb_ReceiveGauge.text =
            _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT;
            LoomReceiveInfo[_makingSlotIndex].Lb_ReceiveAmount.text =
            "x" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;

            int _receiveItemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
            string _itemInfo = ItemTable.GetItemName(_receiveItemIndex) + "x" + _getItemAmount;
            
            UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(ButtonPos, false, _itemInfo, _receiveItemIndex);
        }
        else if (_bInventoryCheck == true)
        {
            GlobalToast.Instance.ShowGlobalToast("완료된 아이템이 없습니다", "red");
        }

        // Units are still queued, so the slot stays active and its running LoomCrafting coroutine
        // keeps producing them.
        if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT > 0)
        {
            return;
        }

        // Nothing queued and nothing finished, so the slot is returned to the empty state and its
        // saved data is zeroed.
        if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE <= 0)
        {
            RECEIVEINFO_EMPTY(_makingSlotIndex, true);
            ITEMDATA_CLEAR(_makingSlotIndex);
        }
    }
    // 아이템 제작 장비 아이템 착용
    private void EquipReceive(int _makingSlotIndex, Vector3 ButtonPos)
    {
        // Same receive loop as ConsumReceive, but each unit occupies its own inventory cell or is
        // applied directly instead of being stacked.
        int _itemAmount = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;
        int _getItemAmount = 0;
        bool _bInventoryCheck = true;

        for (int i = 0; i < _itemAmount; i++)
        {
            int _itemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;

            // Items 9002 and 9003 skip the free-cell check because they are applied directly below
            // and never placed in an inventory cell. Every other item needs an empty non-stacking
            // cell first.
            if (_itemIndex == 9002 || _itemIndex == 9003)
            {
            }
            else
            {
                _bInventoryCheck = InventoryData.GetCheckEmptyInventory_NoAmountItem();

                if (_bInventoryCheck == false)
                {
                    GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");

                    break;
                }
            }

            if (!string.IsNullOrEmpty(ItemTable.m_sItemValue(_itemIndex)))
            {
                // Items 9002, 9003 and hat items are not stored. This branch records recipe state
                // and re-applies the inventory bag level instead.
                if (_itemIndex == 9002 || _itemIndex == 9003 || ItemTable.m_bHatItem(_itemIndex) == true)
                {
                    // For 2101–2104, sets entries 1–4 of m_iRecipeStateItemIndex_2100 and the
                    // matching RECIPE_STATE_INDEX value to 2. Crafting and InitLoomList read 2 as
                    // "already made", which blocks a second craft.
                    if (_itemIndex == 2101)
                    {
                        m_iRecipeStateItemIndex_2100[1] = 2;
                        RECIPE_STATE_INDEX_2101 = 2;
                    }
                    else if (_itemIndex == 2102)
                    {
                        m_iRecipeStateItemIndex_2100[2] = 2;
                        RECIPE_STATE_INDEX_2102 = 2;
                    }
                    else if (_itemIndex == 2103)
                    {
                        m_iRecipeStateItemIndex_2100[3] = 2;
                        RECIPE_STATE_INDEX_2103 = 2;
                    }
                    else if (_itemIndex == 2104)
                    {
                        m_iRecipeStateItemIndex_2100[4] = 2;
                        RECIPE_STATE_INDEX_2104 = 2;
                    }

                    // 9002 sets bag level 1 and 9003 sets level 2. For other items in this branch,
                    // the current level is re-saved and re-applied unchanged.
                    if (_itemIndex == 9002)
                    {
                        UIInventory.m_iInventoryBagLevel = 1;
                    }
                    else if (_itemIndex == 9003)
                    {
                        UIInventory.m_iInventoryBagLevel = 2;
                    }

                    UIInventory.INVENTORY_BAG_LEVEL = UIInventory.m_iInventoryBagLevel;
                    GameManager._gameManager._etcEquipManager.SetEquipBag(UIInventory.m_iInventoryBagLevel);
                    
                    // Rebuilds the recipe list so the new completed marks and bag level show at
                    // once.
                    InitLoomList();
                }
                else
                {
                    // Ordinary equipment goes into the first empty inventory position. The quick
                    // slot is then rebuilt to reflect the new item.
                    InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex));
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();
                }               

                _getItemAmount++;
                _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE--;
                SetCraftingComplete_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE);
                _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT--;
                SetCraftingAmount_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT);                
            }
        }

        if (_getItemAmount > 0)
        {
            LoomReceiveInfo[_makingSlotIndex].Lb_ReceiveGauge.text =
            _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT;
            LoomReceiveInfo[_makingSlotIndex].Lb_ReceiveAmount.text =
            "x" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;

            int _receiveItemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
            string _itemInfo = ItemTable.GetItemName(_receiveItemIndex) + "x" + _getItemAmount;

            UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(ButtonPos, false, _itemInfo, _receiveItemIndex);
        }
        else if (_bInventoryCheck == true)
        {
            GlobalToast.Instance.ShowGlobalToast("완료된 아이템이 없습니다", "red");
        }

        if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT > 0)
        {
            return;
        }        

        if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE <= 0)
        {
            RECEIVEINFO_EMPTY(_makingSlotIndex, true);
            ITEMDATA_CLEAR(_makingSlotIndex);
        }
    }
    // 아이템 제작 장신구 아이템 받기
    private void CostumeReceive(int _makingSlotIndex, Vector3 ButtonPos)
    {
        // Same loop as EquipReceive, but with no free-cell check before placing the item.
        // _bInventoryCheck therefore stays true, and an empty result always ends in the "no
        // finished items" toast.
        int _itemAmount = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;
        int _getItemAmount = 0;
        bool _bInventoryCheck = true;

        for (int i = 0; i < _itemAmount; i++)
        {
            int _itemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;

            if (!string.IsNullOrEmpty(ItemTable.m_sItemValue(_itemIndex)))
            {
                // Hat items only record their recipe state, as in EquipReceive. They are not
                // placed in the inventory.
                if (ItemTable.m_bHatItem(_itemIndex) == true)
                {
                    if (_itemIndex == 2101)
                    {
                        m_iRecipeStateItemIndex_2100[1] = 2;
                        RECIPE_STATE_INDEX_2101 = 2;
                    }
                    else if (_itemIndex == 2102)
                    {
                        m_iRecipeStateItemIndex_2100[2] = 2;
                        RECIPE_STATE_INDEX_2102 = 2;
                    }
                    else if (_itemIndex == 2103)
                    {
                        m_iRecipeStateItemIndex_2100[3] = 2;
                        RECIPE_STATE_INDEX_2103 = 2;
                    }
                    else if (_itemIndex == 2104)
                    {
                        m_iRecipeStateItemIndex_2100[4] = 2;
                        RECIPE_STATE_INDEX_2104 = 2;
                    }

                    InitLoomList();
                }
                else
                {
                    // Other costume items go to the first empty costume position rather than the
                    // general inventory.
                    InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition_COSTUME(), ItemTable.m_sItemValue(_itemIndex));
                }
                
                _getItemAmount++;
                _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE--;
                SetCraftingComplete_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE);
                _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT--;
                SetCraftingAmount_SAVE(_makingSlotIndex + 1, _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT);
            }
        }

        if (_getItemAmount > 0)
        {
            LoomReceiveInfo[_makingSlotIndex].Lb_ReceiveGauge.text =
            _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT;
            LoomReceiveInfo[_makingSlotIndex].Lb_ReceiveAmount.text =
            "x" + _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE;

            int _receiveItemIndex = _CRAFT_ITEMDATA[_makingSlotIndex].ITEM_INDEX;
            string _itemInfo = ItemTable.GetItemName(_receiveItemIndex) + "x" + _getItemAmount;

            UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(ButtonPos, false, _itemInfo, _receiveItemIndex);
        }
        else if (_bInventoryCheck == true)
        {
            GlobalToast.Instance.ShowGlobalToast("완료된 아이템이 없습니다", "red");
        }

        if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_AMOUNT > 0)
        {
            return;
        }        

        if (_CRAFT_ITEMDATA[_makingSlotIndex].ITEM_COMPLETE <= 0)
        {
            RECEIVEINFO_EMPTY(_makingSlotIndex, true);
            ITEMDATA_CLEAR(_makingSlotIndex);
        }
    }
    // 제작 취소 후 빈슬롯으로 만들기
    public void LoomCraftCancle(int MakingIndex)
    {
        // Stops both per-slot coroutines before clearing. Otherwise a running LoomCrafting would
        // keep writing to the emptied slot's UI and counts.
        if (!(Cou_CraftText[MakingIndex] == null))
        {
            StopCoroutine(Cou_CraftText[MakingIndex]);
        }
        if (!(Cou_LoomCraft[MakingIndex] == null))
        {
            StopCoroutine(Cou_LoomCraft[MakingIndex]);
        }

        RECEIVEINFO_EMPTY(MakingIndex, true);
        ITEMDATA_CLEAR(MakingIndex);
    }
    // 제작 제료 초기화
    public void ITEMDATA_CLEAR(int MakingIndex)
    {
        // Resets every field. An ITEM_INDEX of 0 is what GetSearchMakingSlot treats as a free
        // slot.
        _CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX = 0;
        _CRAFT_ITEMDATA[MakingIndex].ITEM_AMOUNT = 0;
        _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE = 0;
        _CRAFT_ITEMDATA[MakingIndex].ITEM_TIME = 0;
        _CRAFT_ITEMDATA[MakingIndex].ITEM_STARTTIME = 0;

        // Only the index, amount and finished count are persisted. Timer fields are rebuilt by
        // Crafting_SAVE when the save is loaded.
        SetCraftingIndex_SAVE(MakingIndex + 1, 0);
        SetCraftingAmount_SAVE(MakingIndex + 1, 0);
        SetCraftingComplete_SAVE(MakingIndex + 1, 0);

        // Same rule as in LoomCraftReceive: the completion effect is hidden only when no slot has
        // finished units left.
        for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
        {
            if (_CRAFT_ITEMDATA[i].ITEM_COMPLETE > 0)
            {
                return;
            }
        }
        BuildManager._buildManager.HideCompleteEffect(7023, 0);
    }
    // 제작 아이템 슬롯 초기화
    public void RECEIVEINFO_EMPTY(int MakingIndex, bool Empty)
    {
        // Empty is true to show the empty-slot placeholder and false to show the in-production
        // view. The two objects are always set to opposite states.
        if (Empty)
        {
            LoomReceiveInfo[MakingIndex].Obj_Making.SetActive(false);
            LoomReceiveInfo[MakingIndex].Obj_MakingEmpty.SetActive(true);
        }
        else
        {
            LoomReceiveInfo[MakingIndex].Obj_Making.SetActive(true);
            LoomReceiveInfo[MakingIndex].Obj_MakingEmpty.SetActive(false);
        }
    }

    void Update()
    {
        // Starts Cou_Update every frame. That coroutine does all its work before its first yield,
        // so each frame applies exactly one countdown step.
        StartCoroutine(Cou_Update());
    }   

    private IEnumerator Cou_Update()
    {
        // Each slot's label delay counts down while positive, so it only returns to about zero
        // once clicks stop. It can undershoot slightly below zero, which still reads as "no wait".
        if (fDeleteCraftMatDelay[0] > 0)
        {
            fDeleteCraftMatDelay[0] -= Time.deltaTime;
        }
        if (fDeleteCraftMatDelay[1] > 0)
        {
            fDeleteCraftMatDelay[1] -= Time.deltaTime;
        }
        if (fDeleteCraftMatDelay[2] > 0)
        {
            fDeleteCraftMatDelay[2] -= Time.deltaTime;
        }
        yield return null;
    }
    // 제작 완료 시간 계산
    public float GetMakingCraftTime(int _craftItemIndex)
    {
        // The craft time is reduced by 7% per level of training 313. Example: a 100 s base at
        // level 3 gives 100 − 100 × 0.21 = 79 s.
        float _craftItemTime = 0;

        float _itemTime = ItemTable.m_fCraftingTime(_craftItemIndex);

        _craftItemTime = _itemTime - (_itemTime * ((UITrainingManager.m_iTrainingLevel[313]) * 0.07f));

        return _craftItemTime;
    }

    /// <summary>
    /// Plays the "-amount" labels for the materials of CraftItemIndex. The amounts here are display
    /// only, because Crafting has already deducted the real materials. An index without a case
    /// shows no labels. The current delay of MakingIndex is passed as the wait time before the
    /// coroutine raises it.
    /// </summary>
    public void DeleteCraftMat(int CraftItemIndex, Vector3 ButtonPos, int MakingIndex)
    {
        switch (CraftItemIndex)
        {
            case 2101:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6003, 10, 6064, 2));
                break;
            case 2102:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6041, 5, 6044, 2));
                break;
            case 2103:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6048, 4, 6041, 8, 6044, 2));
                break;
            case 2104:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6049, 4, 6042, 8, 6044, 2));
                break;
            case 2201:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6066, 3, 6064, 2));
                break;
            case 2202:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6041, 4, 6064, 3));
                break;
            case 2203:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6042, 4, 6044, 3));
                break;
            case 2301:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6066, 3, 6064, 2));
                break;
            case 2302:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6041, 4, 6064, 3));
                break;
            case 2303:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6042, 4, 6044, 3));
                break;
            case 6044:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6041, 2));
                break;
            case 6064:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6062, 2));
                break;
            case 6066:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6061, 2));
                break;
            case 9002:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6041, 4, 6064, 2));
                break;
            case 9003:
                StartCoroutine(ItemDeleteText(MakingIndex, fDeleteCraftMatDelay[MakingIndex], ButtonPos, 6042, 5, 6044, 2));
                break;
        }
    }    
    /// <summary>
    /// Single-material label. StartCoroutine runs this up to its first yield immediately, so the
    /// delay increases before a following click reads it. Example: two quick clicks on a
    /// two-material recipe wait 0 s and 0.5 s, so their labels do not overlap.
    /// </summary>
    public IEnumerator ItemDeleteText(int CraftingIndex, float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01)
    {
        fDeleteCraftMatDelay[CraftingIndex] += 0.3f;
        yield return new WaitForSeconds(DelayTime);

        string Text = ItemTable.GetItemName(Mat_Index_01) + " " + "-" + Mat_Amount_01;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);
        
        yield return null;
    }
    /// <summary>
    /// Two-material version. It raises the slot delay by 0.5 s to cover its own 0.2 s spacing
    /// between labels.
    /// </summary>
    public IEnumerator ItemDeleteText(int CraftingIndex, float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01, int Mat_Index_02, int Mat_Amount_02)
    {
        fDeleteCraftMatDelay[CraftingIndex] += 0.5f;
        yield return new WaitForSeconds(DelayTime);

        string Text = ItemTable.GetItemName(Mat_Index_01) + " " + "-" + Mat_Amount_01;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);

        yield return new WaitForSeconds(0.2f);
        Text = ItemTable.GetItemName(Mat_Index_02) + " " + "-" + Mat_Amount_02;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_02);
    }
    /// <summary>
    /// Three-material version. It raises the delay by 0.7 s, and its three labels are spaced 0.2 s
    /// apart.
    /// </summary>
    public IEnumerator ItemDeleteText(int CraftingIndex, float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01, int Mat_Index_02, int Mat_Amount_02, int Mat_Index_03, int Mat_Amount_03)
    {
        fDeleteCraftMatDelay[CraftingIndex] += 0.7f;
        yield return new WaitForSeconds(DelayTime);

        string Text = ItemTable.GetItemName(Mat_Index_01) + " " + "-" + Mat_Amount_01;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);

        yield return new WaitForSeconds(0.2f);
        Text = ItemTable.GetItemName(Mat_Index_02) + " " + "-" + Mat_Amount_02;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_02);

        yield return new WaitForSeconds(0.2f);
        Text = ItemTable.GetItemName(Mat_Index_03) + " " + "-" + Mat_Amount_03;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_03);
    }

    /// <summary>
    /// State of one production slot. ITEM_INDEX is the crafted item, with 0 meaning free.
    /// ITEM_AMOUNT counts units queued and not yet received, and ITEM_COMPLETE counts those
    /// finished. ITEM_TIME is the seconds left on the current unit, and ITEM_STARTTIME is that
    /// unit's full duration, used as the gauge denominator.
    /// </summary>
    public struct CRAFT_ITEMDATA
    {
        public int ITEM_INDEX;
        public int ITEM_AMOUNT;
        public int ITEM_COMPLETE;
        public float ITEM_TIME;
        public float ITEM_STARTTIME;
    }

    
}
