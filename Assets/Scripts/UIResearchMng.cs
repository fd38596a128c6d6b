/*
 * Runs the hold-to-investigate gauge for the current research spot and applies what finishing it
 * unlocks. Static fields hold the current spot index and step plus two 100-entry state arrays that
 * UIResearchItemListInfo also writes. Each RSC_ property reads or writes one EncryptedPlayerPrefs
 * key so those states persist. Every frame, a coroutine checks input: a mouse press on a collider
 * tagged Research shows the gauge or a blocking message, and each touch on one calls
 * ResearchGaugeUP. ResearchGaugeUP fills the gauge and starts CompleteResearch at 1. InitResearch
 * selects spot and step, and ResetResearch and ResearchExit clear progress.
 */
using UnityEngine;
using System.Collections;

public class UIResearchMng : MonoBehaviour
{
	#region Variables
	/// <summary>
	/// 연구 기능 초기화하는 이넘값
	/// </summary>
	/// 0 - 연구기능 없는 연구
	/// 1 - MyCharacter에서 연구기능 초기화
	public static int iResearchType = 0;

	public GameObject g_RSCGaugeTypeA;
	
	public UISprite sprite_RSCGaugeTypeA;
	public UILabel lbl_ResearchText;

	bool bResearchComplete = false;
	bool bResearchFail = false;
	bool bSystemGuageStartChk = false;

	/// <summary>
	/// Seconds needed to fill the gauge. Each ResearchGaugeUP call adds deltaTime/3.6, so one touch
	/// held on the collider fills it in about 3.6 s. Spot 41 step 3 uses 1 s instead.
	/// </summary>
	float fResearchTime = 3.6f; // 연구 게이지 상승 체크값
	float fResearchGaugeValue_Red = 0.0f;
	float fResearchGaugeValue = 0.0f;
	
	public ResearchManager _researchManager;
	public GameObject Obj_JoystickCanvas;
	public GameObject g_ResearchList;
	public GameObject g_ResearchCompleteEffect;

	// 연구 연구 ID
	public static int m_iResearchIndex = 0;
	/// <summary>
	/// Step within the current spot. Spot 31 uses negative values -1 to -6 to tell its containers
	/// apart.
	/// </summary>
	public static int m_iResearchStep = 0;
	/// <summary>
	/// Indexed by spot number (11, 21, 31, 41 are used), so any index up to 99 fits. Values are
	/// step numbers mirrored into the RSC_STATE_INDEX_ properties.
	/// </summary>
	public static int[] m_iResearch_State_Index = new int[100]; // 연구 상태값
	/// <summary>
	/// Per-result flags, set to 1 when a reward is taken and mirrored into RSC_ITEM_STATE_ keys.
	/// Flag 41 gates spot 41 step 3, and flag 42 must reach 4 before spot 42 step 4 can start.
	/// </summary>
	public static int[] m_iResearch_ItemState = new int[100]; // 연구 아이템 결과값
	public const int RSC_RECIPE_NPC_FIREMAN_1 = 31; // 조나단 NPC
	public const int RSC_RECIPE_NPC_TOURIST_1 = 41; // NPC 리샤

	public GameObject g_Phone_PaperNotice_41;

	#region PlayerPrefsKey
	/// <summary>
	/// Each property reads and writes straight through EncryptedPlayerPrefs under a key equal to
	/// its own name. Nothing is cached here, so every get goes to storage.
	/// </summary>
	public static int RSC_STATE_INDEX_11 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_STATE_INDEX_11",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_STATE_INDEX_11");
		}
	}
	public static int RSC_STATE_INDEX_21 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_STATE_INDEX_21",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_STATE_INDEX_21");
		}
	}
	public static int RSC_STATE_INDEX_31 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_STATE_INDEX_31",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_STATE_INDEX_31");
		}
	}
	public static int RSC_STATE_INDEX_41 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_STATE_INDEX_41",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_STATE_INDEX_41");
		}
	}

	//연구성공(결과물 획득되서 텍스트 표시) 11
	public static int RSC_ITEM_STATE_11 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_11",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_11");
		}
	}
	public static int RSC_ITEM_STATE_12 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_12",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_12");
		}
	}	
	public static int RSC_ITEM_STATE_13 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_13",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_13");
		}
	}	
	public static int RSC_ITEM_STATE_14 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_14",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_14");
		}
	}	
	public static int RSC_ITEM_STATE_15 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_15",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_15");
		}
	}

	//연구성공(결과물 획득되서 텍스트 표시) 21
	public static int RSC_ITEM_STATE_21 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_21",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_21");
		}
	}
	public static int RSC_ITEM_STATE_22 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_22",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_22");
		}
	}	
	public static int RSC_ITEM_STATE_23 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_23",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_23");
		}
	}		
	public static int RSC_ITEM_STATE_24 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_24",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_24");
		}
	}
	
	//연구성공(결과물 획득되서 텍스트 표시) 31
	public static int RSC_ITEM_STATE_31 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_31",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_31");
		}
	}	
	public static int RSC_ITEM_STATE_32 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_32",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_32");
		}
	}	
	public static int RSC_ITEM_STATE_33 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_33",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_33");
		}
	}	
	public static int RSC_ITEM_STATE_34 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_34",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_34");
		}
	}	
	public static int RSC_ITEM_STATE_35 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_35",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_35");
		}
	}
	
	//연구성공(결과물 획득되서 텍스트 표시) 41
	public static int RSC_ITEM_STATE_41 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_41",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_41");
		}
	}	
	public static int RSC_ITEM_STATE_42 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_42",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_42");
		}
	}	
	public static int RSC_ITEM_STATE_43 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_43",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_43");
		}
	}	
	public static int RSC_ITEM_STATE_47 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_47",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_47");
		}
	}	
	public static int RSC_ITEM_STATE_48 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_48",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_48");
		}
	}	
	public static int RSC_ITEM_STATE_49 
	{
		set{
			EncryptedPlayerPrefs.SetInt("RSC_ITEM_STATE_49",value);
		}
		get{
			return EncryptedPlayerPrefs.GetInt("RSC_ITEM_STATE_49");
		}
	}
	#endregion

	#region GaugeValue
	/// <summary>
	/// Sound timers. fCurrentTime starts 5 ahead of fLastTime, so the first ResearchSound call
	/// plays at once.
	/// </summary>
	float fLastTime = 0f;
	float fCurrentTime = 5f;
	#endregion

	public Camera _camera;
	#endregion

	#region View-Controller
	void Update()
	{
		updateResearch();
	}

	void updateResearch()
	{
		// StartCoroutine runs _updateButton synchronously up to its single yield, so all input is
		// handled this frame and the coroutine ends on the next.
		StartCoroutine(_updateButton());
	}
	
	/// <summary>
	/// 조사 사운드
	/// </summary>
	void ResearchSound()
	{
		fCurrentTime += Time.deltaTime;
		// Plays once per 1.9 s of accumulated time. With 0.5 s frames after a reset it plays on
		// the first call (5.5 - 0), then on the fifth (7.5 - 5.5 = 2.0).
		if(fCurrentTime - fLastTime >= 1.9f)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Researching);
			fLastTime = fCurrentTime;
		}
	}

	IEnumerator _updateButton()
	{
		// A mouse press, detected only on the frame it happens, never raises the gauge. It shows
		// the gauge, plays the kneel animation and resets the sound timers, or shows a message for
		// a blocked spot.
		if(Input.GetMouseButtonDown(0))
		{
			// 마우스가 가리키는 위치를 찾기 위해 Ray를 쏘아줍니다.
			Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit info;
			
			// Ray가 부딪힌 위치에 개체가 있는 지 체크를 합니다.
			if(Physics.Raycast(ray, out info, 150.0f))
			{
				if(info.collider.CompareTag("Research"))
				{
					MyCharacter _myCharacter = MyCharacter._myCharacter;
					
					// These blocked cases match the early returns in ResearchGaugeUP, so a blocked
					// spot shows a message on click and does not fill on touch.
					if(m_iResearchIndex == 11 && TutorialManager.m_iTutorialIndex < 11)
					{
						UIManager._uiManager.PlayerText("지금은 이럴 시간이 없어..");
					}
					else if(m_iResearchIndex == 41 && m_iResearchStep == 3)
					{
						// With flag 41 set, this branch does nothing on click; touches still fill
						// the gauge through ResearchGaugeUP.
						if(m_iResearch_ItemState[41] == 0)
						{
							UIManager._uiManager.PlayerText("잠겨있어..");
						}
					}
					else if(m_iResearchIndex == 42 && m_iResearchStep == 4)
					{
						if(m_iResearch_ItemState[42] < 4)
						{
							UIManager._uiManager.PlayerText("수리가 필요해..");
						}
						else
						{
							if(!g_RSCGaugeTypeA.activeSelf)
							{
								g_RSCGaugeTypeA.SetActive(true);
							}
							
							_myCharacter._playerAnim.Play("Gather-Kneeling_long");
							
							// Resetting to 5 and 0 makes the next ResearchSound call play
							// immediately.
							fCurrentTime = 5f;
							fLastTime = 0f;
						}
					}
					else
					{
						if(!g_RSCGaugeTypeA.activeSelf)
						{
							g_RSCGaugeTypeA.SetActive(true);
						}
						
						_myCharacter._playerAnim.Play("Gather-Kneeling_long");
						
						fCurrentTime = 5f;
						fLastTime = 0f;
					}
					
					// Turns the character toward the current research object around Y only; LookAt
					// can tilt, so X and Z are zeroed.
					if(_myCharacter._currectReseachInfo != null)
					{
						_myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectReseachInfo.transform);
						_myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0,_myCharacter._baseCharacterTransform.localEulerAngles.y,0);
					}
				}
			}
		}
		
		// Every active touch is tested each frame, not only new ones. Holding a finger keeps
		// filling, and two fingers on the collider add two increments per frame.
		if(Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				RaycastHit info;
				Ray ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				
				if(Physics.Raycast(ray, out info, 150.0f)) 
				{
					if(info.collider.CompareTag("Research"))
					{
						ResearchGaugeUP();
					}
				}
			}
		}

		yield return null;
	}
	
	public void ResearchGaugeUP()
	{
		// Returning here leaves the gauge value unchanged for the blocked cases.
		if(m_iResearchIndex == 11 && TutorialManager.m_iTutorialIndex < 11)
		{
			return;
		}

		if(m_iResearchIndex == 41 && m_iResearchStep == 3)
		{
			if(m_iResearch_ItemState[41] == 0) return;
		}
		
		if(m_iResearchIndex == 42 && m_iResearchStep == 4)
		{
			if(m_iResearch_ItemState[42] < 4) return;
		}
		
		float _fResearchTime = 0.0f;

		// Spot 41 step 3 fills in 1 s and plays no research sound; every other case uses
		// fResearchTime.
		if(m_iResearchIndex == 41 && m_iResearchStep == 3)
		{
			_fResearchTime = 1f;
		}
		else 
		{
			_fResearchTime = fResearchTime;
		}

		// 게이지 최대치 체크 1 양
		if(sprite_RSCGaugeTypeA.fillAmount < 1) 
		{
			// At 60 fps, deltaTime ≈ 0.0167, so each call adds about 0.0046 and roughly 216 calls
			// reach 1.
			fResearchGaugeValue += Time.deltaTime/_fResearchTime;
			sprite_RSCGaugeTypeA.fillAmount = fResearchGaugeValue;

			if(m_iResearchIndex == 41 && m_iResearchStep == 3)
			{
			
			}
			else
			{
				ResearchSound();
			}
		}
		
		// 양으로 체크
		if(fResearchGaugeValue >= 1)
		{
			StartCoroutine(CompleteResearch());
			return;
		}
	}

	public void FailResearch()
	{
		bResearchFail = true;
		ResearchExit();
	}
	#region Complete Research

	public IEnumerator CompleteResearch()
	{
		// Joystick input is disabled at the start. Only the spot 11/21/31/41 result branches below
		// set it back to true.
		GameManager.m_bJoystickState = false;
		fResearchGaugeValue = 0f;
		fResearchGaugeValue_Red = 0f;
		bSystemGuageStartChk = false;
		bResearchComplete = true;
		g_ResearchCompleteEffect.SetActive(true);

		// Spots 43 and 44 wait 0 s here and 0.6 s after starting their cabinet tween. All other
		// spots wait 1 s with the effect shown.
		if(m_iResearchIndex == 43 || m_iResearchIndex == 44)
		{
			yield return new WaitForSeconds(0f);
		}
		else
		{
			yield return new WaitForSeconds(1.0f);
		}

		Debug.Log("m_iResearchIndex = " + m_iResearchIndex + ", m_iResearchStep = " + m_iResearchStep);

		// 폐허 농장
		// 넝쿨
		if(m_iResearchIndex == 11 && m_iResearchStep == 1)
		{
			// Step 1 at spot 11 hides its collider, drops the pooled reward box at the player's
			// position and closes the research UI.
			GameManager._gameManager._researchManager.g_ResearchCollider[11].SetActive(false);
			
			ItemManager._itemManager._poolDropItem_ResearchBox11.ObjectMake(MyCharacter._myCharacter._transform.position, false);
			
			GameManager.m_bJoystickState = true;
			UIManager._uiManager._researchManager.ResearchExit();
			
			UIManager._uiManager.DisableEventBTN();
		}
		// 그루터기
		// 배낭
		else if(m_iResearchIndex == 21 && m_iResearchStep == 2)
		{
			GameManager._gameManager._researchManager.g_ResearchCollider[21].SetActive(false);
			
			ItemManager._itemManager._poolDropItem_ResearchBox21.ObjectMake(MyCharacter._myCharacter._transform.position, false);
			
			GameManager.m_bJoystickState = true;
			UIManager._uiManager._researchManager.ResearchExit();
			
			UIManager._uiManager.DisableEventBTN();
		}
		// 폐광
		// 폐광1
		else if(m_iResearchIndex == 31 && m_iResearchStep < 0)
		{
			// Negative steps pick one of six containers, and each hides collider 30 + |step|. For
			// example, -4 hides collider 34 and drops ResearchItem31[1], while -3 and -5 only say
			// the container is empty.
			if(m_iResearchStep == -1)
			{
				GameManager._gameManager._researchManager.g_ResearchCollider[31].SetActive(false);
				
				ItemManager._itemManager._poolDropItem_ResearchBox31.ObjectMake(MyCharacter._myCharacter._transform.position, false);
			}
			else if(m_iResearchStep == -2)
			{
				GameManager._gameManager._researchManager.g_ResearchCollider[32].SetActive(false);
				
				ItemManager._itemManager._poolDropItem_ResearchItem31[0].ObjectMake(MyCharacter._myCharacter._transform.position, false);
			}
			else if(m_iResearchStep == -3)
			{
				GameManager._gameManager._researchManager.g_ResearchCollider[33].SetActive(false);
				
				UIManager._uiManager.PlayerText("비어 있잖아!?");
			}
			else if(m_iResearchStep == -4)
			{
				GameManager._gameManager._researchManager.g_ResearchCollider[34].SetActive(false);
				
				ItemManager._itemManager._poolDropItem_ResearchItem31[1].ObjectMake(MyCharacter._myCharacter._transform.position, false);
			}
			else if(m_iResearchStep == -5)
			{
				GameManager._gameManager._researchManager.g_ResearchCollider[35].SetActive(false);
				
				UIManager._uiManager.PlayerText("비어 있잖아!?");
			}
			else if(m_iResearchStep == -6)
			{
				GameManager._gameManager._researchManager.g_ResearchCollider[36].SetActive(false);
				
				ItemManager._itemManager._poolDropItem_ResearchItem31[2].ObjectMake(MyCharacter._myCharacter._transform.position, false);
			}

			GameManager.m_bJoystickState = true;
			UIManager._uiManager._researchManager.ResearchExit();

			UIManager._uiManager.DisableEventBTN();
		}
		else if(m_iResearchIndex == 41 && m_iResearchStep == 3)
		{
			_researchManager._tweenRot_CabinDoor41.enabled		= true;
			_researchManager._Collision_CabinDoor41.enabled 	= false;
			_researchManager.g_Collider_CabinDoor41.SetActive(false);
			
			// 소유 아이템 오픈
			m_iResearch_State_Index[41] = 3;
			RSC_STATE_INDEX_41 = m_iResearch_State_Index[41];
			UIManager._uiManager._uiPhoneManager.SetMemoNoticeImage(41);

			// 아이템 소비
			InventoryData.SetInventoryValue(InventoryData.GetItemInventoryPosition(41), "");
			UIManager._uiManager._QuickSlotManager.InitQuickSlot();
			
			GameManager.m_bJoystickState = true;
			UIManager._uiManager._researchManager.ResearchExit();

			UIManager._uiManager.DisableEventBTN();
		}
		else if(m_iResearchIndex == 43)
		{
			_researchManager._tweenRot_Cabinet43.enabled		= true;
			
			// 연구 결과 보상 출력
			yield return new WaitForSeconds(0.6f);
			// Hides the joystick canvas and shows the reward list object, where rows grant the
			// rewards.
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}
		else if(m_iResearchIndex == 44)
		{
			_researchManager._tweenRot_Cabinet44.enabled		= true;
			
			// 연구 결과 보상 출력
			yield return new WaitForSeconds(0.6f);
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}
		else if(m_iResearchIndex == 42 && m_iResearchStep == 4)
		{
			// Spot 42 step 4 only shows the lock object; gauge cleanup follows below.
			UIManager._uiManager.g_Research_Lock41.SetActive(true);
		}

		// Runs after every branch: progress and fill go back to 0, and the effect and gauge are
		// hidden.
		ResetResearch();
		g_ResearchCompleteEffect.SetActive(false);
		g_RSCGaugeTypeA.SetActive(false);
		
		// Step 0 at spots 11 and 21 opens the reward list. At spot 11 it also advances the
		// tutorial when its index is exactly 11.
		if(m_iResearchIndex == 11 && m_iResearchStep == 0)
		{
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);

			if(TutorialManager.m_iTutorialIndex == 11)
			{
				GameManager._gameManager._tutorialManager.SetTutorial();
			}
		}
		else if(m_iResearchIndex == 21 && m_iResearchStep == 0)
		{
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}
	}

	/// <summary>
	/// Opens the reward list without a gauge for spot/step pairs 11/2, 21/3, 31/3 and 41/4. The
	/// joystick stays disabled, and any other pair only resets progress.
	/// </summary>
	public void CompleteResearch_LockReward()
	{
		GameManager.m_bJoystickState = false;
		bResearchComplete = true;

		if(m_iResearchIndex == 11 && m_iResearchStep == 2)
		{
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}
		// 그루터기
		// 배낭
		else if(m_iResearchIndex == 21 && m_iResearchStep == 3)
		{
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}
		// 폐광
		// 폐광1
		else if(m_iResearchIndex == 31 && m_iResearchStep == 3)
		{
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}
		else if(m_iResearchIndex == 41 && m_iResearchStep == 4)
		{
			Obj_JoystickCanvas.SetActive(false);
			g_ResearchList.SetActive(true);
		}

		ResetResearch();
	}

	#endregion
	
	public void InitResearch(int _index, int _researchStep, int _researchType)
	{
		m_iResearchIndex = _index;
		m_iResearchStep = _researchStep;
		
		// Type 1 shows the gauge immediately; other types leave its visibility unchanged.
		if(_researchType == 1)
		{
			g_RSCGaugeTypeA.SetActive(true);
		}
		// 배낭 사용하기 문구 수정
		if(m_iResearchIndex == 21 && m_iResearchStep == 0)
		{
			// Spot 21 step 0 gets its own button text; every other spot and step gets the default.
			lbl_ResearchText.text = "가방구경";
		}
		else
		{
			lbl_ResearchText.text = "조사하기";
		}

		// Progress is reset on every selection, so a partial fill never carries over to another
		// spot or step.
		ResetResearch();
	}
	
	public void ResetResearch()
	{
		fResearchGaugeValue = 0f;
		sprite_RSCGaugeTypeA.fillAmount = 0f;
		bSystemGuageStartChk = false;
		bResearchComplete = false;
		bResearchFail = false;
	}
	
	public void ResearchExit()
	{
		// Hides the gauge if shown, then clears the same fields as ResetResearch.
		if(g_RSCGaugeTypeA.activeSelf)
		{
			g_RSCGaugeTypeA.SetActive(false);
		}
		
		fResearchGaugeValue = 0f;
		sprite_RSCGaugeTypeA.fillAmount = 0f;
		bSystemGuageStartChk = false;
		bResearchComplete = false;
		bResearchFail = false;
	}
	#endregion
}
