/*
 * Drives the loom UI across three recipe tabs and up to three production slots. Awake restores
 * saved slots and restarts their timers through Crafting_SAVE. Start shows the completion effect
 * if anything finished while away. Crafting checks limits and materials, deducts materials, and
 * queues one more unit into a slot. LoomCrafting then counts each unit down frame by frame and
 * chains itself until the queue is finished, while TextCrafting animates the slot title. The
 * number of usable slots comes from a training level, and InitLoomList shows, in the recipe lists,
 * what is unlocked or already made.
 */
using System.Collections;
using UnityEngine;

public partial class UILoomManager : MonoBehaviour
{
    /// <summary>
    /// Recipe rows for tabs 1–3. Row i lines up with row i of the matching ItemTable material and
    /// need tables.
    /// </summary>
    public UILoomCraftInfo[] LoomInfo_01;
    public UILoomCraftInfo[] LoomInfo_02;
    public UILoomCraftInfo[] LoomInfo_03;

    /// <summary>
    /// One entry per production slot, indexed the same as _CRAFT_ITEMDATA.
    /// </summary>
    public UILoomCraftInfo[] LoomReceiveInfo;
    /// <summary>
    /// Number of usable production slots (1–3). Slots with an index at or above this value are
    /// locked for new crafts.
    /// </summary>
    public static int m_iLoomMakingPassive;
       
    public GameObject[] g_CraftList02;
    public GameObject[] g_CraftList03;
    public GameObject[] g_NewImage02;
    public GameObject[] g_NewImage03;
    public GameObject[] g_CaftComplete02;
    public GameObject[] g_CaftComplete03;
    public UIGrid[] _loomListGrid;
                      
    /// <summary>
    /// Exactly three slots. The 3 here must match Cou_LoomCraft, Cou_CraftText and
    /// fDeleteCraftMatDelay.
    /// </summary>
    public CRAFT_ITEMDATA[] _CRAFT_ITEMDATA = new CRAFT_ITEMDATA[3];

    /// <summary>
    /// Kept per slot so that cancel or restart can stop the exact running instance. LoomCrafting
    /// replaces its entry each time it chains to the next unit.
    /// </summary>
    public IEnumerator[] Cou_LoomCraft = new IEnumerator[3];
    public IEnumerator[] Cou_CraftText = new IEnumerator[3];

    /// <summary>
    /// Scratch space holding owned amounts during the material check in Crafting. Only the first
    /// three entries are used.
    /// </summary>
    private int[] matHaveAmount = new int[4];


    /// <summary>
    /// Per-slot wait applied before the next material-cost labels. It is raised by ItemDeleteText
    /// and lowered by Cou_Update.
    /// </summary>
    private float[] fDeleteCraftMatDelay = new float[3];

    private void Awake()
    {   
        // The saved slots must be restored in Awake, before Start checks completed counts and
        // before any UI call reads _CRAFT_ITEMDATA.
        GetSaveData();        
    }

    private void Start()
    {
        // Runs once per slot with finished units, so the effect may be requested more than once. A
        // single such slot is enough to show it.
        for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
        {
            if (_CRAFT_ITEMDATA[i].ITEM_COMPLETE > 0)
            {
                BuildManager._buildManager.ShowCompleteEffect(7023, 0.15f);                
            }
        }
    }
    public void LoomInit()
    {
        // Slot 0 is always available. Slots 1 up to m_iLoomMakingPassive − 1 are unlocked here,
        // and nothing is locked again.
        InitMakingSlot();
        for (int i = 1; i < m_iLoomMakingPassive; i++)
        {
            if(LoomReceiveInfo[i].Obj_MakingOpen.activeSelf == false)
            {
                LoomReceiveInfo[i].Obj_MakingOpen.SetActive(true);
            }
            if (LoomReceiveInfo[i].Obj_MakingLock.activeSelf == true)
            {
                LoomReceiveInfo[i].Obj_MakingLock.SetActive(false);
            }
        }
        InitLoomList();
    }
    // 재료 초기화 (색깔, 이름)
    public void LoomInit_Materials(int _tapIndex)
    {
        // Colors each material counter white when the owned amount from ItemData.GetItemIndex
        // meets the need and red otherwise, with text "owned/need". Example: owning 3 of 5 shows
        // "3/5" in red. A tab index outside 1–3 changes nothing.
        int Mat_Index = 0;
        int Mat_Need = 0;

        if (_tapIndex == 1) 
        {
            #region Tap1_LoomCraft 재료 표시
            for (int i = 0; i < LoomInfo_01.Length; i++)
            {
                for (int j = 0; j < LoomInfo_01[i].Lb_MatAmount.Length; j++)
                {
                    Mat_Index = ItemTable.m_iLoomMatIndex_01[i, j];
                    Mat_Need = ItemTable.m_iLoomMatNeed_01[i, j];

                    if (ItemData.GetItemIndex(Mat_Index) >= Mat_Need)
                    {
                        LoomInfo_01[i].Lb_MatAmount[j].color = Color.white;
                    }
                    else
                    {
                        LoomInfo_01[i].Lb_MatAmount[j].color = new Color(0.84313726f,0.19607843f,0.19607843f);
                    }
                    LoomInfo_01[i].Lb_MatAmount[j].text = ItemData.GetItemIndex(Mat_Index) + "/" + Mat_Need;
                }
            }
            #endregion
        }
        else if (_tapIndex == 2) 
        {
            #region Tap2_LoomCraft 재료 표시
            for (int i = 0; i < LoomInfo_02.Length; i++)
            {
                for (int j = 0; j < LoomInfo_02[i].Lb_MatAmount.Length; j++)
                {
                    Mat_Index = ItemTable.m_iLoomMatIndex_02[i, j];
                    Mat_Need = ItemTable.m_iLoomMatNeed_02[i, j];

                    if (ItemData.GetItemIndex(Mat_Index) >= Mat_Need)
                    {                    
                        LoomInfo_02[i].Lb_MatAmount[j].color = Color.white;
                    }
                    else
                    {              
                        LoomInfo_02[i].Lb_MatAmount[j].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
                    }

                    LoomInfo_02[i].Lb_MatAmount[j].text = ItemData.GetItemIndex(Mat_Index)+ "/" + Mat_Need;
                }
            }
            #endregion
        }
        else if (_tapIndex == 3) 
        {
            #region Tap3_LoomCraft 재료 표시
            for (int i = 0; i < LoomInfo_03.Length; i++)
            {
                for (int j = 0; j < LoomInfo_03[i].Lb_MatAmount.Length; j++)
                {
                    Mat_Index = ItemTable.m_iLoomMatIndex_03[i, j];
                    Mat_Need = ItemTable.m_iLoomMatNeed_03[i, j];

                    if (ItemData.GetItemIndex(Mat_Index) >= Mat_Need)
                    {
                        LoomInfo_03[i].Lb_MatAmount[j].color = Color.white;
                    }
                    else
                    {
                        LoomInfo_03[i].Lb_MatAmount[j].color = new Color(0.84313726f, 0.19607843f, 0.19607843f);
                    }

                    LoomInfo_03[i].Lb_MatAmount[j].text = ItemData.GetItemIndex(Mat_Index) + "/" + Mat_Need;
                }
            }
            #endregion
        }
    }
    // 교육목록
    // 8_제작접시 (레벨별 제작 슬롯 추가)
    public void InitMakingSlot()
    {
        // Training 303 at level 0 gives 1 slot, level 1 gives 2 and level 2 gives 3. Any other
        // level leaves 1.
        m_iLoomMakingPassive = 1;

        if (UITrainingManager.m_iTrainingLevel[303] == 1)
        {
            m_iLoomMakingPassive = 2;
        }

        if (UITrainingManager.m_iTrainingLevel[303] == 2)
        {
            m_iLoomMakingPassive = 3;
        }
    }


    // 제작아이템 정보 불러오기
    private void GetSaveData()
    {
        // Only slots with a saved index above 0 are restored. Their timers start at 0, so
        // Crafting_SAVE restarts the current unit at full length rather than resuming it.
        for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
        {
            int _craftIndex = GetCraftingIndex_SAVE(i + 1);
            if (_craftIndex > 0)
            {
                _CRAFT_ITEMDATA[i].ITEM_INDEX = _craftIndex;
                _CRAFT_ITEMDATA[i].ITEM_AMOUNT = GetCraftingAmount_SAVE(i + 1);
                _CRAFT_ITEMDATA[i].ITEM_COMPLETE = GetCraftingComplete_SAVE(i + 1);
                Crafting_SAVE(i);
            }
        }
    }
    // 제작아이템 검색
    private int GetSearchMakingSlot(int _craftItemIndex)
    {
        // Prefers a slot already making the same item, so repeat crafts stack into one queue, and
        // otherwise takes the first free slot. Returns -1 when neither exists. Example: with slots
        // [2101, 0, 6044], 6044 gives 2 and 9002 gives 1.
        int _SlotValue = -1;

        // 같은 아이템 검색
        for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
        {
            if (_CRAFT_ITEMDATA[i].ITEM_INDEX == _craftItemIndex)
            {
                _SlotValue = i;
                return _SlotValue;
            }
        }
        // 빈슬롯 검색
        for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
        {
            if (_CRAFT_ITEMDATA[i].ITEM_INDEX == 0)
            {
                _SlotValue = i;
                return _SlotValue;
            }
        }
        return _SlotValue;
    }
    // 제작 세이브
    public void Crafting_SAVE(int _slotIndex)
    {
        // Rebuilds the runtime timer of one restored slot. STARTTIME always becomes the current
        // craft time, including any training reduction.
        int _craftIndex = _CRAFT_ITEMDATA[_slotIndex].ITEM_INDEX;
        float _craftTime = 0;

        _craftTime = GetMakingCraftTime(_craftIndex);

        _CRAFT_ITEMDATA[_slotIndex].ITEM_STARTTIME = _craftTime;

        // Units are still pending, so the countdown runs with the full duration because ITEM_TIME
        // is 0 after loading.
        if (_CRAFT_ITEMDATA[_slotIndex].ITEM_AMOUNT > _CRAFT_ITEMDATA[_slotIndex].ITEM_COMPLETE)
        {
            if (_CRAFT_ITEMDATA[_slotIndex].ITEM_TIME <= 0)
            {
                _CRAFT_ITEMDATA[_slotIndex].ITEM_TIME = _craftTime;
            }            
            Cou_LoomCraft[_slotIndex] = LoomCrafting(_slotIndex, false);
        }
        else
        {
            // Everything queued is finished. Passing true makes LoomCrafting skip the countdown
            // and the completion increment, so the slot view is only redrawn.
            _CRAFT_ITEMDATA[_slotIndex].ITEM_TIME = 0;
            Cou_LoomCraft[_slotIndex] = LoomCrafting(_slotIndex, true);
        }

        if (!(Cou_LoomCraft[_slotIndex] == null))
        {
            StopCoroutine(Cou_LoomCraft[_slotIndex]);
        }
        if (!(Cou_CraftText[_slotIndex] == null))
        {
            StopCoroutine(Cou_CraftText[_slotIndex]);
        }

        // The text coroutine must start before LoomCrafting. In the all-finished case,
        // LoomCrafting runs to its end inside StartCoroutine and stops Cou_CraftText, so it needs
        // this new instance to already be running.
        Cou_CraftText[_slotIndex] = TextCrafting(_slotIndex);

        StartCoroutine(Cou_CraftText[_slotIndex]);
        StartCoroutine(Cou_LoomCraft[_slotIndex]);
    }
    // 제작리스트 클릭시
    public void Crafting(int _tapIndex, int _craftFlowNum, Vector3 ButtonPos)
    {
        // Handles a recipe click. _craftFlowNum is the 1-based row in tab _tapIndex. Every
        // rejection happens before any material is deducted.
        int _craftItemIndex = 0;
        float _craftTime = 0;

        // 대장간 - 단검 1회 제작 가능
        if ((_tapIndex == 2 && _craftFlowNum == 1 && m_iRecipeStateItemIndex_2100[1] == 2) 
            || (_tapIndex == 2 && _craftFlowNum == 2 && m_iRecipeStateItemIndex_2100[2] == 2) 
            || (_tapIndex == 2 && _craftFlowNum == 3 && m_iRecipeStateItemIndex_2100[3] == 2) 
            || (_tapIndex == 2 && _craftFlowNum == 4 && m_iRecipeStateItemIndex_2100[4] == 2) )
        {
            // Rows 1–4 of tab 2 can be made only once. A recipe state of 2, set on receive, blocks
            // them.
            GlobalToast.Instance.ShowGlobalToast("이미 제작한 아이템입니다", "red");
            return;
        }

        // Tab 3 row 4 is blocked once the bag level is at least 1, and row 5 once it is 2.
        if ((_tapIndex == 3 && _craftFlowNum == 4 && UIInventory.m_iInventoryBagLevel >= 1)
            || (_tapIndex == 3 && _craftFlowNum == 5 && UIInventory.m_iInventoryBagLevel == 2))
        {            
            GlobalToast.Instance.ShowGlobalToast("이미 제작한 아이템입니다", "red");
            return;
        }

        // 제작 아이템 인덱스
        if (_tapIndex == 1)         
        {
            _craftItemIndex = ItemTable.m_iLoomCraftIndex_01[_craftFlowNum - 1];
        }
        else if (_tapIndex == 2)
        {
            _craftItemIndex = ItemTable.m_iLoomCraftIndex_02[_craftFlowNum - 1];
        }
        else if(_tapIndex == 3)
        {
            _craftItemIndex = ItemTable.m_iLoomCraftIndex_03[_craftFlowNum - 1];
        }


        // Only one of items 9002, 9003 or any hat item may be in production at a time. The return
        // is silent, with no toast.
        if (_craftItemIndex == 9002 || _craftItemIndex == 9003 || ItemTable.m_bHatItem(_craftItemIndex))
        {
            for (int i = 0; i < _CRAFT_ITEMDATA.Length; i++)
            {
                if (_CRAFT_ITEMDATA[i].ITEM_INDEX == 9002 ||
                    _CRAFT_ITEMDATA[i].ITEM_INDEX == 9003 ||
                    ItemTable.m_bHatItem(_CRAFT_ITEMDATA[i].ITEM_INDEX) == true)
                {
                    return;
                }
            }
        }

        _craftTime = GetMakingCraftTime(_craftItemIndex);

        int _CraftingSlot = GetSearchMakingSlot(_craftItemIndex); 

        // Rejects both "no slot" and a slot beyond the unlocked count. Example: with 2 usable
        // slots, a free slot at index 2 is refused.
        if (_CraftingSlot == -1 || m_iLoomMakingPassive-1 < _CraftingSlot)
        {
            GlobalToast.Instance.ShowGlobalToast("제작 가능한 슬롯이 없습니다", "red");
            return;
        }


        // The number of materials checked depends on the recipe: two for tab 1, two for tab 2 rows
        // 1–2 and three for its other rows, one for tab 3 rows 1–3 and two for its other rows. All
        // materials are checked before any is deducted, so a shortage leaves the inventory
        // unchanged.
        if (_tapIndex == 1)
        {
            #region 1탭 필요 재료 확인 & 재료 -처리

            // 1탭 필요 재료 확인
            matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_01[_craftFlowNum - 1, 0]);
            if (matHaveAmount[0] < ItemTable.m_iLoomMatNeed_01[_craftFlowNum - 1, 0])
            {
                GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                return;
            }
            matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_01[_craftFlowNum - 1, 1]);
            if (matHaveAmount[1] < ItemTable.m_iLoomMatNeed_01[_craftFlowNum - 1, 1])
            {
                GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                return;
            }

            // 1탭 재료 - 처리
            ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_01[_craftFlowNum - 1, 0],
                matHaveAmount[0] - ItemTable.m_iLoomMatNeed_01[_craftFlowNum - 1, 0]);
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_01[_craftFlowNum - 1, 0],
                ItemTable.m_iLoomMatNeed_01[_craftFlowNum - 1, 0]);
            ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_01[_craftFlowNum - 1, 1],
                matHaveAmount[1] - ItemTable.m_iLoomMatNeed_01[_craftFlowNum - 1, 1]);
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_01[_craftFlowNum - 1, 1],
                ItemTable.m_iLoomMatNeed_01[_craftFlowNum - 1, 1]);
            #endregion
        }
        else if (_tapIndex == 2)
        {
            #region 2탭 필요 재료 확인 & 재료 -처리
            if (_craftFlowNum == 1 || _craftFlowNum == 2)
            {
                #region 목재 & 정제철

                // 2탭 필요 재료 확인
                matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 0]);
                if (matHaveAmount[0] < ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 0])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }
                matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 1]);
                if (matHaveAmount[1] < ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 1])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }

                // 2탭 재료 처리
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 0],
                matHaveAmount[0] - ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 0]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 0],
                    ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 0]);
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 1],
                    matHaveAmount[1] - ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 1]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 1],
                    ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 1]);
                #endregion
            }
            else
            {
                #region 목재 & 정제철 & 최상급 천
                // 2탭 필요 재료 확인
                matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 0]);
                if (matHaveAmount[0] < ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 0])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }
                matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 1]);
                if (matHaveAmount[1] < ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 1])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }
                matHaveAmount[2] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 2]);
                if (matHaveAmount[2] < ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 2])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }

                // 2탭 재료 처리
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 0],
                    matHaveAmount[0] - ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 0]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 0],
                    ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 0]);
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 1],
                    matHaveAmount[1] - ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 1]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 1],
                    ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 1]);
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 2],
                    matHaveAmount[2] - ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 2]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_02[_craftFlowNum - 1, 2],
                    ItemTable.m_iLoomMatNeed_02[_craftFlowNum - 1, 2]);
                #endregion
            }
            #endregion
        }
        else if (_tapIndex == 3)
        {
            #region 3탭 필요 재료 확인 & 재료 -처리
            if (_craftFlowNum == 1 || _craftFlowNum == 2 || _craftFlowNum == 3)
            {
                #region 목재

                // 3탭 필요 재료 확인
                matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 0]);
                if (matHaveAmount[0] < ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 0])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }

                // 3탭 재료 처리
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 0],
                matHaveAmount[0] - ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 0]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 0],
                    ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 0]);

                #endregion
            }
            else
            {
                #region 목재 & 정제철

                // 3탭 필요 재료 확인
                matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 0]);
                if (matHaveAmount[0] < ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 0])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }
                matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 1]);
                if (matHaveAmount[1] < ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 1])
                {
                    GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                    return;
                }

                // 3탭 재료 처리
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 0],
                    matHaveAmount[0] - ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 0]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 0],
                    ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 0]);
                ItemData.SetItemIndex(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 1],
                    matHaveAmount[1] - ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 1]);
                InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iLoomMatIndex_03[_craftFlowNum - 1, 1],
                    ItemTable.m_iLoomMatNeed_03[_craftFlowNum - 1, 1]);
                #endregion
            }
            #endregion
        }

        // Redraws the counters after the deduction so the red or white state matches the new
        // amounts.
        LoomInit_Materials(_tapIndex);

        #region 제작 재료 사용 
        DeleteCraftMat(_craftItemIndex, ButtonPos, _CraftingSlot);        
        #endregion

        // Queues one more unit. Saving index and amount right away lets an interrupted session
        // restore the queue in GetSaveData.
        _CRAFT_ITEMDATA[_CraftingSlot].ITEM_INDEX = _craftItemIndex;
        SetCraftingIndex_SAVE(_CraftingSlot + 1, _craftItemIndex);
        _CRAFT_ITEMDATA[_CraftingSlot].ITEM_AMOUNT++;
        SetCraftingAmount_SAVE(_CraftingSlot + 1, _CRAFT_ITEMDATA[_CraftingSlot].ITEM_AMOUNT);
        _CRAFT_ITEMDATA[_CraftingSlot].ITEM_STARTTIME = _craftTime;

        // Resets the timer only when the slot was idle. A unit already counting down keeps its
        // remaining time, and the new unit waits its turn in the queue.
        if (_CRAFT_ITEMDATA[_CraftingSlot].ITEM_TIME <= 0)
        {
            _CRAFT_ITEMDATA[_CraftingSlot].ITEM_TIME = _craftTime;
        }                

        // The old coroutines are stopped before replacement so the countdown and the title
        // animation do not run twice for one slot.
        if (!(Cou_LoomCraft[_CraftingSlot] == null))
        {
            StopCoroutine(Cou_LoomCraft[_CraftingSlot]);
        }
        if (!(Cou_CraftText[_CraftingSlot] == null))
        {
            StopCoroutine(Cou_CraftText[_CraftingSlot]);
        }
        Cou_LoomCraft[_CraftingSlot] = LoomCrafting(_CraftingSlot, false);
        Cou_CraftText[_CraftingSlot] = TextCrafting(_CraftingSlot);
        StartCoroutine(Cou_LoomCraft[_CraftingSlot]);
        StartCoroutine(Cou_CraftText[_CraftingSlot]);
    }
    // 제작 진행
    private IEnumerator LoomCrafting(int MakingIndex, bool _bComplete)
    {
        // Switches the slot to the in-production view and draws the item sprites and the
        // "finished/queued" counters before the countdown.
        RECEIVEINFO_EMPTY(MakingIndex, false);

        LoomReceiveInfo[MakingIndex].Sprt_CraftItem= ItemTable.GetItemSpriteSetting(LoomReceiveInfo[MakingIndex].Sprt_CraftItem, _CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX);
        LoomReceiveInfo[MakingIndex].Sprt_ReceiveItem = ItemTable.GetItemSpriteSetting(LoomReceiveInfo[MakingIndex].Sprt_ReceiveItem, _CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX);
        LoomReceiveInfo[MakingIndex].Lb_ReceiveGauge.text = _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[MakingIndex].ITEM_AMOUNT;
        LoomReceiveInfo[MakingIndex].Lb_ReceiveAmount.text = "x" + _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE;

        // Counts down once per frame. Yielding a bool waits one frame in Unity. The fill amount
        // falls from 1 to 0 as ITEM_TIME goes from STARTTIME to 0, and the label shows whole
        // seconds rounded up.
        while (_CRAFT_ITEMDATA[MakingIndex].ITEM_TIME > 0)
        {
            _CRAFT_ITEMDATA[MakingIndex].ITEM_TIME -= Time.deltaTime;
            LoomReceiveInfo[MakingIndex].Sprt_ReceiveGauge.fillAmount = _CRAFT_ITEMDATA[MakingIndex].ITEM_TIME / _CRAFT_ITEMDATA[MakingIndex].ITEM_STARTTIME;
            LoomReceiveInfo[MakingIndex].Lb_ReceiveTime.text = Mathf.Ceil(_CRAFT_ITEMDATA[MakingIndex].ITEM_TIME) + "s";
            yield return (_CRAFT_ITEMDATA[MakingIndex].ITEM_TIME > 0);
        }

        // Clamps the overshoot from the last frame so the gauge ends exactly empty.
        _CRAFT_ITEMDATA[MakingIndex].ITEM_TIME = 0;
        LoomReceiveInfo[MakingIndex].Sprt_ReceiveGauge.fillAmount = _CRAFT_ITEMDATA[MakingIndex].ITEM_TIME / _CRAFT_ITEMDATA[MakingIndex].ITEM_STARTTIME;
        LoomReceiveInfo[MakingIndex].Lb_ReceiveTime.text = string.Empty;

        // A restored fully-finished slot passes true here, so it does not count an extra unit.
        if (!_bComplete)
        {
            _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE++;
            SetCraftingComplete_SAVE(MakingIndex+1, _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE);            
        }

        BuildManager._buildManager.ShowCompleteEffect(7023, 0);
        // More units are queued, so a new instance for the next unit is chained with a full timer.
        // It is stored in Cou_LoomCraft so that cancel stops the latest instance. Example: AMOUNT
        // 3 runs three countdowns in sequence.
        if (_CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE < _CRAFT_ITEMDATA[MakingIndex].ITEM_AMOUNT)
        {
            _CRAFT_ITEMDATA[MakingIndex].ITEM_TIME = _CRAFT_ITEMDATA[MakingIndex].ITEM_STARTTIME;
            Cou_LoomCraft[MakingIndex] = LoomCrafting(MakingIndex, false);
            StartCoroutine(Cou_LoomCraft[MakingIndex]);
        }
        else
        {
            // The queue is done, so the "in progress" animation stops and the title shows the
            // finished state.
            StopCoroutine(Cou_CraftText[MakingIndex]);

            LoomReceiveInfo[MakingIndex].Lb_CraftItemName.text = 
                ItemTable.GetItemName(_CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX) + " 제작완료";
        }

        LoomReceiveInfo[MakingIndex].Lb_ReceiveGauge.text =
        _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE + "/" + _CRAFT_ITEMDATA[MakingIndex].ITEM_AMOUNT;
        LoomReceiveInfo[MakingIndex].Lb_ReceiveAmount.text =
        "x" + _CRAFT_ITEMDATA[MakingIndex].ITEM_COMPLETE;
    }
    // 제작 텍스트 코루틴
    private IEnumerator TextCrafting(int MakingIndex)
    {
        // Cycles one, two and three dots at one-second steps. It never ends on its own, so
        // LoomCrafting or LoomCraftCancle must stop it.
        while (true)
        {
            LoomReceiveInfo[MakingIndex].Lb_CraftItemName.text =
                ItemTable.GetItemName(_CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX) + " 제작 중.";
            yield return new WaitForSeconds(1.0f);
            LoomReceiveInfo[MakingIndex].Lb_CraftItemName.text =
            ItemTable.GetItemName(_CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX) + " 제작 중..";
            yield return new WaitForSeconds(1.0f);
            LoomReceiveInfo[MakingIndex].Lb_CraftItemName.text =
            ItemTable.GetItemName(_CRAFT_ITEMDATA[MakingIndex].ITEM_INDEX) + " 제작 중...";
            yield return new WaitForSeconds(1.0f);
            yield return true;
        }
    }

    // 대장간 리스트
    public void InitLoomList()
    {
        // Recipe state 1 or above reveals a row in the lists. This method only activates objects
        // and never hides them.
        if (m_iRecipeStateItemIndex_2100[1] >= 1)
        {
            g_CraftList02[1].SetActive(true);                 // 돌검
        }
        if (m_iRecipeStateItemIndex_2100[2] >= 1)
        {
            g_CraftList02[2].SetActive(true);                 // 목검
        }
        if (m_iRecipeStateItemIndex_2100[3] >= 1)
        {
            g_CraftList02[3].SetActive(true);                 // 철검
        }
        if (m_iRecipeStateItemIndex_2100[4] >= 1)
        {
            g_CraftList02[4].SetActive(true);                 // 정육점칼
        }
        if (m_iRecipeStateItemIndex_9000[2] >= 1)
        {
            g_CraftList03[4].SetActive(true);                 // 가죽가방
        }
        if (m_iRecipeStateItemIndex_9000[3] >= 1)
        {
            g_CraftList03[5].SetActive(true);                 // 천가방
        }
        // State 2 marks the row as completed and removes its new badge. The bag level marks rows 4
        // and 5 of the tab 3 list in the same way.
        if (m_iRecipeStateItemIndex_2100[1] == 2)
        {
            g_CaftComplete02[1].SetActive(true);               // 돌검
            g_NewImage02[1].SetActive(false);
        }
        if (m_iRecipeStateItemIndex_2100[2] == 2)
        {
            g_CaftComplete02[2].SetActive(true);               // 목검
            g_NewImage02[2].SetActive(false);
        }
        if (m_iRecipeStateItemIndex_2100[3] == 2)
        {
            g_CaftComplete02[3].SetActive(true);               // 철검
            g_NewImage02[3].SetActive(false);
        }
        if (m_iRecipeStateItemIndex_2100[4] == 2)
        {
            g_CaftComplete02[4].SetActive(true);               // 정육칼
            g_NewImage02[4].SetActive(false);
        }
        if (UIInventory.m_iInventoryBagLevel >= 1)
        {
            g_CaftComplete03[4].SetActive(true);                 // 가죽가방
            g_NewImage03[4].SetActive(false);
        }
        if (UIInventory.m_iInventoryBagLevel >= 2)
        {
            g_CaftComplete03[5].SetActive(true);                 // 천가방
            g_NewImage03[5].SetActive(false);
        }

        // The grids are repositioned after the toggles so newly shown rows are laid out without
        // gaps.
        _loomListGrid[2].Reposition();
        _loomListGrid[3].Reposition();
    }
}
