/*
 * Builds the item list of the research window for the research in UIResearchMng.m_iResearchIndex.
 * On enable it shows the gem counter and sets up to four UIResearchItemListInfo slots; on disable
 * it hides the counter. Every slot is hidden first, and most are then set through SetItemListInfo
 * only while their item state is still 0. Some research states overwrite slots 0 and 1 with a
 * different pair. The grid is repositioned at the end.
 */
using UnityEngine;

public class UIResearchItemList : MonoBehaviour {
    public UIGrid _gridItemList;

    public UIResearchItemListInfo[] _ItemListInfo = new UIResearchItemListInfo[4];

    public static UIResearchItemListInfo _currentResearchItemListInfo;

    void OnEnable()
    {
        UIManager._uiManager.ShowGem();
        InitItemList();
    }

    void OnDisable()
    {
        UIManager._uiManager.HideGem();
    }

    void InitItemList()
    {
        // Because every slot is cleared first, a research without a matching branch shows an empty
        // list; for example, research 31 in any state other than 3 shows nothing.
        for (int _iCount = 0; _iCount < _ItemListInfo.Length; ++_iCount )
        {
            _ItemListInfo[_iCount].gameObject.SetActive(false);
        }

        if (UIResearchMng.m_iResearchIndex == 11)
        {
            if (UIResearchMng.m_iResearch_ItemState[11] == 0)
            {
                _ItemListInfo[0].SetItemListInfo(11, 0, 0);
            }

            if (UIResearchMng.m_iResearch_ItemState[12] == 0)
            {
                _ItemListInfo[1].SetItemListInfo(5057, 5, 0);
            }
            if (UIResearchMng.m_iResearch_ItemState[13] == 0)
            {
                _ItemListInfo[2].SetItemListInfo(6011, 3, 0);
            }
            if (UIResearchMng.m_iResearch_ItemState[14] == 0)
            {
                _ItemListInfo[3].SetItemListInfo(2101, -1, 0);
            }

            // The state branches run after the item-state checks and overwrite slots 0 and 1. At
            // state 2, those two slots show the second set whatever item states 11 and 12 hold,
            // while slots 2 and 3 still follow their own item states.
            if (UIResearchMng.m_iResearch_State_Index[11] == 0)
            {
            }
            else if (UIResearchMng.m_iResearch_State_Index[11] == 2)
            {
                _ItemListInfo[0].SetItemListInfo(12, 0, 0);
                _ItemListInfo[1].SetItemListInfo(6101, -1, 0);
            }
        }
        else if (UIResearchMng.m_iResearchIndex == 21)
        {
            if (UIResearchMng.m_iResearch_ItemState[21] == 0)
            {
                _ItemListInfo[0].SetItemListInfo(21, 0, 0);
            }

            if (UIResearchMng.m_iResearch_ItemState[22] == 0)
            {
                _ItemListInfo[1].SetItemListInfo(2108, 0, 0);
            }

            if (UIResearchMng.m_iResearch_ItemState[23] == 0)
            {
                // Item 2001 also appears in GetGemPrice and in the popup switch of
                // UIResearchGetBTN, which is where its purchase is confirmed.
                _ItemListInfo[2].SetItemListInfo(2001, 0, 2);                        //Gem 획득으로 가격 결정됨
            }
            if (UIResearchMng.m_iResearch_ItemState[24] == 0)
            {
                _ItemListInfo[3].SetItemListInfo(5001, 3, 0);
            }

            if (UIResearchMng.m_iResearch_State_Index[21] == 0)
            {
            }
            else if (UIResearchMng.m_iResearch_State_Index[21] == 3)
            {
                _ItemListInfo[0].SetItemListInfo(22, 0, 0);
                _ItemListInfo[1].SetItemListInfo(9002, -1, 0);
            }
        }
        else if (UIResearchMng.m_iResearchIndex == 31)
        {
            if (UIResearchMng.m_iResearch_State_Index[31] == 3)
            {
                _ItemListInfo[0].SetItemListInfo(37, 0, 0);
                _ItemListInfo[1].SetItemListInfo(6103, -1, 0);
                _ItemListInfo[2].SetItemListInfo(2112, 0, 2);
            }
        }
        else if (UIResearchMng.m_iResearchIndex == 43)
        {
            // Item-state indexes do not follow the research number: research 43 reads item states
            // 42 and 43, and research 44 reads 47–49.
            if (UIResearchMng.m_iResearch_ItemState[42] == 0)                    
            {
                _ItemListInfo[0].SetItemListInfo(43, 0, 0);
            }

            if (UIResearchMng.m_iResearch_ItemState[43] == 0)
            {
                _ItemListInfo[1].SetItemListInfo(6091, 1, 0);
            }
        }
        else if (UIResearchMng.m_iResearchIndex == 44)
        {
            if (UIResearchMng.m_iResearch_ItemState[47] == 0)
            {
                _ItemListInfo[0].SetItemListInfo(5001, 5, 0);
            }

            if (UIResearchMng.m_iResearch_ItemState[48] == 0)
            {
                _ItemListInfo[1].SetItemListInfo(6093, 1, 0);
            }

            if (UIResearchMng.m_iResearch_ItemState[49] == 0)
            {
                _ItemListInfo[2].SetItemListInfo(2103, -1, 0);
            }
        }

        // This is a separate if, outside the else-if chain. Research 41 matches none of the
        // branches above, so this is the only place it gets items, and only at state 4.
        if (UIResearchMng.m_iResearchIndex == 41 && UIResearchMng.m_iResearch_State_Index[41] == 4)
        {
            _ItemListInfo[0].SetItemListInfo(46, 0, 0);
            _ItemListInfo[1].SetItemListInfo(5013, 3, 0);
        }

        // The grid is repositioned after all slots have been activated, so hidden slots leave no
        // gaps.
        _gridItemList.Reposition();
    }

    /// <summary>
    /// Returns the gem price for the two ids handled by the popup and 0 for any other id; for
    /// example, GetGemPrice(2112) returns 50.
    /// </summary>
    public static int GetGemPrice(int _itemIndex)
    {
        int iOut = 0;
        switch (_itemIndex)
        {
            case 2001:
                iOut = 80;
                break;
            case 2112:
                iOut = 50;
                break;
        }
        return iOut;
    }
}
