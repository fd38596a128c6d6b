/*
 * Builds the mail view of the phone from tutorial progress each time the view is enabled. InitUI
 * hides every notice mark, then shows the mail list entries and tutorial mail details up to
 * TutorialManager.m_iTutorialIndex. It moves the detail grid to the newest entry, fills the
 * progress labels and starts a coroutine that replays the appear animation of the most recently
 * added entry. The static m_iTutorialRecentlyCount is used up here: it is reset to 0 once the
 * animation restarts, so each new entry pops in only once.
 */
using UnityEngine;
using System.Collections;

public class UIPhoneMailMng : MonoBehaviour {
    public UIPhoneManager _uiPhoneManager;

    public GameObject[] g_MailDetailList02;
    public GameObject[] g_MailDetailList02_Notice;
    /// <summary>
    /// Y positions for _grid02. When detail entry j is the highest one shown, entry j−1 of this
    /// table is used, so tutorial index 13 reads the twelfth and last value.
    /// </summary>
    public static float[] PositionY_MailDetailList02 = new float[] { 138f, 162f, 326f, 543f, 797f, 1022f, 1219f, 1410f, 1585f, 1789f, 1993f, 2206f };

    public UILabel[] lbl_MailDetail_TutorialDetail02;


    public TweenScale[] _tweenScale_List02;
    public UIGrid _grid02;

    void OnEnable()
    {
        InitUI();
    }

    /// <summary>
    /// The notice marks are cleared first, so that ShowDetailList can turn on only the mark for the
    /// newest entry.
    /// </summary>
    void InitUI()
    {
        for (int _idx = 0; _idx < g_MailDetailList02_Notice.Length; _idx++)
        {
            if (g_MailDetailList02_Notice[_idx] != null)
            {
                g_MailDetailList02_Notice[_idx].SetActive(false);
            }
        }
        SetMailList();
        SetTutorialMailDetail();
        StartCoroutine(ShowDetailList());
    }

    public void SetMailList()
    {
        // Unlike UIPhoneManager.SetMailList, which tests for equality, these tests are cumulative,
        // so at tutorial index 2 both entries 1 and 2 are shown.
        if (TutorialManager.m_iTutorialIndex >= 1)
        {
            _uiPhoneManager.g_MailTalkList[1].SetActive(true);
        }

        if (TutorialManager.m_iTutorialIndex >= 2)
        {
            _uiPhoneManager.g_MailTalkList[2].SetActive(true);
        }
    }

    public void SetTutorialMailDetail()
    {
        // Each threshold that is met reveals one more entry and overwrites the grid position, so
        // only the last one that matches takes effect. Example: at tutorial index 5, entries 1–4
        // are shown and the grid ends at PositionY_MailDetailList02[3], which is 543. Below index
        // 2 the grid is not moved.
        if (TutorialManager.m_iTutorialIndex >= 2)
        {
            g_MailDetailList02[1].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[0], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 3)
        {
            g_MailDetailList02[2].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[1], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 4)
        {
            g_MailDetailList02[3].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[2], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 5)
        {
            g_MailDetailList02[4].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[3], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 6)
        {
            g_MailDetailList02[5].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[4], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 7)
        {
            g_MailDetailList02[6].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[5], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 8)
        {
            g_MailDetailList02[7].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[6], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 9)
        {
            g_MailDetailList02[8].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[7], 0);
        }


        if (TutorialManager.m_iTutorialIndex >= 10)
        {
            g_MailDetailList02[9].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[8], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 11)
        {
            g_MailDetailList02[10].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[9], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 12)
        {
            g_MailDetailList02[11].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[10], 0);
        }

        if (TutorialManager.m_iTutorialIndex >= 13)
        {
            g_MailDetailList02[12].SetActive(true);
            _grid02.transform.localPosition = new Vector3(0, PositionY_MailDetailList02[11], 0);
        }

        // The labels are refreshed after the entries are revealed, so each shown entry carries
        // current counts.
        SetTutorialMailDetailCount();
    }

    /// <summary>
    /// A count of n targets slot n−1. The tween object and its notice are hidden, then shown again
    /// after 0.2 s, and the scale tween restarts from its beginning. If the object is disabled
    /// during the wait, Unity stops the coroutine before the reset, so the count stays set and the
    /// animation replays on the next enable.
    /// </summary>
    IEnumerator ShowDetailList()
    {
        if (TutorialManager.m_iTutorialRecentlyCount > 0)
        {
            _tweenScale_List02[TutorialManager.m_iTutorialRecentlyCount - 1].gameObject.SetActive(false);
            g_MailDetailList02_Notice[TutorialManager.m_iTutorialRecentlyCount - 1].gameObject.SetActive(false);

            yield return new WaitForSeconds(0.2f);
            g_MailDetailList02_Notice[TutorialManager.m_iTutorialRecentlyCount - 1].gameObject.SetActive(true);
            _tweenScale_List02[TutorialManager.m_iTutorialRecentlyCount - 1].gameObject.SetActive(true);
            _tweenScale_List02[TutorialManager.m_iTutorialRecentlyCount - 1].ResetToBeginning();
            _tweenScale_List02[TutorialManager.m_iTutorialRecentlyCount - 1].enabled = true;

            TutorialManager.m_iTutorialRecentlyCount = 0;
        }
    }

    public void SetTutorialMailDetailCount()
    {
        // Shows current/required counts from TutorialManager for detail labels 2, 4, 5 and 8 only;
        // every other label keeps its authored text.
        lbl_MailDetail_TutorialDetail02[2].text = "- 통나무 획득 (" + TutorialManager.m_iTutorialValue[2] + "/" + TutorialManager.GetTutorialConditionValue[2] + ")";
        lbl_MailDetail_TutorialDetail02[4].text = "- 돌 획득 (" + TutorialManager.m_iTutorialValue[4] + "/" + TutorialManager.GetTutorialConditionValue[4] + ")";
        lbl_MailDetail_TutorialDetail02[5].text = "- 생고기(소) 획득 (" + TutorialManager.m_iTutorialValue[5] + "/" + TutorialManager.GetTutorialConditionValue[5] + ")";
        lbl_MailDetail_TutorialDetail02[8].text = "- 익힌고기(소) 획득 (" + TutorialManager.m_iTutorialValue[8] + "/" + TutorialManager.GetTutorialConditionValue[8] + ")";
    }
}
