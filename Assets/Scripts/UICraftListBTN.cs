/*
 * Handles a click on one crafting list entry. After refusing while swimming or aboard a ship, it
 * checks held material counts against the recipe row chosen by iFlowNumber, checks inventory room,
 * grants the item, subtracts the materials, and refreshes the quick slots and the craft panel. The
 * item id in index decides which tables and steps apply: ids below 5000 use the three-column _01
 * tables, the listed ids from 5001 to 6101 use the _03 tables, and ids between 7000 and 8500 use
 * the _02 tables and hand the build to BuildManager. Any refusal shows a red toast and returns
 * before any material is subtracted.
 */
using UnityEngine;

public class UICraftListBTN : MonoBehaviour
{
    /// <summary>
    /// Craft panel that shows the consumed-material text and rebuilds its lists after a craft.
    /// </summary>
    public UICraft _uiCraft;

    /// <summary>
    /// Shared by every button instance. It is set once the swim and ship checks pass and before the
    /// material checks, so it holds the last attempted craft even when that craft is then refused.
    /// </summary>
    public static int m_iCurrentCraftIndex = 0;
    /// <summary>
    /// Item id this button crafts; it picks the branch and the switch case in SetCraft.
    /// </summary>
    public int index;
    /// <summary>
    /// 1-based recipe row. Tables are read at iFlowNumber - 1, so 1 reads row 0, and the value must
    /// be at least 1 for every row-based case.
    /// </summary>
    public int iFlowNumber;
    private int iHaveAmount;
    /// <summary>
    /// Held counts read during the material checks and reused when subtracting. Its four entries
    /// cap the _02 building loop at four materials per row.
    /// </summary>
    private int[] matHaveAmount = new int[4];

    /////////////////////////////////////////////////////////////////////////////////////////// 이벤트 함수 
    void OnClick()
    {
        // Called by the UI event system when this button is clicked; it passes the button's own
        // id.
        SetCraft(index);
    }

    /////////////////////////////////////////////////////////////////////////////////////////// 함수
    void SetCraft(int _index)
    {
        // State checks run before the sound plays and before the shared index changes. Swimming is
        // tested first, so when both states apply, only the water toast shows.
        if (MyCharacter.m_bCharacterSwimState)
        {
            GlobalToast.Instance.ShowGlobalToast("물속에서는 불가능합니다", "red");
            return;
        }
       
        if (MyCharacter.m_bPlayerShipBoarding)
        {
            GlobalToast.Instance.ShowGlobalToast("배에 탑승 중일 때는 불가능합니다", "red");
            return;
        }

        

        // From here on, the sound plays even if a later material or space check refuses the craft.
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);
        m_iCurrentCraftIndex = _index;

        //아이템제조
        if (_index < 5000)
        {
            //재료 검사
            matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_01[(iFlowNumber-1), 0]); //재료 인덱스
            // Each of the three columns of the _01 row is read with ItemData.GetItemIndex, kept as
            // the held count and compared with its need. The first shortfall returns; for example,
            // holding 1 of a material that needs 2 stops here with nothing changed.
            if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 0]) //재료 필요갯수
            {
                GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                return;
            }
            // All three columns are checked, and later subtracted, for every recipe in this
            // branch, including 1101 and 1201, whose text lists only two materials.
            matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 1]);
            if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 1])
            {
                GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                return;
            }
            matHaveAmount[2] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 2]);
            if (matHaveAmount[2] < ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 2])
            {
                GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                return;
            }

            //인벤공간 유무
            if (!InventoryData.GetCheckEmptyInventory_NoAmountItem())
            {
                // Room is tested only after all materials pass. The product is then placed into
                // the slot that GetEmptyInventoryPosition returns.
                GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                return;
            }

           
            //아이템 변경
            if (_index == 1001)
            {
                // The consumed-material text takes the delay, this button's world position and
                // (item id, amount) pairs written as literals per recipe, such as 6031 ×2, 6002 ×2
                // and 6062 ×2 for 1001. These pairs are separate from the _01 table values that
                // drive the actual subtraction.
                _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6031, 2, 6002, 2, 6062, 2);
            }
            else if (_index == 1011)
            {
                _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6031, 3, 6002, 2, 6044, 1);
            }
            else if (_index == 1101)
            {
                _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6006, 3, 6062, 2);
            }
            else if (_index == 1201)
            {
                _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6008, 2, 6064, 3);
            }
            else if (_index == 1301)
            {
                _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6031, 2, 6001, 3, 6062, 2);
            }
            else if (_index == 1401)
            {
                _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6031, 2, 6001, 3, 6062, 2);
                // Crafting 1401 advances the tutorial only while it stands at step 4.
                if (TutorialManager.m_iTutorialIndex == 4)
                {
                    GameManager._gameManager._tutorialManager.SetTutorial();
                }
            }
            // Every id below 5000 that passed the checks gets its item here, including ids that
            // match none of the text cases above, using the value m_sItemValue builds for the id.
            InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_index));
           


            //재료 아이템 변경
            ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 0], matHaveAmount[0] - 
                ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 0]);
            // Each material is changed in two stores: ItemData is set to held minus need (held 5
            // and need 2 gives 3), and the inventory stacks are reduced by the need.
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 0],
               ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 0]);
            
            ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 1], matHaveAmount[1] - 
                ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 1]);
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 1],
              ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 1]);

            ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 2], matHaveAmount[2] - 
                ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 2]);
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_01[(iFlowNumber - 1), 2],
               ItemTable.m_iCraftMatNeed_01[(iFlowNumber - 1), 2]);

            //기록
            if (ItemTable.GetItemType(_index) == 1)
            {
                // Achievement 8 counts crafts of items whose type is 1 and is saved right after
                // the increment.
                UIManager._uiManager._ArchieveMng.ArchievementsInfo[8].CurrentCondition++;
                UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA();
            }
            

            //퀵 슬롯 갱신
            UIManager._uiManager._QuickSlotManager.InitQuickSlot();

            //슬라이드 갱신
            _uiCraft.UICraftWeaponInit();
        }
        else
        {
            //기타제작아이템
            switch (_index)
            {
                // Cases 5001, 5003, 5004, 5081 and 6101 share one shape: two _03 materials are
                // checked, one item is granted, both materials are subtracted, the quick slots are
                // refreshed, the text is shown and UICraftEtcInit runs.
                case 5001: //휴대용 불
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0]);
                    // Every shortfall shows the same toast, so the player is not told which
                    // material is missing.
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    // The second material is only read once the first passes, so when the first
                    // fails, matHaveAmount[1] may still hold a value from an earlier click; that
                    // value is not used in that case.
                    matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1]);
                    if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        // In the _03 cases, this call is the only place the crafted item is given.
                        // A false result is taken as no room and returns before any material
                        // changes.
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);
                    // Unlike the below-5000 branch, the item is granted before the materials are
                    // subtracted, and the text plays after the subtraction.
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                       ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);

                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1], matHaveAmount[1] -
                        ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                      ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);


                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6070, 3, 6003, 2);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    // After the switch, the 7000–8500 range test below is false for every case id,
                    // so the click ends there.
                    break;

                // 5003 and 5004 differ from 5001 only in their text pairs; all three show 6003 ×2.
                case 5003: //컵
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0]);
                    // The row, not the case id, decides which materials are checked, so each
                    // button's iFlowNumber must match its index.
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1]);
                    if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
              
                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                       ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);

                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1], matHaveAmount[1] -
                        ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                      ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);



                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6071, 2, 6003, 2);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;

                case 5004: //음료
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0]);
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1]);
                    if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무

                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                       ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);

                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1], matHaveAmount[1] -
                        ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                      ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);



                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6072, 2, 6003, 2);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;

                // 5027 reads fixed row 3 instead of iFlowNumber - 1 and needs one material, whose
                // table id also feeds the text.
                case 5027: //나이프
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[3, 0]);
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[3, 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[3, 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[3, 0]);
                    // Held minus need is written back, then the inventory stack is reduced by the
                    // need, as in the two-material cases.
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[3, 0],
                       ItemTable.m_iCraftMatNeed_03[3, 0]);

                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();
                 
                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, ItemTable.m_iCraftMatIndex_03[3, 0], 2);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;

                // Same two-material shape as 5001, but each craft grants 8 at once.
                case 5029: //헌팅화살
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber-1), 0]);
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }
                    matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1]);
                    if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
                    if (!InventoryData.SetItemAmountInventory(_index, 8))
                    {
                        // A false return leaves the materials untouched, so a full inventory costs
                        // nothing.
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                       ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);

                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                        matHaveAmount[1] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                      ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);


                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6031, 1, 6002, 1);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;

                // 5081 and 6101 follow the same two-material shape; their text pairs list 6001
                // together with 6002 or 6062.
                case 5081: //수건
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0]);
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1]);
                    if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                       ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);

                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                        matHaveAmount[1] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                      ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);


                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6001, 1, 6002, 2);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;

                // Also reads fixed row 3, so it costs the same material as 5027; its text uses the
                // literal id 6011 instead of the table id.
                case 6031: //나이프_우치
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[3, 0]);
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[3, 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
                   
                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[3, 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[3, 0]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[3, 0],
                       ItemTable.m_iCraftMatNeed_03[3, 0]);

                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6011, 2);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;

                case 6101:
                    //재료 검사
                    matHaveAmount[0] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0]);
                    if (matHaveAmount[0] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    matHaveAmount[1] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1]);
                    if (matHaveAmount[1] < ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1])
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        return;
                    }

                    //인벤공간 유무
                    
                    if (!InventoryData.SetItemAmountInventory(_index, 1))
                    {
                        GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");
                        return;
                    }
                    // g_NewImage03[8] is turned off only after the item is granted, and before the
                    // materials are subtracted.
                    _uiCraft.g_NewImage03[8].SetActive(false);

                    //재료 아이템 변경
                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                        matHaveAmount[0] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 0],
                       ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 0]);

                    ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                        matHaveAmount[1] - ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);
                    InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_03[(iFlowNumber - 1), 1],
                      ItemTable.m_iCraftMatNeed_03[(iFlowNumber - 1), 1]);


                    //퀵 슬롯 갱신
                    UIManager._uiManager._QuickSlotManager.InitQuickSlot();

                    //연출
                    _uiCraft.ItemDeleteText(_uiCraft.m_fItemDeleteDelayTime, transform.position, 6001, 3, 6062, 1);

                    //슬라이드 갱신
                    _uiCraft.UICraftEtcInit();
                    break;
            }


            // Ids in this range match no switch case, since there is no default, and come straight
            // here. Ids of 5000 or more that are outside both the switch and this range do nothing
            // beyond the sound and the shared index.
            if (_index > 7000 && _index < 8500)
            {
                //건축물제조
                if (_index == 7006 && TutorialManager.m_iTutorialIndex <= 7)
                {
                    // Building 7006 stays refused while the tutorial index is 7 or lower, so at
                    // step 8 it passes.
                    GlobalToast.Instance.ShowGlobalToast("아직은 불가능합니다", "red");
                    return;
                }

                //재료 검사
                for (int i = 0; i < ItemTable.m_iCraftMatKindCount_02[(iFlowNumber - 1)]; i++)
                {
                    // The row's material count comes from m_iCraftMatKindCount_02. This class does
                    // no space check or subtraction for buildings: once every material passes, the
                    // id goes to BuildManager.SetMakeBuild with false, and for 7007, 7009, 7027,
                    // 8003, 8006 and 8008 the matching g_NewImage02 object is turned off.
                    matHaveAmount[i] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_02[(iFlowNumber - 1), i]); //재료 인덱스
                    if (matHaveAmount[i] < ItemTable.m_iCraftMatNeed_02[(iFlowNumber - 1), i]) //재료 필요갯수
                    {
                        GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
                        // The first short material ends the click; the earlier columns were only
                        // read, so nothing needs undoing.
                        return;
                    }
                }


                //건축물 창고 출현 및 재료 소모.                 
                BuildManager._buildManager.SetMakeBuild(_index, false);

                //각 건축물 off 신호
                if(_index == 7007) { _uiCraft.g_NewImage02[3].SetActive(false); }
                else if(_index == 7009) { _uiCraft.g_NewImage02[4].SetActive(false); }
                else if(_index == 7027) { _uiCraft.g_NewImage02[7].SetActive(false); }
                else if(_index == 8003) { _uiCraft.g_NewImage02[9].SetActive(false); }
                else if(_index == 8006) { _uiCraft.g_NewImage02[10].SetActive(false); }
                else if (_index == 8008) { _uiCraft.g_NewImage02[11].SetActive(false); }
            }
        }

    }
}
