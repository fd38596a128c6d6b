/*
 * Drives one placeable build object from its placement preview to its finished, registered state.
 * While unbuilt, the object is moved to BuildManager.BuildStartPosition every frame and shown
 * green or red (mesh tint plus outline) from a downward raycast and from trigger contacts;
 * bBuildPossibleState holds the latest verdict. CompleteBuild checks that verdict and calls
 * MakeBuild, which records the object in BuildManager's static counters and slot arrays, runs
 * per-item setup such as mounting item 7003 onto the campfire it touched, and turns gravity on.
 * Finished build objects are frozen once they nearly stop, and collision and trigger callbacks
 * track island docking and player proximity for ship items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildInfo : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance: it is set when the player enters a ship item's trigger,
    /// so the most recent ship touched wins.
    /// </summary>
    public static BuildInfo Current_BuildInfo;                  //현재 BuildInfo
    /// <summary>
    /// For item 7003, the campfire BuildInfo found in OnTriggerEnter, or the one taken from
    /// BuildManager._saveCurrentBuildInfo when loading; MakeBuild reads its number, collider,
    /// outline, effect and gauge.
    /// </summary>
    public BuildInfo _BuildInfoBonfire;                         //모닥불을 위해 건설전BuildInfo를 담아줄 변수
    public CampFireGauge _campFireGauge;                        //Campfire Gauge
    public Outline _outLine;                                    //outline 변수

    public GameObject Obj_KilnProccesingFire;
    public GameObject g_CompleteEffect;

    public MeshRenderer[] _meshRenderer;                        //BuildObject 의 MeshRenderer 컴포넌트
    public Collider[] _collider;                                //Collider 변수
    /// <summary>
    /// Turned off on the campfire once an item 7003 has been mounted on it.
    /// </summary>
    public Collider _CheckCollider;                             //조합할 오브젝트가 무엇인지 체크하는 Collider.. 모닥불이 생기는 위치..

    public Rigidbody _rigidBody;                               //BuildObject 가 물리적인 힘을 받기위한 Rigidbody
    public Transform _transform;                               //BuildObject 의 Transform
    /// <summary>
    /// Origin of the 500-unit downward ray in Cou_Update; ship items must have it set, while for
    /// other items a null value just skips the ray check.
    /// </summary>
    public Transform Trs_Ray;                                 //IsLand 체크 Ray 시작 위치
    public Transform Trs_BoardPos;
    public Transform t_Motor;

    /// <summary>
    /// Written only by GreenBuild and RedBuild; CompleteBuild builds only while it is true.
    /// </summary>
    public bool bBuildPossibleState;                                //건설가능한지 체크할 bool 값
    /// <summary>
    /// Set by MakeBuild and not cleared in this class; once true, positioning, ray checks and
    /// trigger flag updates stop.
    /// </summary>
    bool bBuildSuccess;                                             //건설이 완료되었는지 체크할 bool 값
    /// <summary>
    /// Makes the freeze-and-save step in Cou_Update run at most once.
    /// </summary>
    bool bBuildFixFlag;                                             //건설이 안정화 되었는지 체크할 bool 값

    /// <summary>
    /// Item id; ids from 7000 up index BuildManager arrays as Itemindex - 7000, e.g. 7027 uses slot
    /// 27.
    /// </summary>
    public int Itemindex;             //현재 건설하려는 아이템이 몇번째인지 저장해줄 변수

    /// <summary>
    /// For a campfire, its 1-based slot in _CompleteBuildObject_Campfire; item 7003 copies its
    /// campfire's value and stays 0 until mounted, which the trigger checks rely on.
    /// </summary>
    public int buildNumberCount;

    public ParticleSystem _ShipEffect_IdleWave;
    public ParticleSystem _ShipEffect_MoveWave;

    public TweenPosition _tweenPosition_ShipWave;
    public TweenPosition _tweenPosition_StartPosition;
    public GameObject g_ShipEffect_Make;

    public AudioSource _audioSound;

    private RaycastHit _Hit;

    /// <summary>
    /// Set by MakeBuild and used once when the object settles, to save its resting transform.
    /// </summary>
    private bool bNewBuild = false;

    // 그릴 IsLand 체크
    public static bool m_bGrillBuildFlag;

    //outline Color
    Color OutLine_Yellow = new Color(0.9764706f, 1f, 0.56078434f);
    Color OutLine_Red = new Color(1f, 0f, 0f);
    Color OutLine_Green = new Color(0.11764706f, 1f, 0f);

    //건설가능한지와 관련해서 충돌체크해줄 bool 값들을 담아놓을곳
    bool[] bBuildImpossibleCheck = new bool[10];

    /// <summary>
    /// Each frame starts a new Cou_Update; its body runs up to the yield inside StartCoroutine, so
    /// the effect is one pass per frame.
    /// </summary>
    void Update()
    {
        StartCoroutine(Cou_Update());
    }

    /// <summary>
    /// For ship items still being placed, a ray hit tagged SeaWater turns the preview green and one
    /// tagged ISLAND turns it red; the bBuildPossibleState checks make each switch fire only on a
    /// change, so materials are not recoloured every frame. Until built, the object is snapped to
    /// BuildManager.BuildStartPosition every frame, and after building, a build object is frozen
    /// once its speed falls below 0.07.
    /// </summary>
    IEnumerator Cou_Update()
    {
        //오브젝트가 배라면
        if (BuildManager.m_bShipObject(Itemindex) && !bBuildSuccess)
        {
            //현재위치에서 아래로 Ray를 쏴준다
            if (Physics.Raycast(Trs_Ray.position, -Trs_Ray.up, out _Hit, 500f))
            {
                //바다 위에 있으면
                if (_Hit.collider.CompareTag("SeaWater") && !bBuildPossibleState)
                {
                    //초록색으로 변경
                    GreenBuild();
                }
                //섬 위에 있으면
                if (_Hit.collider.CompareTag("ISLAND") && bBuildPossibleState)
                {
                    //빨간색으로 변경
                    RedBuild();
                }
            }
        }
        else if (!bBuildSuccess && Trs_Ray != null)
        {
            // For non-ship items the ray can only turn the preview red, when it hits SeaWater;
            // turning green again is left to OnTriggerExit.
            Debug.DrawRay(Trs_Ray.position, -Trs_Ray.up, Color.blue);
            //Ray를 쏘아 SeaWater에 나온다면
            if (Physics.Raycast(Trs_Ray.position, -Trs_Ray.up, out _Hit, 500f))
            {
                if (_Hit.collider.CompareTag("SeaWater"))
                {
                    if (bBuildPossibleState)
                    {
                        RedBuild();
                    }
                }
            }
        }

        //아직 건설의 단계라면
        if (!bBuildSuccess)
        {
            //건설하는 위치를 계속지정해 준다
            _transform.localPosition = BuildManager.BuildStartPosition(Itemindex);
        }

        //건설완료한물체가 건설물이라면
        if (bBuildSuccess && BuildManager.m_bBuildObject(Itemindex))
        {
            // 움직이고 있다면 체크
            if (_rigidBody.velocity.magnitude > 0)
            {
                // 거의 중지상태면 움직이지 않도록 고정
                if (_rigidBody.velocity.magnitude < 0.07f && !bBuildFixFlag)
                {
                    // Set before freezing so this block runs once. An object whose speed is
                    // exactly 0 does not pass the outer check, so this block does not freeze it.
                    bBuildFixFlag = true;
                    // Locks position and rotation so the settled object stays where the save below
                    // records it.
                    _rigidBody.constraints = RigidbodyConstraints.FreezeAll;

                    if (bNewBuild)
                    {
                        // Cleared so the transform is saved only once; loaded builds arrive with
                        // it false and keep their stored transform.
                        bNewBuild = false;

                        // 건설물 위치정보 다시 저장
                        BuildManager.SaveBuildTransform(Itemindex, _transform.localPosition, _transform.localEulerAngles);
                    }
                }
            }
        }

        // Yields once and ends; the next frame's Update starts a fresh pass.
        yield return null;
    }


    /// <summary>
    /// Marks placement as allowed and tints each mesh renderer's material green with a green
    /// outline; RedBuild is the same with red.
    /// </summary>
    public void GreenBuild()                                     //초록색 건설모드 함수
    {
        bBuildPossibleState = true;
        for (int i = 0; i < _meshRenderer.Length; i++)
        {
            _meshRenderer[i].material.color = Color.green;
        }
        _outLine.enabled = true;
        _outLine.OutlineColor = OutLine_Green;
    }
    public void RedBuild()                                       //빨간색 건설모드 함수
    {
        bBuildPossibleState = false;
        for (int i = 0; i < _meshRenderer.Length; i++)
        {
            _meshRenderer[i].material.color = Color.red;
        }
        _outLine.enabled = true;
        _outLine.OutlineColor = OutLine_Red;
    }
    /// <summary>
    /// Order matters: flags and white material first, then colliders on, then removal of the object
    /// being replaced on a rebuild, then per-item registration, then gravity, parenting under
    /// BuildManager and, for loaded builds, the stored transform, and finally ship effects.
    /// </summary>
    public void MakeBuild(bool _newBuild)                        //실제로 새로운 건설을 해주는 함수
    {
        // Item 7003 never gets the deferred save, because its position comes from the campfire it
        // is mounted on.
        if (Itemindex != 7003)
        {
            bNewBuild = _newBuild;
        }
        else
        {
            bNewBuild = false;
        }


        // Set first so Cou_Update and the trigger callbacks stop treating the object as a preview.
        bBuildSuccess = true;
        for (int i = 0; i < _meshRenderer.Length; i++)
        {
            _meshRenderer[i].material.color = Color.white;
        }
        _outLine.enabled = false;
        _outLine.OutlineColor = OutLine_Yellow;
        // Every collider in _collider is enabled once the object is built.
        for (int i = 0; i < _collider.Length; i++)
        {
            _collider[i].enabled = true;
        }

        //리빌드 해야하는 요소라면 이전의 오브젝트들을 다 없애준다
        if (BuildManager.m_bRebuild && BuildManager.m_bBuildObject(Itemindex))
        {
            //모닥불 건설 리빌드 이라면 배열구조에 따라 진행
            if (Itemindex == 7001 || Itemindex == 7003)
            {
                // Campfire slots are reused in a ring: BUILD_LOOPCNT_7001 points at the slot to
                // replace, whose saved transform and info strings (slots 0 to 4) are cleared; the
                // old object is destroyed and the pointer moves on, wrapping to 0 at the array
                // length. With length 5 and pointer 4, slot 4 is replaced and the pointer becomes
                // 0.
                int i = BuildManager.BUILD_LOOPCNT_7001;
                if (i == 0)
                {
                    BuildManager.BUILD_TRANSFORM_7001_01 = string.Empty;

                    //  앞에서 만들어진 모닥불만큼 갯수를 감소
                    if (!string.IsNullOrEmpty(BuildManager.BUILD_INFO_7001_01))
                    {
                        // Counter 3 is lowered only if the cleared slot had saved info.
                        BuildManager.m_icurrentBuildMakeCount[3] -= 1;
                    }

                    BuildManager.BUILD_INFO_7001_01 = string.Empty;
                }

                else if (i == 1)
                {
                    BuildManager.BUILD_TRANSFORM_7001_02 = string.Empty;

                    //  앞에서 만들어진 모닥불만큼 갯수를 감소
                    if (!string.IsNullOrEmpty(BuildManager.BUILD_INFO_7001_02))
                    {
                        BuildManager.m_icurrentBuildMakeCount[3] -= 1;
                    }

                    BuildManager.BUILD_INFO_7001_02 = string.Empty;
                }

                else if (i == 2)
                {
                    BuildManager.BUILD_TRANSFORM_7001_03 = string.Empty;

                    //  앞에서 만들어진 모닥불만큼 갯수를 감소
                    if (!string.IsNullOrEmpty(BuildManager.BUILD_INFO_7001_03))
                    {
                        BuildManager.m_icurrentBuildMakeCount[3] -= 1;
                    }

                    BuildManager.BUILD_INFO_7001_03 = string.Empty;
                }

                else if (i == 3)
                {
                    BuildManager.BUILD_TRANSFORM_7001_04 = string.Empty;

                    //  앞에서 만들어진 모닥불만큼 갯수를 감소
                    if (!string.IsNullOrEmpty(BuildManager.BUILD_INFO_7001_04))
                    {
                        BuildManager.m_icurrentBuildMakeCount[3] -= 1;
                    }

                    BuildManager.BUILD_INFO_7001_04 = string.Empty;
                }

                else if (i == 4)
                {
                    BuildManager.BUILD_TRANSFORM_7001_05 = string.Empty;

                    //  앞에서 만들어진 모닥불만큼 갯수를 감소
                    if (!string.IsNullOrEmpty(BuildManager.BUILD_INFO_7001_05))
                    {
                        BuildManager.m_icurrentBuildMakeCount[3] -= 1;
                    }

                    BuildManager.BUILD_INFO_7001_05 = string.Empty;
                }

                // The slot is expected to hold an object at this point.
                Destroy(BuildManager._CompleteBuildObject_Campfire[i].gameObject);

                i += 1;

                if (i >= BuildManager._CompleteBuildObject_Campfire.Length)
                {
                    i = 0;
                }

                // This item's counter is lowered here and raised again in the switch below, so a
                // rebuild leaves the total unchanged; for 7003 this is index 3, the same counter
                // adjusted above.
                BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] -= 1;

                BuildManager.BUILD_LOOPCNT_7001 = i;
            }

            else
            {
                // Other rebuildable items have one slot each: the old object is destroyed and its
                // count lowered, to be restored by the switch.
                BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] -= 1;
                Destroy(BuildManager._CompleteBuildObject[Itemindex - 7000].gameObject);
            }
        }


        // Each 7000-range case raises the item's count and stores this object in its slot; the
        // 8000-range cases only start a tween and save, and leave the counters alone.
        switch (Itemindex)
        {
            case 7001:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                    BuildInfo _buildInfobonfire = GetComponent<BuildInfo>();

                    //리빌드라면
                    if (BuildManager.m_bRebuild)
                    {
                        // The pointer has already moved on, so the replaced slot is pointer - 1,
                        // with 0 wrapping to the last slot: a pointer that went from 4 to 0 gives
                        // i = 5, slot 4 and number 5.
                        int i = BuildManager.BUILD_LOOPCNT_7001;
                        if (i == 0)
                        {
                            i = BuildManager._CompleteBuildObject_Campfire.Length;
                        }
                        BuildManager._CompleteBuildObject_Campfire[i - 1] = _buildInfobonfire;
                        buildNumberCount = i;

                        // Resets the cooking UI's saved data for this 1-based campfire number.
                        UIManager._uiManager._uiCookManager.ClearSaveData(buildNumberCount);
                    }

                    //리빌드가 아니라면
                    else
                    {
                        // Without a rebuild, the raised count is the new 1-based number and the
                        // slot is count - 1; the third campfire gets count 3 and slot 2.
                        BuildManager._CompleteBuildObject_Campfire[BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] - 1] = _buildInfobonfire;
                        buildNumberCount = BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000];
                    }

                    // Registers the campfire's audio source in BuildManager's build audio list.
                    BuildManager.lst_AudioBuild.Add(_buildInfobonfire._audioSound);

                    //튜토리얼 라면 다시 넘긴다
                    if (_newBuild && TutorialManager.m_iTutorialIndex == 7)
                    {
                        // Moves the tutorial on only for a new build made while the tutorial index
                        // is 7.
                        GameManager._gameManager._tutorialManager.SetTutorial();
                    }
                    break;
                }

            case 7003:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                    //모닥불을 위해 위치를 저장한다

                    //새로 지었을때는 여기서 바로 저장해주고 그렇지 않을때는 BuildManager의 세이브보관함 가져옴
                    if (_newBuild)
                    {
                        // A new build saves with the number of the campfire found by trigger; a
                        // loaded build takes the campfire from BuildManager._saveCurrentBuildInfo,
                        // so that must be set before MakeBuild(false).
                        BuildManager.SaveBuildInfo_CAMPFIRE(_BuildInfoBonfire.buildNumberCount);
                    }

                    else
                    {
                        _BuildInfoBonfire = BuildManager._saveCurrentBuildInfo;
                    }

                    buildNumberCount = _BuildInfoBonfire.buildNumberCount;
                    // Item 7003 takes over the campfire's number and replaces the campfire in its
                    // slot.
                    BuildManager._CompleteBuildObject_Campfire[_BuildInfoBonfire.buildNumberCount - 1] = this.gameObject.GetComponent<BuildInfo>();

                    //건설이 완료됬기 때문에 모닥불이 생성되는 Checking 콜라이더와 아웃라인을 꺼줌
                    _BuildInfoBonfire._CheckCollider.enabled = false;
                    _BuildInfoBonfire._outLine.enabled = false;

                    //_BuildInfoBonfire g_CompleteEffect 오브젝트를 이펙트 끌때고
                    if (_BuildInfoBonfire.g_CompleteEffect.activeSelf)
                    {
                        // The completion effect moves from the campfire to this object only if the
                        // campfire's effect is showing.
                        _BuildInfoBonfire.g_CompleteEffect.SetActive(false);

                        //새로운 오브젝트 이펙트는 키고
                        g_CompleteEffect.SetActive(true);
                    }

                    //모닥불의 부모를 그릴로 지정해 줌
                    _transform.eulerAngles = _BuildInfoBonfire.transform.eulerAngles;
                    // Rotation is copied first so the 2.5-unit step below goes along the
                    // campfire's forward axis; the campfire is then parented under this object so
                    // the two move together.
                    _transform.position = _BuildInfoBonfire.transform.position;
                    _transform.position += _transform.forward * 2.5f;
                    _BuildInfoBonfire.transform.parent = _transform;

                    //CampFireGauge 를 이제 위쪽으로 올려줘야함
                    _campFireGauge = _BuildInfoBonfire._campFireGauge;
                    UIManager._uiManager.Obj_UICookBtnGroup.SetActive(false);
                    // Lifts the campfire gauge by moving its anchor 2 units along the anchor's own
                    // forward axis.
                    _BuildInfoBonfire._campFireGauge.Trs_GuageAnchor.position += _BuildInfoBonfire._campFireGauge.Trs_GuageAnchor.forward * 2f;

                    MyCharacter._myCharacter._currectTargetBuildInfo = this.gameObject.GetComponent<BuildInfo>();
                    // Clears the flag that OnTriggerEnter raised while this object was over a
                    // campfire.
                    m_bGrillBuildFlag = false;
                }
                break;

            case 7006:
                //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                // Same registration as 7001 without the ring; a new build moves the tutorial on at
                // index 10.
                BuildManager._CompleteBuildObject[Itemindex - 7000] = this.gameObject.GetComponent<BuildInfo>();

                //튜토리얼 라면 다시 넘긴다
                if (_newBuild && TutorialManager.m_iTutorialIndex == 10)
                {
                    GameManager._gameManager._tutorialManager.SetTutorial();
                }
                break;


            case 7007:
                //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                BuildManager._CompleteBuildObject[Itemindex - 7000] = this.gameObject.GetComponent<BuildInfo>();
                break;
            case 7009:
                //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                BuildManager._CompleteBuildObject[Itemindex - 7000] = this.gameObject.GetComponent<BuildInfo>();
                break;

            case 7021:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    if (_newBuild)
                    {
                        // A new build first cancels craft slots 0 to 2 through the craft stand UI.
                        for (int i = 0; i < 3; i++)
                        {
                            UIManager._uiManager._uiCraftStandManager.CraftStandCraftCancel(i);
                        }
                    }
                    BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                    BuildManager._CompleteBuildObject[Itemindex - 7000] = this.gameObject.GetComponent<BuildInfo>();
                }
                break;

            case 7023:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    if (_newBuild)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // A new build first cancels slots 0 to 2 through the loom UI.
                            UIManager._uiManager._uiLoomManager.LoomCraftCancle(i);
                        }
                    }

                    BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                    BuildManager._CompleteBuildObject[Itemindex - 7000] = this.gameObject.GetComponent<BuildInfo>();
                }

                break;


            case 7027:
                {
                    if (_newBuild)
                    {
                        // A new build first stops processing in the kiln UI; the object's audio
                        // source is then added to the build audio list.
                        UIManager._uiManager._uiKilnManager.ProccesingStop();
                    }
                    BuildManager.m_icurrentBuildMakeCount[Itemindex - 7000] += 1;
                    BuildManager._CompleteBuildObject[Itemindex - 7000] = this.gameObject.GetComponent<BuildInfo>();

                    BuildManager.lst_AudioBuild.Add(BuildManager._CompleteBuildObject[Itemindex - 7000]._audioSound);
                    break;
                }


            case 8001:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    if (_newBuild)
                    {
                        // A new build tweens from its current position straight down to y = -14.5,
                        // keeping x and z, and saves that end point rather than the current
                        // position; loaded builds skip the tween. Cases 8003, 8006 and 8008 do the
                        // same.
                        _tweenPosition_StartPosition.enabled = true;

                        _tweenPosition_StartPosition.from = new Vector3(_transform.position.x, _transform.position.y, _transform.position.z);
                        _tweenPosition_StartPosition.to = new Vector3(_transform.position.x, -14.5f, _transform.position.z);

                        BuildManager.SaveBuildTransform(Itemindex, _tweenPosition_StartPosition.to, _transform.localEulerAngles);
                    }
                }

                break;

            case 8003:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    if (_newBuild)
                    {
                        _tweenPosition_StartPosition.enabled = true;

                        _tweenPosition_StartPosition.from = new Vector3(_transform.position.x, _transform.position.y, _transform.position.z);
                        _tweenPosition_StartPosition.to = new Vector3(_transform.position.x, -14.5f, _transform.position.z);

                        BuildManager.SaveBuildTransform(Itemindex, _tweenPosition_StartPosition.to, _transform.localEulerAngles);
                    }
                }

                break;

            case 8006:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    if (_newBuild)
                    {
                        _tweenPosition_StartPosition.enabled = true;

                        _tweenPosition_StartPosition.from = new Vector3(_transform.position.x, _transform.position.y, _transform.position.z);
                        _tweenPosition_StartPosition.to = new Vector3(_transform.position.x, -14.5f, _transform.position.z);

                        BuildManager.SaveBuildTransform(Itemindex, _tweenPosition_StartPosition.to, _transform.localEulerAngles);
                    }
                }

                break;

            case 8008:
                {
                    //건설이 몇번째 진행이 되는지 갯수를 늘려주고
                    if (_newBuild)
                    {
                        _tweenPosition_StartPosition.enabled = true;

                        _tweenPosition_StartPosition.from = new Vector3(_transform.position.x, _transform.position.y, _transform.position.z);
                        _tweenPosition_StartPosition.to = new Vector3(_transform.position.x, -14.5f, _transform.position.z);

                        BuildManager.SaveBuildTransform(Itemindex, _tweenPosition_StartPosition.to, _transform.localEulerAngles);
                    }
                }

                break;
        }



        //Rigidbody가있다면
        if (_rigidBody != null)
        {
            //중력을 다시 적용한다
            _rigidBody.useGravity = true;
        }
        //오브젝트들의 부모가 BuildManager 안에 다들어가 있게 해준다
        transform.parent = BuildManager._buildManager.transform;

        //리빌드가 아닐경우
        if (!_newBuild && Itemindex != 7003)
        {
            // Loaded builds other than 7003 take BuildManager's stored position and rotation,
            // applied as local values because the object was just parented under BuildManager.
            _transform.localPosition = BuildManager.v3_SaveBuildPosition;
            _transform.localEulerAngles = BuildManager.v3_SaveBuildRotation;
        }

        //건설이 완료된 오브젝트가 배라면
        if (BuildManager.m_bShipObject(Itemindex))
        {
            // Shows the idle wave, hides the move wave and starts the wave tween; the build sound
            // plays at 0.3 volume only for new builds.
            _ShipEffect_IdleWave.gameObject.SetActive(true);
            _ShipEffect_IdleWave.Play();

            _ShipEffect_MoveWave.Stop();
            _ShipEffect_MoveWave.gameObject.SetActive(false);

            _tweenPosition_ShipWave.enabled = true;

            if (_newBuild)
            {
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._BuildBoat, 0.3f);
            }
        }
    }

    /// <summary>
    /// Only activates the make effect object.
    /// </summary>
    public void ShowShipMakeFinish()
    {
        g_ShipEffect_Make.SetActive(true);
    }

    /// <summary>
    /// Returns whether building happened. MakeBuild runs before SetDeclineMaterial, so materials
    /// are used up only on success; on failure a red toast appears, and item 7003 asks for a
    /// campfire because it turns green only over one.
    /// </summary>
    public bool CompleteBuild()
    {
        //건설이 가능할때만
        if (bBuildPossibleState)
        {
            //건설 완료모드로 변경해준다
            MakeBuild(true);
            BuildManager._buildManager.SetDeclineMaterial(Itemindex);
            return true;
        }
        else
        {
            if (Itemindex == 7003)
                GlobalToast.Instance.ShowGlobalToast("모닥불이 필요합니다", "red");
            else
                GlobalToast.Instance.ShowGlobalToast("그곳에는 건설할 수 없습니다", "red");
            return false;
        }
    }

    /// <summary>
    /// For ship items, touching an ISLAND collider sets the docking flag and stops the ship;
    /// OnCollisionExit clears the flag and bPaddFlag.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        //오브젝트가 배라면
        if (BuildManager.m_bShipObject(Itemindex))
        {
            if (col.collider.CompareTag("ISLAND"))
            {
                BuildManager.m_bShipDoking = true;
                MyCharacter._myCharacter.ShipStop();
            }
        }
    }

    void OnCollisionExit(Collision col)
    {
        //오브젝트가 배라면
        if (BuildManager.m_bShipObject(Itemindex))
        {
            if (col.collider.CompareTag("ISLAND"))
            {
                BuildManager.m_bShipDoking = false;
                MyCharacter._myCharacter.bPaddFlag = false;
            }
        }
    }

    /// <summary>
    /// Item 7003 is handled alone and returns: it turns green only on a CAMPFIRE-tagged trigger
    /// whose parent BuildInfo is item 7001 while this object is still unmounted, and it hides that
    /// campfire's gauge and the cook buttons.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (Itemindex == 7003)
        {
            if (col.CompareTag("CAMPFIRE"))
            {
                // 히트한 충돌체로 빌드인포 얻기
                _BuildInfoBonfire = col.GetComponentInParent<BuildInfo>();

                //모닥불이 생성될수있는 위치라면 초록색으로 변해줌
                if (_BuildInfoBonfire != null && _BuildInfoBonfire.Itemindex == 7001 && buildNumberCount <= 0)
                {
                    GreenBuild();

                    _BuildInfoBonfire._campFireGauge.g_Guage.gameObject.SetActive(false);
                    UIManager._uiManager.Obj_UICookBtnGroup.SetActive(false);

                    m_bGrillBuildFlag = true;
                }
            }
            return;
        }

        //배라면
        else if (BuildManager.m_bShipObject(Itemindex))
        {
            //건설리스트에 체크되어있는 캐릭터 라면
            if (col.CompareTag("Player") && !MyCharacter.m_bPlayerShipBoarding)
            {
                // This runs before the bBuildSuccess check, so player proximity works on built
                // ships too.
                Current_BuildInfo = this.gameObject.GetComponent<BuildInfo>();
                MyCharacter._myCharacter._currectTargetBuildInfo = Current_BuildInfo;
                UIManager._uiManager.EnableBuildActionBTN(Itemindex);
            }
        }
        // Once built, the placement flags stop changing.
        if (bBuildSuccess)
        {
            return;
        }

        // Each of six tags has its own flag in slots 0 to 5 of bBuildImpossibleCheck.
        if (col.CompareTag("ISLAND"))
        {
            bBuildImpossibleCheck[0] = true;
        }
        if (col.CompareTag("ROCK"))
        {
            bBuildImpossibleCheck[1] = true;
        }
        if (col.CompareTag("TREE"))
        {
            bBuildImpossibleCheck[2] = true;
        }
        if (col.CompareTag("PICK"))
        {
            bBuildImpossibleCheck[3] = true;
        }
        if (col.CompareTag("BUILD"))
        {
            bBuildImpossibleCheck[4] = true;
        }
        if (col.CompareTag("CAMPFIRE"))
        {
            bBuildImpossibleCheck[5] = true;
        }

        // Any set flag turns the preview red.
        if (bBuildImpossibleCheck[0] || bBuildImpossibleCheck[1] || bBuildImpossibleCheck[2] || bBuildImpossibleCheck[3] || bBuildImpossibleCheck[4] || bBuildImpossibleCheck[5])
        {
            RedBuild();
        }
    }


    /// <summary>
    /// Item 7003 leaving a campfire turns red and drops the campfire reference and grill flag; for
    /// ships, the player leaving clears the target and hides the action button.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (Itemindex == 7003)
        {
            if (col.CompareTag("CAMPFIRE"))
            {
                // 히트한 충돌체로 빌드인포 얻기
                _BuildInfoBonfire = col.GetComponentInParent<BuildInfo>();
                //모닥불이 생성될수있는 위치에서 벗어나면 빨간색으로 변해줌
                if (_BuildInfoBonfire != null && _BuildInfoBonfire.Itemindex == 7001 && buildNumberCount <= 0)
                {
                    RedBuild();

                    _BuildInfoBonfire = null;
                    m_bGrillBuildFlag = false;
                }
            }
            return;
        }

        else if (BuildManager.m_bShipObject(Itemindex))
        {
            //건설리스트에 체크되어있는 캐릭터 라면
            if (col.CompareTag("Player") && !MyCharacter.m_bPlayerShipBoarding)
            {
                MyCharacter._myCharacter._currectTargetBuildInfo = null;
                UIManager._uiManager.DisableBuildActionBTN(Itemindex);
            }
        }

        if (bBuildSuccess)
        {
            return;
        }

        // For ships, trigger exits never clear flags or turn the preview green; green comes only
        // from the SeaWater raycast in Cou_Update.
        if (BuildManager.m_bShipObject(Itemindex))
        {
            return;
        }

        if (col.CompareTag("ISLAND"))
        {
            bBuildImpossibleCheck[0] = false;
        }
        if (col.CompareTag("ROCK"))
        {
            bBuildImpossibleCheck[1] = false;
        }
        if (col.CompareTag("TREE"))
        {
            bBuildImpossibleCheck[2] = false;
        }
        if (col.CompareTag("PICK"))
        {
            bBuildImpossibleCheck[3] = false;
        }
        if (col.CompareTag("BUILD"))
        {
            bBuildImpossibleCheck[4] = false;
        }
        if (col.CompareTag("CAMPFIRE"))
        {
            bBuildImpossibleCheck[5] = false;
        }
        // Green only when all six flags are clear; item 7003 is excluded because it turns green
        // only over a campfire.
        if (!bBuildImpossibleCheck[0] && !bBuildImpossibleCheck[1] && !bBuildImpossibleCheck[2] && !bBuildImpossibleCheck[3] && !bBuildImpossibleCheck[4] && !bBuildImpossibleCheck[5] && Itemindex != 7003)
        {
            GreenBuild();
        }
    }
}
