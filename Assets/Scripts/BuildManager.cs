/*
 * Places buildings and boats in the scene. On load it rebuilds structures saved earlier in
 * encrypted player prefs, and during crafting it spawns a preview object, charges materials and
 * records where the finished object was placed. Awake resets the static state and then calls
 * InitBuild. InitBuild reads each saved transform string through the
 * GetBuildPosition/GetBuildRotation helpers, leaves the values in the shared statics
 * v3_SaveBuildPosition and v3_SaveBuildRotation, and calls MakeBuild(false) on a fresh instance.
 * SetMakeBuild starts a placement by instantiating a prefab under t_BuildParent at the offset from
 * BuildStartPosition and keeping it in _currentBuildInfo and g_TempBuild, which SetBuildRotate
 * then turns. SaveBuildTransform writes the "x,y,z,rx,ry,rz" string the loaders parse; index 7001
 * alone is kept in five separate slots, each with an info string naming a cook station built on
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Its static fields, properties and loaders are used without an instance, while the prefab arrays,
/// t_BuildParent and g_TempBuild need the scene component.
/// </summary>
public class BuildManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts can reach this component through a static reference.
    /// </summary>
    public static BuildManager _buildManager;
    /// <summary>
    /// Holds the preview BuildInfo most recently created by SetMakeBuild.
    /// </summary>
    public static BuildInfo _currentBuildInfo;      // 생성 건물 오브젝트
    /// <summary>
    /// Building prefabs indexed by build index minus 7000, so 7027 reads g_Build[27]; the array
    /// must reach every index that is saved or started.
    /// </summary>
    public GameObject[] g_Build;
    /// <summary>
    /// Boat prefabs indexed by build index minus 8000; for example, 8008 reads Obj_Ship[8].
    /// </summary>
    public GameObject[] Obj_Ship;
    /// <summary>
    /// Parent for preview objects; the BuildStartPosition offsets are local to it.
    /// </summary>
    public Transform t_BuildParent;
    /// <summary>
    /// Last object instantiated by InitBuild or SetMakeBuild; SetBuildRotate acts on whatever it
    /// holds.
    /// </summary>
    GameObject g_TempBuild;

    // 건설된 객체의 확인 : 완성 사운드
    public static List<AudioSource> lst_AudioBuild = new List<AudioSource>();
    /// <summary>
    /// Holds up to five 7001 instances; the _Cook effect methods index it directly with 0–4.
    /// </summary>
    public static BuildInfo[] _CompleteBuildObject_Campfire = new BuildInfo[5];     // 캠프파이어 전용(최대 5개)
    /// <summary>
    /// Indexed by build index minus 7000 (0–29); the effect coroutines skip null entries, and only
    /// indices 7000–7029 fit this array.
    /// </summary>
    public static BuildInfo[] _CompleteBuildObject = new BuildInfo[30];             // 활성화된 건물 플레그 체크
    /// <summary>
    /// Per-index count that SetMakeBuild compares with UICraft.m_iBuildMakeMaxCount to refuse new
    /// buildings past the cap.
    /// </summary>
    public static int[] m_icurrentBuildMakeCount = new int[30];                     // 건물별 건설 카운트

    /// <summary>
    /// Set to true whenever SetMakeBuild spawns a preview.
    /// </summary>
    public static bool m_bBuildCraftFlag = false;

    public static bool m_bShipDoking = false; // 선착장 표시

    //건물 위치 저장
    public static Vector3 v3_SaveBuildPosition = Vector3.zero;

    //건물 회전값 저장
    public static Vector3 v3_SaveBuildRotation = Vector3.zero;

    //선택한 건물 오브젝트 정보 저장
    public static BuildInfo _saveCurrentBuildInfo = null;

    /// <summary>
    /// Scratch buffer for SetDeclineMaterial; its four entries limit how many material kinds a
    /// recipe may list.
    /// </summary>
    int[] matHaveAmount = new int[4];   // 보유한 아이템 양

    /// <summary>
    /// Copied from the argument at the start of every SetMakeBuild call, including a call that is
    /// then refused.
    /// </summary>
    public static bool m_bRebuild = false;      // 재건축 여부

	// Use this for initialization
	void Awake ()
    {
        // Static fields keep their values across scene loads, so every static array and flag is
        // recreated here before InitBuild repopulates the scene; without this, references to
        // destroyed objects and old counts would carry over.
        _CompleteBuildObject_Campfire = new BuildInfo[5];
        _CompleteBuildObject = new BuildInfo[30];
        m_icurrentBuildMakeCount = new int[30];

        m_bShipDoking = false;

        v3_SaveBuildPosition = Vector3.zero;
        v3_SaveBuildRotation = Vector3.zero;
        _saveCurrentBuildInfo = null;

        // Returns this component on this object and gives the static handle.
        _buildManager = GetComponent<BuildManager>();

        // Called last so the reset arrays and the saved-transform statics are ready before any
        // instance is created.
        InitBuild();
    }

    /// <summary>
    /// Recreates every saved building and boat. Indices 7000–7029 and 8000–8011 are scanned, but
    /// the loaders return Vector3.zero for any index without a storage key. So only 7001, 7006,
    /// 7007, 7009, 7021, 7023, 7027 and the boats 8001, 8003, 8006 and 8008 can appear. A record
    /// whose position is exactly (0,0,0) counts as absent and is skipped.
    /// </summary>
    public void InitBuild()
    {
        BuildInfo _buildInfo = null;

        for (int i = 0; i < 30; i++)
        {
            // Building indices start at 7000; i is the offset used for g_Build and the completion
            // arrays.
            int index = i + 7000;

            // Index 7001 has five saved slots instead of one key, so each slot 1–5 is loaded
            // separately.
            if(index == 7001/*캠프파이어일 때*/)
            {
                for(int campfireCnt = 1;campfireCnt <= _CompleteBuildObject_Campfire.Length;campfireCnt++)
                {
                    v3_SaveBuildPosition = GetBuildPosition_CAMPFIRE(campfireCnt);

                    if (v3_SaveBuildPosition != Vector3.zero)
                    {
                        // The instance's transform is not set in this method; position and
                        // rotation reach it only through the shared statics assigned just before
                        // MakeBuild(false).
                        v3_SaveBuildRotation = GetBuildRotation_CAMPFIRE(campfireCnt);

                        g_TempBuild = Instantiate(g_Build[index - 7000]) as GameObject;
                        _buildInfo = g_TempBuild.GetComponent<BuildInfo>();
                        // Left pointing at this 7001 instance while the cook station below is
                        // made, since it is not reassigned for that instance.
                        _saveCurrentBuildInfo = _buildInfo;

                        _buildInfo.MakeBuild(false);

                        // The slot number comes from the new instance's buildNumberCount, not from
                        // campfireCnt. A slot info string of "7003," parses to 7003, which selects
                        // g_Build[3]. An empty slot returns 0 and no station is created.
                        int cookNumCount = GetBuildInfo_CAMPFIRE(_buildInfo.buildNumberCount);   // 조리 넘버 체크

                        if (cookNumCount > 0/*조리대가 있을 때*/)
                        {
                            // g_TempBuild now holds the cook station, replacing the 7001 instance.
                            g_TempBuild = Instantiate(g_Build[cookNumCount - 7000]) as GameObject;
                            _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                            _buildInfo.MakeBuild(false);
                        }
                    }
                }
            }
            else
            {
                // Indices with no case in GetBuildPosition, including 7003, get Vector3.zero here
                // and are skipped; 7003 is restored only through a 7001 slot.
                v3_SaveBuildPosition = GetBuildPosition(index);

                if (v3_SaveBuildPosition != Vector3.zero)
                {
                    v3_SaveBuildRotation = GetBuildRotation(index);

                    g_TempBuild = Instantiate(g_Build[index - 7000]) as GameObject;
                    _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                    _buildInfo.MakeBuild(false);
                }
            }
        }

        // Boats use the 8000 range and the Obj_Ship prefab array; 8000–8011 are scanned, and only
        // 8001, 8003, 8006 and 8008 have keys.
        for (int i = 0; i < 12; i++)
        {
            int index = (i + 8000);

            v3_SaveBuildPosition = GetBuildPosition(index);

            if (v3_SaveBuildPosition != Vector3.zero)
            {
                v3_SaveBuildRotation = GetBuildRotation(index);

                g_TempBuild = Instantiate(Obj_Ship[index - 8000]) as GameObject;
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.MakeBuild(false);
            }
        }
    }

    // 건설 시작 위치
    public static Vector3 BuildStartPosition(int _buildIndex)
    {
        // Local start offset of a preview relative to t_BuildParent; any index without a case,
        // such as 8011, gets (0,0,0).
        Vector3 v3_Pos = Vector3.zero;

        switch (_buildIndex)
        {
            // 캠프파이어
            case 7001:
                v3_Pos = new Vector3(0f, 1f, 2f);
                break;

            // 조리대
            case 7003:
                v3_Pos = new Vector3(0f, 4f, 3f);
                break;

            // 작업대1
            case 7006:
                v3_Pos = new Vector3(0f, 2.25f, 3f);
                break;

            // 작업대2
            case 7007:
                v3_Pos = new Vector3(0f, 2.25f, 3f);
                break;

            // 재단대
            case 7009:
                v3_Pos = new Vector3(0f, 1f, 3.4f);
                break;

            // 항아리
            case 7021:
                v3_Pos = new Vector3(0f, 2.65f, 2.7f);
                break;

            // 제재소
            case 7023:
                v3_Pos = new Vector3(0f, 3f, 3f);
                break;

            // 화덕
            case 7027:
                v3_Pos = new Vector3(0f, 0.55f, 3f);
                break;

            // 항해 보트1
            case 8001:
                v3_Pos = new Vector3(0f, 2f, 7f);
                break;

            // 항해 보트2
            case 8003:
                v3_Pos = new Vector3(0f, 2f, 8f);
                break;

            // 동력 보트1
            case 8006:
                v3_Pos = new Vector3(0f, 2f, 8f);
                break;

            // 동력 보트2
            case 8008:
                v3_Pos = new Vector3(0f, 2f, 8f);
                break;
        }

        return v3_Pos;
    }

    /// <summary>
    /// Shows the completion effect of the building stored at _buildIndex minus 7000 after _delay
    /// seconds, through a coroutine so the caller does not wait.
    /// </summary>
    public void ShowCompleteEffect(int _buildIndex, float _delay)
    {
        StartCoroutine(_showCompleteEffect(_buildIndex, _delay));
    }
    private IEnumerator _showCompleteEffect(int _buildIndex, float _delay)
    {
        // WaitForSeconds counts scaled time, so a time scale of zero holds back the effect change.
        yield return new WaitForSeconds(_delay);

        // The slot is checked after the wait, so a slot that is null when the delay ends is
        // skipped.
        if (_CompleteBuildObject[(_buildIndex - 7000)] != null)
        {
            _CompleteBuildObject[(_buildIndex - 7000)].g_CompleteEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Deactivates the same effect object after the delay. If Show and Hide are started close
    /// together, both run, and the one whose delay ends later sets the final state.
    /// </summary>
    public void HideCompleteEffect(int _buildIndex, float _delay)
    {
        StartCoroutine(_hideCompleteEffect(_buildIndex, _delay));
    }
    private IEnumerator _hideCompleteEffect(int _buildIndex, float _delay)
    {
        yield return new WaitForSeconds(_delay);

        if (_CompleteBuildObject[(_buildIndex - 7000)] != null)
        {
            _CompleteBuildObject[(_buildIndex - 7000)].g_CompleteEffect.SetActive(false);
        }
    }
    
    /// <summary>
    /// Works like ShowCompleteEffect, but on the five-entry 7001 array, indexed directly by
    /// _numberCount rather than by a build index.
    /// </summary>
    public void ShowCompleteEffect_Cook(int _numberCount, float _delay)
    {
        StartCoroutine(_showCompleteEffect_Cook(_numberCount, _delay));
    }
    private IEnumerator _showCompleteEffect_Cook(int _numberCount, float _delay)
    {
        yield return new WaitForSeconds(_delay);

        // _numberCount must be 0–4 to fit the five-entry array.
        if (_CompleteBuildObject_Campfire[_numberCount] != null)
        {
            _CompleteBuildObject_Campfire[_numberCount].g_CompleteEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the effect in the same 7001 array entry after the delay.
    /// </summary>
    public void HideCompleteEffect_Cook(int _numberCount, float _delay)
    {
        StartCoroutine(_hideCompleteEffect_Cook(_numberCount, _delay));
    }
    private IEnumerator _hideCompleteEffect_Cook(int _numberCount, float _delay)
    {
        yield return new WaitForSeconds(_delay);

        if (_CompleteBuildObject_Campfire[_numberCount] != null)
        {
            _CompleteBuildObject_Campfire[_numberCount].g_CompleteEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Starts placing a building or boat. It refuses if a building's cap is reached; otherwise it
    /// hides the UI, spawns a preview and closes the craft UI.
    /// </summary>
    public void SetMakeBuild(int _buildIndex, bool _reBuild)
    {
        m_bRebuild = _reBuild;

        // 건설 불가
        if (m_bBuildObject(_buildIndex) && m_icurrentBuildMakeCount[_buildIndex - 7000] >= UICraft.m_iBuildMakeMaxCount[_buildIndex - 7000] && _reBuild == false)
        {
            SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.CRAFT_BUILDMAKE_FULL, "[FF6B6BFF]해당 건물을 더 이상 건설할 수 없습니다\n기존 건물을 파괴하고 새로 건설하시겠습니까?", 0);

            return;
        }

        BuildInfo _buildInfo = null;

        // These UI calls run for any index that passes the cap check, even one without a case
        // below.
        UIHideManager.HIDEMNG.UIActive();
        UIManager._uiManager.EnableBuildMakeBTN(_buildIndex);

        // Each case sets the craft flag, instantiates the prefab under t_BuildParent, moves it to
        // BuildStartPosition and stores its BuildInfo in _currentBuildInfo. An index with no case
        // creates nothing, yet still sets the joystick flag and closes the craft UI.
        switch (_buildIndex)
        {
            // 캠프파이어 건설 시작
            case 7001:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                // Setting the parent before localPosition makes the start offset relative to
                // t_BuildParent.
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 조리대 건설 시작
            case 7003:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                // Index 7003 starts with RedBuild, while every other case starts with GreenBuild.
                _buildInfo.RedBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 작업대1 건설 시작
            case 7006:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 작업대2 건설 시작
            case 7007:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 재단대 건설 시작
            case 7009:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 항아리 건설 시작
            case 7021:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 제재소 건설 시작
            case 7023:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 화덕 건설 시작
            case 7027:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(g_Build[_buildIndex - 7000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 항해 보트1 건설 시작
            case 8001:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(Obj_Ship[_buildIndex - 8000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                // Boat previews also reset their local rotation to zero; building previews keep
                // the rotation they get from instantiation and parenting.
                g_TempBuild.transform.localEulerAngles = Vector3.zero;
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 항해 보트2 건설 시작
            case 8003:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(Obj_Ship[_buildIndex - 8000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                g_TempBuild.transform.localEulerAngles = Vector3.zero;
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 동력 보트1 건설 시작
            case 8006:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(Obj_Ship[_buildIndex - 8000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                g_TempBuild.transform.localEulerAngles = Vector3.zero;
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;

            // 동력 보트2 건설 시작
            case 8008:
                m_bBuildCraftFlag = true;

                g_TempBuild = Instantiate(Obj_Ship[_buildIndex - 8000]) as GameObject;
                g_TempBuild.transform.parent = t_BuildParent;
                g_TempBuild.transform.localPosition = BuildStartPosition(_buildIndex);
                g_TempBuild.transform.localEulerAngles = Vector3.zero;
                _buildInfo = g_TempBuild.GetComponent<BuildInfo>();

                _buildInfo.GreenBuild();

                _currentBuildInfo = _buildInfo;
                break;
        }

        // Runs after the switch for every index that passed the cap check.
        GameManager.m_bJoystickState = true;
        UIManager._uiManager.CloseCraftUI();
    }

    // 건설 가능 건물 체크
    public static bool m_bBuildObject(int _ItemIndex)
    {
        // True only for the eight building indices that SetMakeBuild can preview; SetMakeBuild
        // uses this to decide whether the count cap applies.
        if(_ItemIndex == 7001 ||    // 캠프파이어
            _ItemIndex == 7003 ||   // 조리대
            _ItemIndex == 7006 ||   // 작업대1
            _ItemIndex == 7007 ||   // 작업대2
            _ItemIndex == 7009 ||   // 재단대
            _ItemIndex == 7021 ||   // 항아리
            _ItemIndex == 7023 ||   // 제재소
            _ItemIndex == 7027)     // 화덕
        {
            return true;
        }

        return false;
    }

    // 배 건설 가능 건물 체크
    public static bool m_bShipObject(int _ItemIndex)
    {
        // True for the four boat indices SetMakeBuild handles, plus 8011, which has no case in the
        // spawn, save or load switches.
        if(_ItemIndex == 8001 || // 항해 보트1
            _ItemIndex == 8003 || // 항해 보트2
            _ItemIndex == 8006 || // 동력 보트1
            _ItemIndex == 8008 || // 동력 보트2
            _ItemIndex == 8011)   // 연습 배
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Turns g_TempBuild about its local Y axis at 108 degrees per second. Scaling by
    /// Time.deltaTime keeps the speed independent of frame rate when called each frame; at 60 fps
    /// each call adds 1.8 degrees. Does nothing when g_TempBuild is null.
    /// </summary>
    public void SetBuildRotate()
    {
        if (g_TempBuild != null)
        {
            Vector3 rot = g_TempBuild.transform.localEulerAngles;
            g_TempBuild.transform.localEulerAngles = rot + (new Vector3(0, 108) * Time.deltaTime);
        }
    }

    /// <summary>
    /// Maps a build index to its 1-based recipe row in ItemTable's _02 tables, in the same order as
    /// SetMakeBuild's cases: 7001→1 through 7027→8, then 8001→9 through 8008→12. Any other index
    /// returns 0.
    /// </summary>
    int GetBuildCraftFlowIndex(int _index)
    {
        int i_Index = 0;

        if (_index == 7001) // 캠프파이어
        {
            i_Index = 1;
        }
        else if (_index == 7003)    // 조리대
        {
            i_Index = 2;
        }
        else if (_index == 7006)    // 작업대1
        {
            i_Index = 3;
        }
        else if (_index == 7007)    // 작업대2
        {
            i_Index = 4;
        }
        else if (_index == 7009)    // 재단대
        {
            i_Index = 5;
        }
        else if (_index == 7021)    // 항아리
        {
            i_Index = 6;
        }
        else if (_index == 7023)    // 제재소
        {
            i_Index = 7;
        }
        else if (_index == 7027)    // 화덕
        {
            i_Index = 8;
        }
        else if (_index == 8001)    // 항해 보트1
        {
            i_Index = 9;
        }
        else if (_index == 8003)    // 항해 보트2
        {
            i_Index = 10;
        }
        else if (_index == 8006)    // 동력 보트1
        {
            i_Index = 11;
        }
        else if (_index == 8008)    // 동력 보트2
        {
            i_Index = 12;
        }

        return i_Index;
    }

    // 제작시 아이템 차감
    public void SetDeclineMaterial(int _index)
    {
        // The index must be one of the twelve mapped ones, because 0 would make the row Index−1
        // equal −1. Example: 7003 gives Index 2, so row 1 of the recipe tables is used.
        int Index = GetBuildCraftFlowIndex(_index);

        // Iterates over the recipe's material kinds; a kind count above four would run past
        // matHaveAmount.
        for (int i = 0; i < ItemTable.m_iCraftMatKindCount_02[Index - 1]; i++)
        {
            // Reads how much of material i of this recipe is currently held.
            matHaveAmount[i] = ItemData.GetItemIndex(ItemTable.m_iCraftMatIndex_02[(GetBuildCraftFlowIndex(_index) - 1), i]);		// 재료(보유개수)
            // The new item count is the held amount minus the amount this row needs.
            ItemData.SetItemIndex(ItemTable.m_iCraftMatIndex_02[Index - 1, i], matHaveAmount[i] - ItemTable.m_iCraftMatNeed_02[Index - 1, i]);                     // 개수 처리(갱신)

            // Besides the item count, the inventory is reduced by the same needed amount.
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iCraftMatIndex_02[Index - 1, i], ItemTable.m_iCraftMatNeed_02[Index - 1, i]);
        }

        // Quick slots are rebuilt only after every material is removed, so they show the final
        // amounts.
        UIManager._uiManager._QuickSlotManager.InitQuickSlot();

        // Floating removal texts, one per material, staggered by 0.2 seconds. The amounts in the
        // strings are fixed literals, not read from ItemTable, so a recipe change needs the
        // matching text edited here too.
        switch (_index)
        {
            case 7001:  // 캠프파이어
                ItemManager._itemManager.ItemDeleteText("통나무 -5", 6001);
                ItemManager._itemManager.ItemDeleteText("돌 -3", 6011, 0.2f);
                break;

            case 7003:  // 조리대
                ItemManager._itemManager.ItemDeleteText("나무막대 -3", 6008);
                ItemManager._itemManager.ItemDeleteText("가죽끈 -1", 6044, 0.2f);
                ItemManager._itemManager.ItemDeleteText("철괴 -2", 6021, 0.4f);
                break;

            case 7006:  // 작업대1
                ItemManager._itemManager.ItemDeleteText("통나무 -8", 6001);
                ItemManager._itemManager.ItemDeleteText("돌 -5", 6011, 0.2f);
                break;

            case 7007:  // 작업대2
                ItemManager._itemManager.ItemDeleteText("천 -4", 6066);
                ItemManager._itemManager.ItemDeleteText("나무막대 -5", 6008, 0.2f);
                ItemManager._itemManager.ItemDeleteText("돌 -10", 6011, 0.4f);
                break;

            case 7009:  // 재단대
                ItemManager._itemManager.ItemDeleteText("가죽 -8", 6041);
                ItemManager._itemManager.ItemDeleteText("천 -5", 6066, 0.2f);
                ItemManager._itemManager.ItemDeleteText("나무막대 -4", 6008, 0.4f);
                break;

            case 7021:  // 항아리
                ItemManager._itemManager.ItemDeleteText("통나무 -5", 6001);
                ItemManager._itemManager.ItemDeleteText("나뭇가지 -5", 6002, 0.2f);
                break;

            case 7023:  // 제재소
                ItemManager._itemManager.ItemDeleteText("다듬은 나무 -3", 6006);
                ItemManager._itemManager.ItemDeleteText("나무막대 -3", 6008, 0.2f);
                ItemManager._itemManager.ItemDeleteText("목화 -4", 6061, 0.4f);
                break;

            case 7027:  // 화덕
                ItemManager._itemManager.ItemDeleteText("돌 -15", 6011);
                ItemManager._itemManager.ItemDeleteText("석탄 -10", 6012, 0.2f);
                ItemManager._itemManager.ItemDeleteText("통나무 -12", 6001, 0.4f);
                break;

            case 8001:  // 항해 보트1
                ItemManager._itemManager.ItemDeleteText("노(나무) -2", 6101);
                ItemManager._itemManager.ItemDeleteText("통나무 -12", 6001, 0.2f);
                ItemManager._itemManager.ItemDeleteText("풀 -6", 6062, 0.4f);
                break;

            case 8003:  // 항해 보트2
                ItemManager._itemManager.ItemDeleteText("노(나무) -2", 6101);
                ItemManager._itemManager.ItemDeleteText("천 -4", 6066, 0.2f);
                ItemManager._itemManager.ItemDeleteText("통나무 -12", 6001, 0.4f);
                ItemManager._itemManager.ItemDeleteText("가죽끈 -3", 6044, 0.6f);
                break;

            case 8006:  // 동력 보트1
                ItemManager._itemManager.ItemDeleteText("노(철) -2", 6103);
                ItemManager._itemManager.ItemDeleteText("고무 -12", 6096, 0.2f);
                ItemManager._itemManager.ItemDeleteText("가죽끈 -4", 6044, 0.4f);
                break;

            case 8008:  // 동력 보트2
                ItemManager._itemManager.ItemDeleteText("은괴 -5", 6022);
                ItemManager._itemManager.ItemDeleteText("고무 -10", 6096, 0.2f);
                ItemManager._itemManager.ItemDeleteText("모터 -1", 6093, 0.4f);
                ItemManager._itemManager.ItemDeleteText("프로펠라 -1", 6091, 0.6f);
                break;
        }
    }

    #region # BUILD_TRANSFORM 체크 #

    /// <summary>
    /// Each property in this region reads or writes an EncryptedPlayerPrefs entry whose key equals
    /// its own name. BUILD_INFO_7001_01–05 hold the cook-station info of the five 7001 slots;
    /// SaveBuildInfo_CAMPFIRE writes them and GetBuildInfo_CAMPFIRE reads them.
    /// </summary>
    public static string BUILD_INFO_7001_01
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_INFO_7001_01"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_INFO_7001_01", value); }
    }

    public static string BUILD_INFO_7001_02
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_INFO_7001_02"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_INFO_7001_02", value); }
    }

    public static string BUILD_INFO_7001_03
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_INFO_7001_03"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_INFO_7001_03", value); }
    }

    public static string BUILD_INFO_7001_04
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_INFO_7001_04"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_INFO_7001_04", value); }
    }

    public static string BUILD_INFO_7001_05
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_INFO_7001_05"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_INFO_7001_05", value); }
    }

    /// <summary>
    /// Transform strings of the five 7001 slots, each "x,y,z,rx,ry,rz"; an empty value marks a free
    /// slot.
    /// </summary>
    public static string BUILD_TRANSFORM_7001_01
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7001_01"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7001_01", value); }
    }

    public static string BUILD_TRANSFORM_7001_02
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7001_02"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7001_02", value); }
    }

    public static string BUILD_TRANSFORM_7001_03
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7001_03"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7001_03", value); }
    }

    public static string BUILD_TRANSFORM_7001_04
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7001_04"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7001_04", value); }
    }

    public static string BUILD_TRANSFORM_7001_05
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7001_05"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7001_05", value); }
    }

    /// <summary>
    /// Single-slot transform strings for the other buildings; a new save overwrites the previous
    /// value.
    /// </summary>
    public static string BUILD_TRANSFORM_7006
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7006"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7006", value); }
    }

    public static string BUILD_TRANSFORM_7007
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7007"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7007", value); }
    }

    public static string BUILD_TRANSFORM_7009
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7009"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7009", value); }
    }

    public static string BUILD_TRANSFORM_7021
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7021"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7021", value); }
    }

    public static string BUILD_TRANSFORM_7023
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7023"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7023", value); }
    }

    public static string BUILD_TRANSFORM_7027
    {
        get { return EncryptedPlayerPrefs.GetString("BUILD_TRANSFORM_7027"); }
        set { EncryptedPlayerPrefs.SetString("BUILD_TRANSFORM_7027", value); }
    }

    /// <summary>
    /// Boat transform strings in the same six-value format.
    /// </summary>
    public static string BOAT_TRANSFORM_8001
    {
        get { return EncryptedPlayerPrefs.GetString("BOAT_TRANSFORM_8001"); }
        set { EncryptedPlayerPrefs.SetString("BOAT_TRANSFORM_8001", value); }
    }

    public static string BOAT_TRANSFORM_8003
    {
        get { return EncryptedPlayerPrefs.GetString("BOAT_TRANSFORM_8003"); }
        set { EncryptedPlayerPrefs.SetString("BOAT_TRANSFORM_8003", value); }
    }

    public static string BOAT_TRANSFORM_8006
    {
        get { return EncryptedPlayerPrefs.GetString("BOAT_TRANSFORM_8006"); }
        set { EncryptedPlayerPrefs.SetString("BOAT_TRANSFORM_8006", value); }
    }

    public static string BOAT_TRANSFORM_8008
    {
        get { return EncryptedPlayerPrefs.GetString("BOAT_TRANSFORM_8008"); }
        set { EncryptedPlayerPrefs.SetString("BOAT_TRANSFORM_8008", value); }
    }

    /// <summary>
    /// Stored as an integer under its own key.
    /// </summary>
    public static int BUILD_LOOPCNT_7001
    {
        get { return EncryptedPlayerPrefs.GetInt("BUILD_LOOPCNT_7001"); }
        set { EncryptedPlayerPrefs.SetInt("BUILD_LOOPCNT_7001", value); }
    }

    // BUILD_TRANSFORM 정보 저장
    public static void SaveBuildTransform(int _buildIndex, Vector3 _pos, Vector3 _rot)
    {
        // InvariantCulture keeps '.' as the decimal mark, so the comma separator stays unambiguous
        // and the loaders' float.Parse reads the values back on any locale. Example: position
        // (1.5, 0, -2) with rotation (0, 90, 0) becomes "1.5,0,-2,0,90,0".
        string transformInfo = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", _pos.x, _pos.y, _pos.z, _rot.x, _rot.y, _rot.z);

        // 7001 takes the first empty one of its five slots; when all five are filled, the
        // transform is not saved.
        if(_buildIndex == 7001)
        {
            if (string.IsNullOrEmpty(BUILD_TRANSFORM_7001_01))
            {
                BUILD_TRANSFORM_7001_01 = transformInfo;
            }
            else if (string.IsNullOrEmpty(BUILD_TRANSFORM_7001_02))
            {
                BUILD_TRANSFORM_7001_02 = transformInfo;
            }
            else if (string.IsNullOrEmpty(BUILD_TRANSFORM_7001_03))
            {
                BUILD_TRANSFORM_7001_03 = transformInfo;
            }
            else if (string.IsNullOrEmpty(BUILD_TRANSFORM_7001_04))
            {
                BUILD_TRANSFORM_7001_04 = transformInfo;
            }
            else if (string.IsNullOrEmpty(BUILD_TRANSFORM_7001_05))
            {
                BUILD_TRANSFORM_7001_05 = transformInfo;
            }
        }
        else
        {
            // Other indices overwrite their single key; indices without a case, including 7003,
            // are not saved.
            switch (_buildIndex)
            {
                case 7006:
                    BUILD_TRANSFORM_7006 = transformInfo;
                    break;

                case 7007:
                    BUILD_TRANSFORM_7007 = transformInfo;
                    break;

                case 7009:
                    BUILD_TRANSFORM_7009 = transformInfo;
                    break;

                case 7021:
                    BUILD_TRANSFORM_7021 = transformInfo;
                    break;

                case 7023:
                    BUILD_TRANSFORM_7023 = transformInfo;
                    break;

                case 7027:
                    BUILD_TRANSFORM_7027 = transformInfo;
                    break;

                case 8001:
                    BOAT_TRANSFORM_8001 = transformInfo;
                    break;

                case 8003:
                    BOAT_TRANSFORM_8003 = transformInfo;
                    break;

                case 8006:
                    BOAT_TRANSFORM_8006 = transformInfo;
                    break;

                case 8008:
                    BOAT_TRANSFORM_8008 = transformInfo;
                    break;
            }
        }
    }

    // BUILD_INFO 정보 저장 : 캠프파이어 전용
    public static void SaveBuildInfo_CAMPFIRE(int _num)
    {
        // Writes "7003," into slot _num (1–5), marking a cook station on that 7001 slot; any other
        // value writes nothing. GetBuildInfo_CAMPFIRE splits on ',' and parses the first field
        // back to 7003.
        if(_num == 1)
        {
            BUILD_INFO_7001_01 = "7003" + ",";
        }
        else if(_num == 2)
        {
            BUILD_INFO_7001_02 = "7003" + ",";
        }
        else if (_num == 3)
        {
            BUILD_INFO_7001_03 = "7003" + ",";
        }
        else if (_num == 4)
        {
            BUILD_INFO_7001_04 = "7003" + ",";
        }
        else if (_num == 5)
        {
            BUILD_INFO_7001_05 = "7003" + ",";
        }
    }

    // BUILD_TRANSFORM 위치 정보 로드
    public static Vector3 GetBuildPosition(int _buildIndex)
    {
        string buildInfo = string.Empty;
        Vector3 pos = Vector3.zero;

        // 7001 and 7003 have no case here, so both return Vector3.zero; 7001 positions are read
        // through GetBuildPosition_CAMPFIRE.
        switch (_buildIndex)
        {
            case 7006:
                buildInfo = BUILD_TRANSFORM_7006;
                break;

            case 7007:
                buildInfo = BUILD_TRANSFORM_7007;
                break;

            case 7009:
                buildInfo = BUILD_TRANSFORM_7009;
                break;

            case 7021:
                buildInfo = BUILD_TRANSFORM_7021;
                break;

            case 7023:
                buildInfo = BUILD_TRANSFORM_7023;
                break;

            case 7027:
                buildInfo = BUILD_TRANSFORM_7027;
                break;

            case 8001:
                buildInfo = BOAT_TRANSFORM_8001;
                break;

            case 8003:
                buildInfo = BOAT_TRANSFORM_8003;
                break;

            case 8006:
                buildInfo = BOAT_TRANSFORM_8006;
                break;

            case 8008:
                buildInfo = BOAT_TRANSFORM_8008;
                break;
        }

        // An empty or unset key returns Vector3.zero, which InitBuild treats as not built.
        if(string.IsNullOrEmpty(buildInfo))
        {
            return Vector3.zero;
        }

        // ","[0] is the char ','; fields 0–2 are the position. A string with fewer than three
        // fields throws IndexOutOfRangeException, and a field that is not a number throws
        // FormatException.
        string[] result = buildInfo.Split(","[0]);
        pos = new Vector3(float.Parse(result[0], CultureInfo.InvariantCulture), float.Parse(result[1], CultureInfo.InvariantCulture), float.Parse(result[2], CultureInfo.InvariantCulture));

        return pos;
    }

    // BUILD_TRANSFORM 회전률 로드
    public static Vector3 GetBuildRotation(int _buildIndex)
    {
        string buildInfo = string.Empty;
        Vector3 rot = Vector3.zero;

        // Uses the same key table as GetBuildPosition, so the two must change together.
        switch (_buildIndex)
        {
            case 7006:
                buildInfo = BUILD_TRANSFORM_7006;
                break;

            case 7007:
                buildInfo = BUILD_TRANSFORM_7007;
                break;

            case 7009:
                buildInfo = BUILD_TRANSFORM_7009;
                break;

            case 7021:
                buildInfo = BUILD_TRANSFORM_7021;
                break;

            case 7023:
                buildInfo = BUILD_TRANSFORM_7023;
                break;

            case 7027:
                buildInfo = BUILD_TRANSFORM_7027;
                break;

            case 8001:
                buildInfo = BOAT_TRANSFORM_8001;
                break;

            case 8003:
                buildInfo = BOAT_TRANSFORM_8003;
                break;

            case 8006:
                buildInfo = BOAT_TRANSFORM_8006;
                break;

            case 8008:
                buildInfo = BOAT_TRANSFORM_8008;
                break;
        }

        if (string.IsNullOrEmpty(buildInfo))
        {
            return Vector3.zero;
        }

        // Fields 3–5 are the rotation, so the string must carry all six values.
        string[] result = buildInfo.Split(","[0]);
        rot = new Vector3(float.Parse(result[3], CultureInfo.InvariantCulture), float.Parse(result[4], CultureInfo.InvariantCulture), float.Parse(result[5], CultureInfo.InvariantCulture));

        return rot;
    }

    // 캠프파이어 전용 위치 정보 로드
    public static Vector3 GetBuildPosition_CAMPFIRE(int _num)
    {
        string buildInfo = string.Empty;
        Vector3 pos = Vector3.zero;

        // _num selects slot 1–5. An empty slot returns Vector3.zero at once, and any other _num
        // leaves buildInfo empty, which also returns zero.
        if (_num == 1)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_01))
            {
                buildInfo = BUILD_TRANSFORM_7001_01;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 2)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_02))
            {
                buildInfo = BUILD_TRANSFORM_7001_02;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 3)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_03))
            {
                buildInfo = BUILD_TRANSFORM_7001_03;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 4)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_04))
            {
                buildInfo = BUILD_TRANSFORM_7001_04;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 5)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_05))
            {
                buildInfo = BUILD_TRANSFORM_7001_05;
            }
            else
            {
                return Vector3.zero;
            }
        }

        if (string.IsNullOrEmpty(buildInfo))
        {
            return Vector3.zero;
        }

        // Parsed the same way as in GetBuildPosition: fields 0–2 of the slot string.
        string[] result = buildInfo.Split(","[0]);
        pos = new Vector3(float.Parse(result[0], CultureInfo.InvariantCulture), float.Parse(result[1], CultureInfo.InvariantCulture), float.Parse(result[2], CultureInfo.InvariantCulture));

        return pos;
    }

    // 캠프파이어 전용 회전률 로드
    public static Vector3 GetBuildRotation_CAMPFIRE(int _num)
    {
        string buildInfo = string.Empty;
        Vector3 rot = Vector3.zero;

        // Uses the same slot selection as GetBuildPosition_CAMPFIRE; InitBuild calls this only
        // after the position was non-zero.
        if (_num == 1)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_01))
            {
                buildInfo = BUILD_TRANSFORM_7001_01;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 2)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_02))
            {
                buildInfo = BUILD_TRANSFORM_7001_02;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 3)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_03))
            {
                buildInfo = BUILD_TRANSFORM_7001_03;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 4)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_04))
            {
                buildInfo = BUILD_TRANSFORM_7001_04;
            }
            else
            {
                return Vector3.zero;
            }
        }
        else if (_num == 5)
        {
            if (!string.IsNullOrEmpty(BUILD_TRANSFORM_7001_05))
            {
                buildInfo = BUILD_TRANSFORM_7001_05;
            }
            else
            {
                return Vector3.zero;
            }
        }

        if (string.IsNullOrEmpty(buildInfo))
        {
            return Vector3.zero;
        }

        // Reads fields 3–5 of the slot string.
        string[] result = buildInfo.Split(","[0]);
        rot = new Vector3(float.Parse(result[3], CultureInfo.InvariantCulture), float.Parse(result[4], CultureInfo.InvariantCulture), float.Parse(result[5], CultureInfo.InvariantCulture));

        return rot;
    }

    // 캠프파이어 전용 정보 로드
    public static int GetBuildInfo_CAMPFIRE(int _num)
    {
        string buildInfo = string.Empty;
        int buildNumber = 0;

        // Slot 1–5 selects a BUILD_INFO_7001 key; empty slots and other _num values return 0,
        // meaning no cook station.
        if (_num == 1)
        {
            if (!string.IsNullOrEmpty(BUILD_INFO_7001_01))
            {
                buildInfo = BUILD_INFO_7001_01;
            }
            else
            {
                return 0;
            }
        }
        else if (_num == 2)
        {
            if (!string.IsNullOrEmpty(BUILD_INFO_7001_02))
            {
                buildInfo = BUILD_INFO_7001_02;
            }
            else
            {
                return 0;
            }
        }
        else if (_num == 3)
        {
            if (!string.IsNullOrEmpty(BUILD_INFO_7001_03))
            {
                buildInfo = BUILD_INFO_7001_03;
            }
            else
            {
                return 0;
            }
        }
        else if (_num == 4)
        {
            if (!string.IsNullOrEmpty(BUILD_INFO_7001_04))
            {
                buildInfo = BUILD_INFO_7001_04;
            }
            else
            {
                return 0;
            }
        }
        else if (_num == 5)
        {
            if (!string.IsNullOrEmpty(BUILD_INFO_7001_05))
            {
                buildInfo = BUILD_INFO_7001_05;
            }
            else
            {
                return 0;
            }
        }

        if (string.IsNullOrEmpty(buildInfo))
        {
            return 0;
        }

        // Only the first comma-separated field is read: "7003," splits into "7003" and "" and
        // yields 7003. int.Parse throws on a field that is not a number.
        string[] result = buildInfo.Split(","[0]);
        buildNumber = int.Parse(result[0]);

        return buildNumber;
    }

    #endregion
}
