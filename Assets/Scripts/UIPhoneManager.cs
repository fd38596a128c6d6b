/*
 * Controls the phone UI, which has a main page, a mail list with a mail detail page, and a memo
 * list with a memo detail page; the navigation methods switch which of these is active. Enabling
 * it hides the main menu button and tells UIManager that the phone is open. Each frame it
 * refreshes the time and day labels while the main page is showing. Other systems call
 * SetMailNotice and SetMemoNoticeImage to raise notice badges, and which badges appear depends on
 * the page that is open. SetPhoneBack steps back one level at a time, from detail to list and from
 * list to main.
 */
using UnityEngine;
using System.Collections;

public class UIPhoneManager : MonoBehaviour {
    public UIPhoneMailMng _uiPhoneMailMng;
    public UIPhoneMemoMng _uiPhoneMemoMng;

    public GameObject g_PhoneMain;
    public GameObject g_PhoneMailList;
    public GameObject g_phoneMail;
    public GameObject g_PhoneMemoList;
    public GameObject g_phoneMemo;

    public UILabel lbl_SurvivalDays_Phone;
    public UILabel lbl_CurrentTime_Phone;
    public GameObject g_NoticeImage_MailIcon;
    public GameObject g_NoticeImage_MemoIcon;

    public GameObject[] g_MailTalkList;
    public GameObject[] g_MailTalkListDetail;
    public GameObject[] g_MemoListDetail;

    public GameObject[] g_NoticeImage_MailSubject = new GameObject[10];
    public GameObject[] g_NoticeImage_MemoSubject = new GameObject[100];


    void OnEnable()
    {
        UIManager._uiManager.g_UIMainMenuBTN.SetActive(false);
        UIManager._uiManager.OpenPhoneUI();
        // The tutorial's highlight on the phone is removed once the phone has been opened.
        if (GameManager._gameManager._tutorialManager.g_SelectEffect_Phone.activeSelf)
        {
            GameManager._gameManager._tutorialManager.g_SelectEffect_Phone.SetActive(false);
        }
    }
    
    void Update()
    {
        updatePhone();
    }

    void updatePhone()
    {
        // A new coroutine starts every frame. Its body sets the labels at once, then yields a
        // single time and ends on the next frame.
        StartCoroutine(_updatePhone());
    }


    IEnumerator _updatePhone()
    {
        if (g_PhoneMain.activeSelf)
        {
            // Time and day come from DailyManager and are shown only while the main page is
            // active.
            lbl_CurrentTime_Phone.text = DailyManager.sSurvivalHour + ":" + DailyManager.sSurvivalMin;
            lbl_SurvivalDays_Phone.text = "DAY " + DailyManager.m_iSurvivalDays;
        }
        yield return null;
    }

    /// <summary>
    /// The phone badge in UIManager is always raised. The mail icon badge is raised only when
    /// neither the mail list nor the mail detail is open, and the subject badge only when that
    /// mail's detail is not already showing. _mailIndex must be valid for both g_MailTalkListDetail
    /// and g_NoticeImage_MailSubject.
    /// </summary>
    public void SetMailNotice(int _mailIndex)
    {
        UIManager._uiManager.g_NoticeImage_Phone.SetActive(true);
        if (!g_PhoneMailList.activeSelf && !g_phoneMail.activeSelf)
        {
            g_NoticeImage_MailIcon.SetActive(true);
        }

        if (!g_MailTalkListDetail[_mailIndex].activeSelf)
        {
            g_NoticeImage_MailSubject[_mailIndex].SetActive(true);
        }
    }

    public void SetMemoNoticeImage(int _memoIndex)
    {
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Write);

        UIManager._uiManager.g_NoticeImage_Phone.SetActive(true);
        if (!g_PhoneMemoList.activeSelf && !g_phoneMemo.activeSelf)
        {
            g_NoticeImage_MemoIcon.SetActive(true);
        }
        // Unlike mail, the subject badge is skipped whenever any memo detail is open, not only the
        // memo with this index.
        if (!g_phoneMemo.activeSelf)
        {
            g_NoticeImage_MemoSubject[_memoIndex].SetActive(true);
        }
    }


    public void ShowCallPage()
    {
    }

    public void ShowAddressPage()
    {
    }

    public void ShowMailList()
    {
        g_PhoneMain.SetActive(false);
        g_PhoneMailList.SetActive(true);
    }

    /// <summary>
    /// These are equality tests, so only the entry that matches the current tutorial index is
    /// activated; earlier entries keep whatever state they had.
    /// </summary>
    public void SetMailList()
    {
        if (TutorialManager.m_iTutorialIndex == 1)
        {
            g_MailTalkList[1].SetActive(true);
        }
        else if (TutorialManager.m_iTutorialIndex == 2)
        {
            g_MailTalkList[2].SetActive(true);
        }
    }

    public void SetMailDetail(int _listIndex)
    {
        g_PhoneMailList.SetActive(false);
        g_phoneMail.SetActive(true);

        // The loop starts at 1, so slot 0 is left as it is, and every slot from 1 up must be
        // assigned.
        for (int i = 1; i < g_MailTalkListDetail.Length; ++i)
        {
            g_MailTalkListDetail[i].SetActive(false);
        }

        g_MailTalkListDetail[_listIndex].SetActive(true);
    }

    public void ShowMemoList()
    {
        g_PhoneMain.SetActive(false);
        g_PhoneMemoList.SetActive(true);
    }

    public void ShowMemo(int _listIndex)
    {
        g_PhoneMemoList.SetActive(false);
        g_phoneMemo.SetActive(true);

        for (int i = 0; i < g_MemoListDetail.Length; ++i)
        {
            g_MemoListDetail[i].SetActive(false);
        }

        // Any detail slot is hidden before the requested one is shown, so only one memo is visible
        // at a time.
        g_MemoListDetail[_listIndex].SetActive(true);
    }

    public void SetPhoneBack()
    {
        // Pages are checked from the deepest level first: a detail page returns to its list and a
        // list returns to main. If only the main page is open, nothing changes.
        if (g_phoneMail.activeSelf)
        {
            g_PhoneMailList.SetActive(true);
            g_phoneMail.SetActive(false);
            for (int i = 0; i < g_MailTalkListDetail.Length; ++i)
            {
                if (g_MailTalkListDetail[i] != null)
                {
                    g_MailTalkListDetail[i].SetActive(false);
                }
            }
        }
        else if (g_PhoneMailList.activeSelf)
        {
            g_PhoneMailList.SetActive(false);
            g_PhoneMain.SetActive(true);
        }
        else if (g_phoneMemo.activeSelf)
        {
            g_PhoneMemoList.SetActive(true);
            g_phoneMemo.SetActive(false);
            for (int i = 0; i < g_MemoListDetail.Length; ++i)
            {
                if (g_MemoListDetail[i] != null)
                {
                    g_MemoListDetail[i].SetActive(false);
                }
            }
        }
        else if (g_PhoneMemoList.activeSelf)
        {
            g_PhoneMemoList.SetActive(false);
            g_PhoneMain.SetActive(true);
        }
    }

    /// <summary>
    /// Jumps straight to the main page from any depth by closing both lists, both detail pages and
    /// every detail entry.
    /// </summary>
    public void SetPhoneMainGo()
    {
        g_PhoneMain.SetActive(true);

        g_PhoneMailList.SetActive(false);
        g_phoneMail.SetActive(false);
        for (int i = 0; i < g_MailTalkListDetail.Length; ++i)
        {
            if (g_MailTalkListDetail[i] != null)
            {
                g_MailTalkListDetail[i].SetActive(false);
            }
        }

        g_PhoneMemoList.SetActive(false);
        g_phoneMemo.SetActive(false);
        for (int i = 0; i < g_MemoListDetail.Length; ++i)
        {
            if (g_MemoListDetail[i] != null)
            {
                g_MemoListDetail[i].SetActive(false);
            }
        }
    }
}
