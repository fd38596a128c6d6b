/*
 * Fills the memo part of the phone from research progress each time it is enabled. OnEnable shows
 * subject entries 11, 21, 31 and 41 whose research state in UIResearchMng is above 0.
 * InitMemoDetailUI then reveals detail pages up to each state and finally enables the memo grid.
 */
using UnityEngine;

public class UIPhoneMemoMng : MonoBehaviour {
    public UIGrid _grid_Memo;

    public GameObject[] g_MemoSubjectList = new GameObject[100];
    public GameObject[] g_MemoContainerList = new GameObject[100];
    public GameObject[] g_MemoDetailList_Research11 = new GameObject[10];
    public GameObject[] g_MemoDetailList_Research21 = new GameObject[10];
    public GameObject[] g_MemoDetailList_Research31 = new GameObject[10];
    public GameObject[] g_MemoDetailList_Research41 = new GameObject[10];
    public GameObject[] g_Research_Paper41_01 = new GameObject[4];

    void OnEnable()
    {
        if (UIResearchMng.m_iResearch_State_Index[11] > 0)
        {
            g_MemoSubjectList[11].SetActive(true);
        }

        if (UIResearchMng.m_iResearch_State_Index[21] > 0)
        {
            g_MemoSubjectList[21].SetActive(true);
        }

        if (UIResearchMng.m_iResearch_State_Index[31] > 0)
        {
            g_MemoSubjectList[31].SetActive(true);
        }
        
        if (UIResearchMng.m_iResearch_State_Index[41] > 0)
        {
            g_MemoSubjectList[41].SetActive(true);
        }
        InitMemoDetailUI();
    }

    public void InitMemoDetailUI()
    {
        if (UIResearchMng.m_iResearch_State_Index[11] > 0)
        {
            // The bound is inclusive: state 2 reveals detail slots 0, 1 and 2. Null slots are
            // skipped, but the state must stay below the array length of 10.
            for (int i = 0; i <= UIResearchMng.m_iResearch_State_Index[11]; ++i)
            {
                if (g_MemoDetailList_Research11[i] != null)
                {
                    g_MemoDetailList_Research11[i].SetActive(true);
                }
            }
        }

        if (UIResearchMng.m_iResearch_State_Index[21] > 0)
        {
            for (int i = 0; i <= UIResearchMng.m_iResearch_State_Index[21]; ++i)
            {
                if (g_MemoDetailList_Research21[i] != null)
                {
                    g_MemoDetailList_Research21[i].SetActive(true);
                }
            }
        }

        if (UIResearchMng.m_iResearch_State_Index[31] > 0)
        {
            for (int i = 0; i <= UIResearchMng.m_iResearch_State_Index[31]; ++i)
            {
                if (g_MemoDetailList_Research31[i] != null)
                {
                    g_MemoDetailList_Research31[i].SetActive(true);
                }
            }
        }

        if (UIResearchMng.m_iResearch_State_Index[41] > 0)
        {
            for (int i = 0; i <= UIResearchMng.m_iResearch_State_Index[41]; ++i)
            {
                if (g_MemoDetailList_Research41[i] != null)
                {
                    g_MemoDetailList_Research41[i].SetActive(true);
                }
            }

            // At research 41 state 4 or more, paper pieces are revealed up to item state 42
            // inclusive. For example, item state 1 shows pieces 0 and 1, and the array holds 4
            // pieces.
            if (UIResearchMng.m_iResearch_State_Index[41] >= 4)
            {
                for (int i = 0; i <= UIResearchMng.m_iResearch_ItemState[42]; ++i)
                {
                    if (g_Research_Paper41_01[i] != null)
                    {
                        g_Research_Paper41_01[i].SetActive(true);
                    }
                }
            }
        }

        // The grid is enabled only after all entries are switched on, so it sees the final set of
        // children.
        _grid_Memo.enabled = true;
    }
}
