/*
 * Derives an in-game clock, day progress bar, day/night flag and time-speed value from a saved
 * survival day and time. Awake reads both from EncryptedPlayerPrefs once. Update then starts
 * _Cou_Update every frame, which reads the static m_fSurvivalDateValue and writes the padded hour
 * and minute strings, the bar position, GameManager.m_bNightState and CycleDuration. The same
 * coroutine also updates the survival-days record and the daily notice.
 */
using UnityEngine;
using System.Collections;

public class DailyManager : MonoBehaviour
{
    ///////////////////////////////////////////////////////////////////////////////////////////// 변수 선언부
    //참조
    public Transform Trs_DailyTimeBar;
    public UILabel Lb_SurvivalDays;
    public UILabel Lb_CurrentTime;

    public static float CycleDuration = 720f;

    //연산 산출값
    public static int m_iSurvivalDays;
    /// <summary>
    /// Day position on a 0–100 scale, set only in Awake in this class; a saved 150 gives 50.
    /// </summary>
    public static float m_fSurvivalDateValue;

    //참조
    public UIManager _uiManager;

    //로컬값
    public static string sSurvivalHour;
    public static string sSurvivalMin;
    float fValue_01;
    float fValue_02;

    /// <summary>
    /// 100 units × 14.4 = 1440 minutes, one full day.
    /// </summary>
    float fAlgorithm_01 = 14.4f; //하루 상수.
    float fAlgorithm_02 = 2.2f;

    ///////////////////////////////////////////////////////////////////////////////////////////// 유니티 기본 이벤트 함수부.
    void Awake()
    {
        // A saved 0 counts as no save and becomes 50, which the clock shows as 12:00.
        if (SURVIVAL_TIME == 0)
        {
            SURVIVAL_TIME = 50f;
        }
        m_iSurvivalDays = SURVIVAL_DAY;
        m_fSurvivalDateValue = SURVIVAL_TIME % 100;

        
        // Marks today's notice as shown, so _Cou_Update won't raise it again after a load past 25.
        if (m_fSurvivalDateValue > 25)
        {
            UIManager.m_iNoticeSurvivalDay = m_iSurvivalDays; //시스템 문구 알림
        }
    }
 
    void Update()
    {
        // The coroutine body runs through to its only yield, so this recomputes the clock once per
        // frame.
        Cou_Update();
    }

    /////////////////////////////////////////////////////////////////////////////////////////// 함수부
    ///////////////////// 시간 및 날짜 코루틴.
    void Cou_Update()
    {
        StartCoroutine(_Cou_Update());
    }

    public static int SURVIVAL_DAY
    {
        get { return EncryptedPlayerPrefs.GetInt("SURVIVAL_DAY"); }
        set { EncryptedPlayerPrefs.SetInt("SURVIVAL_DAY", value); }
    }

    public static float SURVIVAL_TIME
    {
        get { return EncryptedPlayerPrefs.GetFloat("SURVIVAL_TIME"); }
        set { EncryptedPlayerPrefs.SetFloat("SURVIVAL_TIME", value); }
    }

    IEnumerator _Cou_Update()
    {
        ///////////////////// 게임내 시간 구현 알고리즘 도출.
        //시각.
        fValue_01 = m_fSurvivalDateValue * fAlgorithm_01;
        // For example, 25 units is 360 minutes, giving "06" and "00".
        fValue_02 = (int)fValue_01 / 60;
        sSurvivalHour = fValue_02.ToString();
        if (sSurvivalHour.Length == 1)
        {
            sSurvivalHour = "0" + sSurvivalHour; //앞 String 숫자 0 채우기 ( 0~9 are one digit numbers )
        }

        fValue_02 = (int)fValue_01 % 60;
        sSurvivalMin = fValue_02.ToString();
        if (sSurvivalMin.Length == 1)
        {
            sSurvivalMin = "0" + sSurvivalMin; //앞 String 숫자 0 채우기 ( 0~9 are one digit numbers )
        }

        //진도바.
        fValue_02 = m_fSurvivalDateValue * fAlgorithm_02;


        // Below 24 or above 84 means before 05:45 or after 20:09; sleeping sets 35 in both cases.
        if (m_fSurvivalDateValue < 24 || m_fSurvivalDateValue > 84)
        {
            GameManager.m_bNightState = true;
            if (MyCharacter.m_bCharacterSleepState == false)
            {
                CycleDuration = 650f;
            }
            else
            {
                CycleDuration = 35f;
            }
        }
        else
        {
            GameManager.m_bNightState = false;
            if (MyCharacter.m_bCharacterSleepState == false)
            {
                CycleDuration = 720f;
            }
            else
            {
                CycleDuration = 35f;
            }
        }



        // The bar's x runs from -110 at unit 0 to 110 at unit 100.
        Trs_DailyTimeBar.localPosition = new Vector3(-110 + fValue_02, Trs_DailyTimeBar.localPosition.y,
            Trs_DailyTimeBar.localPosition.z);


        if (m_fSurvivalDateValue > 0 && _uiManager._ArchieveMng.ArchievementsInfo[0].CurrentCondition < m_iSurvivalDays)
        {
            //기록
            _uiManager._ArchieveMng.ArchievementsInfo[0].CurrentCondition = m_iSurvivalDays;
            _uiManager._ArchieveMng.SET_ARCHIEVE_DATA();
        }

        // Fires once per day inside the 25–49 window, guarded by the last noticed day.
        if(m_fSurvivalDateValue > 25 && m_fSurvivalDateValue < 49 && UIManager.m_iNoticeSurvivalDay != m_iSurvivalDays)
        {
            UIManager.m_iNoticeSurvivalDay = m_iSurvivalDays;
            UIManager._uiManager.SurvivalDayNoticeStart(); //시스템 문구 알림
        }

        yield return null;
    }
}
