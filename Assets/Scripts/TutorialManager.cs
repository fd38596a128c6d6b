/*
 * Runs a linear tutorial as a step counter. Each SetTutorial call moves m_iTutorialIndex forward
 * by one step, saves it through TUTORIAL_INDEX, updates the phone mail, and for most steps plays
 * the completion banner and a task label. Steps 3, 5, 6 and 9 advance only once their
 * m_iTutorialValue slot reaches its GetTutorialConditionValue target; until then the call just
 * refreshes the count text. Awake loads the saved counters, and Start unlocks buttons and the
 * skybox cycle according to the current step. The start guide coroutine reveals the guide panels
 * one by one, and HideStartGuide refuses to close the guide until that has finished.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : MonoBehaviour {
	
	public UILabel				lbl_TutorialDetail;
	public TweenAlpha			_tweenAlpha_TutorialDetail;
	public TweenScale			_tweenScale_TutorialDetail;
	public GameObject			g_TutorialComplete;
	
	public GameObject			g_SmartPhone;
	public UIPhoneManager		_uiPhoneManager;
	public GameObject           g_SelectEffect_Training;
	public GameObject           g_SelectEffect_Phone;
	
	/// <summary>
	/// This is the current step. Start and SetTutorial branch on it, and SetTutorial persists each
	/// new value.
	/// </summary>
	public static int			m_iTutorialIndex;
	/// <summary>
	/// Follows m_iTutorialIndex on every advance except the one from 13 to 14, which leaves it
	/// unchanged.
	/// </summary>
	public static int			m_iTutorialRecentlyCount = 0;
	
	/// <summary>
	/// Target counts per m_iTutorialValue slot. SetTutorial checks only slots 2, 4, 5 and 8, whose
	/// targets are 5, 5, 2 and 1.
	/// </summary>
	public static int[]			GetTutorialConditionValue = new int[]{ 
		0, 0, 5, 0, 5, 2, 0, 0, 1
	};
	
	/// <summary>
	/// Progress counters indexed like GetTutorialConditionValue; Awake fills slots 2, 4, 5 and 8
	/// from saved prefs.
	/// </summary>
	public static int[]			m_iTutorialValue = new int[10];
	
	/// <summary>
	/// Each of these properties reads or writes its own encrypted prefs key on every access, with
	/// no caching.
	/// </summary>
	public static int TUTORIAL_INDEX
	{
		get { return EncryptedPlayerPrefs.GetInt("TUTORIAL_INDEX"); }
		set { EncryptedPlayerPrefs.SetInt("TUTORIAL_INDEX", value); }
	}
	public static int TUTORIAL_VALUE_02
	{
		get { return EncryptedPlayerPrefs.GetInt("TUTORIAL_VALUE_02"); }
		set { EncryptedPlayerPrefs.SetInt("TUTORIAL_VALUE_02", value); }
	}
	public static int TUTORIAL_VALUE_04
	{
		get { return EncryptedPlayerPrefs.GetInt("TUTORIAL_VALUE_04"); }
		set { EncryptedPlayerPrefs.SetInt("TUTORIAL_VALUE_04", value); }
	}
	public static int TUTORIAL_VALUE_05
	{
		get { return EncryptedPlayerPrefs.GetInt("TUTORIAL_VALUE_05"); }
		set { EncryptedPlayerPrefs.SetInt("TUTORIAL_VALUE_05", value); }
	}
	public static int TUTORIAL_VALUE_08
	{
		get { return EncryptedPlayerPrefs.GetInt("TUTORIAL_VALUE_08"); }
		set { EncryptedPlayerPrefs.SetInt("TUTORIAL_VALUE_08", value); }
	}
	
	public GameObject			g_StartGuideBlockImage;	
	public GameObject[]			g_StartGuide;	
	public GameObject[]			g_StartGuide_ArrowPivot;	
	public GameObject[]			g_StartGuideTitle;
	public bool					bStartGuideFinish;

	public Borodar.FarlandSkies.LowPoly.SkyboxCycleManager      _skyboxManager;
	void Awake()
	{
		// Loads the saved counts so that the condition checks in SetTutorial compare against
		// persisted progress.
		m_iTutorialValue[2] = TUTORIAL_VALUE_02;
		m_iTutorialValue[4] = TUTORIAL_VALUE_04;
		m_iTutorialValue[5] = TUTORIAL_VALUE_05;
		m_iTutorialValue[8] = TUTORIAL_VALUE_08;
	}
	void Start()
	{
		// From step 1 on, the phone object is hidden and its main button is shown; Reposition
		// follows each button activation so the grid lays out the newly visible button.
		if( m_iTutorialIndex >= 1)
		{
			g_SmartPhone.SetActive(false);
			UIManager._uiManager.g_MainButton_Phone.SetActive(true);
			UIManager._uiManager._grid_MainButton.Reposition();
		}
		
		if( m_iTutorialIndex >= 14)
		{
			UIManager._uiManager.g_MainButton_Training.SetActive(true);
			UIManager._uiManager._grid_MainButton.Reposition();
		}
		
		// The skybox cycle runs only from step 6 on; SetTutorial also unpauses it when step 7
		// advances.
		if(m_iTutorialIndex >= 6)
		{
			_skyboxManager.Paused = false;
		}
		else
		{
			_skyboxManager.Paused = true;
		}
		
		
	}
	
	public void SetTutorial()
	{
		// The banner is hidden first so that a false/true pair in a completing branch re-enables
		// it fresh.
		g_TutorialComplete.SetActive( false );
		// Steps only move one at a time. An index of 0, a negative index, or one above 13 matches
		// no branch, so the call only hides the banner.
		if(m_iTutorialIndex == 1)
		{
			m_iTutorialIndex = 2;
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			Global.SetVibration();
			GameManager._gameManager._tutorialManager.g_SelectEffect_Phone.SetActive(true);
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager.SetMailList();
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
			_uiPhoneManager.SetPhoneMainGo();
			_uiPhoneManager.g_NoticeImage_MailIcon.SetActive(true);
		}
		else if(m_iTutorialIndex == 2)
		{
			m_iTutorialIndex = 3;
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
		}
		else if(m_iTutorialIndex == 3)
		{
			// For example, with m_iTutorialValue[2] at 3 the step stays at 3 and the label shows
			// (3/5). At 5 the step moves to 4, and the label still shows this step's count (5/5).
			if(m_iTutorialValue[2] >= GetTutorialConditionValue[2])
			{
				g_TutorialComplete.SetActive( false );
				g_TutorialComplete.SetActive( true );
				
				m_iTutorialIndex = 4; 
				TUTORIAL_INDEX = m_iTutorialIndex;
				m_iTutorialRecentlyCount = m_iTutorialIndex;
				_uiPhoneManager.SetMailNotice(2);
				_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();

			}
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetailCount();
			
			lbl_TutorialDetail.text = " 통나무 획득 (" + m_iTutorialValue[2] + "/" + GetTutorialConditionValue[2] + ")";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 4)
		{
			// Steps 4, 7, 8 and 10 advance without a condition and show the label for the next
			// task.
			g_TutorialComplete.SetActive( false );
			g_TutorialComplete.SetActive( true );
			
			m_iTutorialIndex = 5; 
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();

			lbl_TutorialDetail.text = " 곡괭이 제작";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 5)
		{
			if(m_iTutorialValue[4] >= GetTutorialConditionValue[4])
			{
				g_TutorialComplete.SetActive( false );
				g_TutorialComplete.SetActive( true );
				
				m_iTutorialIndex = 6; 
				TUTORIAL_INDEX = m_iTutorialIndex;
				m_iTutorialRecentlyCount = m_iTutorialIndex;
				_uiPhoneManager.SetMailNotice(2);
				_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();

			}
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetailCount();
			lbl_TutorialDetail.text = " 돌 획득 (" + m_iTutorialValue[4] + "/" + GetTutorialConditionValue[4] + ")";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 6)
		{
			if(m_iTutorialValue[5] >= GetTutorialConditionValue[5])
			{
				g_TutorialComplete.SetActive( false );
				g_TutorialComplete.SetActive( true );
				
				m_iTutorialIndex = 7; 
				TUTORIAL_INDEX = m_iTutorialIndex;
				m_iTutorialRecentlyCount = m_iTutorialIndex;
				_uiPhoneManager.SetMailNotice(2);
				_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();

			}
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetailCount();
			lbl_TutorialDetail.text = " 생고기(소) 획득 (" + m_iTutorialValue[5] + "/" + GetTutorialConditionValue[5] + ")";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 7)
		{
			
		
			_skyboxManager.Paused = false;
			
			g_TutorialComplete.SetActive( false );
			g_TutorialComplete.SetActive( true );
			
			m_iTutorialIndex = 8; 
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
			lbl_TutorialDetail.text = " 모닥불 설치";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 8)
		{
			g_TutorialComplete.SetActive( false );
			g_TutorialComplete.SetActive( true );
			
			m_iTutorialIndex = 9; 
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
			lbl_TutorialDetail.text = " 모닥불 피우기";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 9)
		{
			if(m_iTutorialValue[8] >= GetTutorialConditionValue[8])
			{
				g_TutorialComplete.SetActive( false );
				g_TutorialComplete.SetActive( true );
				
				m_iTutorialIndex = 10; 
				TUTORIAL_INDEX = m_iTutorialIndex;
				m_iTutorialRecentlyCount = m_iTutorialIndex;
				_uiPhoneManager.SetMailNotice(2);
				_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();

			}
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetailCount();
			lbl_TutorialDetail.text = " 익힌고기(소) 획득 (" + m_iTutorialValue[8] + "/" + GetTutorialConditionValue[8] + ")";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 10)
		{
			g_TutorialComplete.SetActive( false );
			g_TutorialComplete.SetActive( true );
			
			m_iTutorialIndex = 11; 
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
			lbl_TutorialDetail.text = " 나무쉘터 건설";
			ShowTutorialText();
		}
		else if(m_iTutorialIndex == 11)
		{
			// Steps 11 and 12 advance with only the phone mail update, and show no banner or
			// label.
			m_iTutorialIndex = 12; 
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
		}
		else if(m_iTutorialIndex == 12)
		{
			m_iTutorialIndex = 13; 
			TUTORIAL_INDEX = m_iTutorialIndex;
			m_iTutorialRecentlyCount = m_iTutorialIndex;
			Global.SetVibration();
			GameManager._gameManager._tutorialManager.g_SelectEffect_Phone.SetActive(true);
			_uiPhoneManager.SetMailNotice(2);
			_uiPhoneManager._uiPhoneMailMng.SetTutorialMailDetail();
		}
		else if(m_iTutorialIndex == 13)
		{
			// Step 13 unlocks the training button at a fixed position; its highlight and notice
			// appear 0.8 s later through delayNotice13.
			m_iTutorialIndex = 14;
			TUTORIAL_INDEX = m_iTutorialIndex;
			UIManager._uiManager.g_MainButton_Training.SetActive(true);
			UIManager._uiManager.g_MainButton_Training.transform.localPosition = new Vector3(-560,-470,0);
			UIManager._uiManager._grid_MainButton.Reposition();
			Invoke("delayNotice13",0.8f);
		}
	}

	void delayNotice13()
	{
		g_SelectEffect_Training.SetActive(true);
		UIManager._uiManager.g_NoticeImage_Training.SetActive(true);
	}

	void ShowTutorialText()
	{
		// Both tweens are re-enabled and rewound so the label animates from its start on every
		// call, even after a previous run has finished.
		_tweenScale_TutorialDetail.enabled = true;
		_tweenAlpha_TutorialDetail.enabled = true;
		_tweenScale_TutorialDetail.ResetToBeginning();
		_tweenAlpha_TutorialDetail.ResetToBeginning();
		_tweenScale_TutorialDetail.gameObject.SetActive(true);
	}
	

	public void ShowStartGuide()
	{
		StartCoroutine( _showStartGuide() );
	}
	
	/// <summary>
	/// Closes the phone UI and disables the joystick. After 1 s it shows each guide entry's panel
	/// and arrow, waits 0.5 s, shows that entry's title and waits another 1 s. With three entries
	/// this takes 1 + 3*1.5 = 5.5 s before HideStartGuide will act. The arrow and title arrays need
	/// at least as many entries as g_StartGuide.
	/// </summary>
	IEnumerator _showStartGuide()
	{
		bStartGuideFinish = false;
		UIManager._uiManager.ClosePhoneUI();
		GameManager.m_bJoystickState = false;
		
		g_StartGuideBlockImage.SetActive(true);
		
		yield return new WaitForSeconds(1f);
		
		for(int i = 0; i < g_StartGuide.Length; i++)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
			g_StartGuide[i].SetActive(true);
			g_StartGuide_ArrowPivot[i].SetActive(true);
			yield return new WaitForSeconds(0.5f);
			
			g_StartGuideTitle[i].SetActive(true);
			yield return new WaitForSeconds(1f);
		}
		
		
		bStartGuideFinish = true;
	}

	public void HideStartGuide()
	{
		// Close requests are ignored until the reveal coroutine sets bStartGuideFinish, so the
		// guide stays up mid-sequence.
		if(!bStartGuideFinish) return;
		
		GameManager.m_bJoystickState = true;
		g_StartGuideBlockImage.SetActive(false);
		
		
		for( int i = 0; i < g_StartGuide.Length ; i++)
		{
			g_StartGuide[i].SetActive(false);
			g_StartGuide_ArrowPivot[i].SetActive(false);
			g_StartGuideTitle[i].SetActive(false);
		}
		
		// At step 2, closing the guide is what advances the tutorial to step 3.
		if( m_iTutorialIndex == 2)
		{
            SetTutorial();
		}
		
	}
	
	
}
