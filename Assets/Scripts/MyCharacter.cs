/*
 * Runs the player character. Update starts _updateCharacter every frame, and it does several
 * things in turn: it ticks the head-light timer, shows the coordinates and compass, and switches
 * between land, surface-swim and deep-swim handling by the character's local height. It then
 * box-casts forward to choose one interaction target, whose outline and action button it enables.
 * Boarding a boat parents the boat under the character and makes the rigidbody kinematic. Dropping
 * off reverses that and saves the boat's transform. Weapon and trap hits lower animal hp, spend
 * durability or ammo, and schedule delayed drop coroutines. Swim, run, boarding and dead flags and
 * the boarded ship are static fields shared without a reference.
 */
using Borodar.FarlandSkies.Core.Helpers;
using Borodar.FarlandSkies.LowPoly;
using Holoville.HOTween;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake stores the instance in the static _myCharacter, and several methods use that field in
/// place of this. A scene is expected to hold one such character, and any code that reads
/// _myCharacter needs Awake to have run first.
/// </summary>
public class MyCharacter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake from GetComponent on this object, so it refers to this component when the
    /// object carries one MyCharacter.
    /// </summary>
    public static MyCharacter _myCharacter;
    public PlayerStatus _playerStatus;
    public WeaponManager _weaponManager;
    public ps_EffectManager _effectManager;
    public FoodManager _FoodMng;
    /// <summary>
    /// Assigned from BuildInfo.Current_BuildInfo in PlayerShipBoarding and set back to null at the
    /// end of PlayerShipDroping. m_fCharacterDefaultSpeed, PlayBoatPadding, PlayBoatMotor, ShipMove
    /// and ShipStop all read it, and the last four return early while it is null.
    /// </summary>
    public static BuildInfo BuildInfo_MyShip;
    public UIInventory _InventoryMng;
    public UIArchievementsMng _ArchieveMng;
    public RunGuage _runGauge;
    public UICookMng _uiCookManager;
    public GameManager _gameManager;
    public UIManager _uiManager;
    public PlayerContainer[] _playerContainer;
    public PlayerContainer[] _uiPlayerContainer;
    public CostumeManager _costumeManager;
    public UISleepManager _uiSleepManager;
    public Animator _playerAnim;
    public Rigidbody _rigidbody;
    public CapsuleCollider _collider;
    public GameObject g_CameraParent;
    public GameObject[] g_Trap;
    public GameObject g_TargetCollider;
    public Camera _mainCamera;
    public Transform t_mainCamera;
    public Transform _transform;
    public Transform _baseCharacterTransform;
    public Transform Trs_ArrowEndPos;
    public Transform _characterRayPos;
    /// <summary>
    /// PlayerRevival writes this and Vec3_PreMainCamerAngle back into t_mainCamera's local position
    /// and rotation, so they must hold the camera pose to return to after death.
    /// </summary>
    public Vector3 Vec3_PreMainCamerPos;
    public Vector3 Vec3_PreMainCamerAngle;
    [HideInInspector]
    public bool hasJumped;
    /// <summary>
    /// Jump returns early while this is true, and PlayerRevival is where this class sets it back to
    /// false.
    /// </summary>
    public static bool m_bCharacterDeadState = false;
    /// <summary>
    /// Toggled only through SetChangeRunStatus and SetChangeWalkStatus, which also keep the IsRun
    /// and IsWalk animator bools and the g_RunEnable indicator in step with it.
    /// </summary>
    public static bool m_bCharacterRunState = false;
    public static bool m_bCharacterMovingState = false;
    /// <summary>
    /// Recomputed every frame in _updateCharacter: true while local y is at or below -15.3, false
    /// otherwise. PlayerShipBoarding forces it to false because the update loop skips the water
    /// check while boarded.
    /// </summary>
    public static bool m_bCharacterSwimState = false;
    /// <summary>
    /// SwimDown sets it, and it lets the character sink: while it is false the update loop clamps y
    /// back to the -15.3 surface. It is cleared on every frame spent out of the water.
    /// </summary>
    public static bool m_bCharacterSwimDownState = false;
    public static bool m_bCharacterSleepState = false;
    public static bool m_bCharacterInCave = false;
    public static int m_CharacterCampFireCount = 0;
    public static List<Transform> lst_CamFire = new List<Transform>();
    public static bool m_bCamFireTempeatureEnable = false;
    public static float m_fCharacterRunSpeed = 3f;   
    /// <summary>
    /// Returns 5 on foot. While boarded it adds the table entry at index Itemindex - 8000. For
    /// example, 8003 gives index 3 and 5 + 4.9 = 9.9, and 8008 gives 5 + 9.8 = 14.8. The table has
    /// nine entries, so a boarded ship's Itemindex must lie in 8000..8008 and BuildInfo_MyShip must
    /// be non-null whenever m_bPlayerShipBoarding is true.
    /// </summary>
    public static float m_fCharacterDefaultSpeed()
    {
        float _default = 5f;
        float[] _extraSpped = { 0f, 3.7f, 0f, 4.9f, 0f, 0f, 6.6f, 0f, 9.8f };
        float result = 0;
        if (m_bPlayerShipBoarding)
            result = _default + _extraSpped[BuildInfo_MyShip.Itemindex - 8000];
        else
            result = _default;

        return result;
    }
    /// <summary>
    /// Jump only acts while this is true. SetJump clears it when it applies the impulse and
    /// restores it once the vertical speed falls to 0.001 or less.
    /// </summary>
    public static bool grounded = true;
    /// <summary>
    /// While set, PlayerEat ignores every item except 5001.
    /// </summary>
    public static bool m_bFoodEatingFlag;
    /// <summary>
    /// True between PlayerShipBoarding and PlayerShipDroping. While it is set, _updateCharacter
    /// stops after the head-light and coordinate steps, SetJump does nothing, and
    /// m_fCharacterDefaultSpeed adds the ship bonus.
    /// </summary>
    public static bool m_bPlayerShipBoarding;
    public SubmergedEffect _subMergedEffect;
    public WaterFog _waterFog;
    public GameObject g_WaterProject;
    public UIBuildBTN _buildBTN;
    /// <summary>
    /// Enabled only while riding a boat; boarding turns it on and dropping off turns it off, while
    /// the ship's own wave tween is switched the opposite way.
    /// </summary>
    public TweenPosition _tweenPosition_PlayerShipWave;
    public UILabel lbl_CharacterCoordinates; // 캐릭터 현재 좌표 
    public Transform t_Compass; // 나침판        
    /// <summary>
    /// Counts down one unit per second while the head light is on and recharges at 0.3 per second
    /// while it is off, capped at m_fHeadLightMAXDuration. Refilling from empty to 1200 therefore
    /// takes 1200 / 0.3 = 4000 seconds.
    /// </summary>
    public static float m_fHeadLightDuration;
    public static float m_fHeadLightMAXDuration = 1200f;
    /// <summary>
    /// Cleared by the update loop when m_fHeadLightDuration runs out, which also hides the current
    /// container's head-light object.
    /// </summary>
    public bool bHeadLightEnable = false;
    [HideInInspector]
    public GameObject g_TempTargetObject;
    [HideInInspector]
    public TreeInfo _currectTargetTreeInfo;
    [HideInInspector]
    public RockInfo _currectTargetRockInfo;
    [HideInInspector]
    public PickInfo _currectTargetPickInfo;
    [HideInInspector]
    public BuildInfo _currectTargetBuildInfo;
    [HideInInspector]
    public AnimalInfo _currectTargetAnimalInfo;
    [HideInInspector]
    public ResearchInfo _currectReseachInfo;
    /// <summary>
    /// Distances are measured from the character's position to the target object's transform
    /// position, which is the collider's parent for rocks, builds, ships and research, not to the
    /// hit point. The box cast itself reaches 10 units.
    /// </summary>
    float fCollectTargetDis = 3.6f; // target 과의 거리
    /// <summary>
    /// Animals must be closer (2.5) than collectables (3.6) before they become the target that
    /// SetAnimalDamage uses.
    /// </summary>
    float fAnimalTargetDis = 2.5f; // target 과의 거리
    /// <summary>
    /// Ships use the widest range, so a boat can be targeted from further away than other builds.
    /// </summary>
    float fShipTargetDis = 4.8f; // target 과의 거리
    /// <summary>
    /// Static, and true from the first frame in water until the first frame out. It gates one-time
    /// entry and exit actions, and SetChangeRunStatus refuses to start running while it is set.
    /// </summary>
    public static bool bSwimFlag = false;
    /// <summary>
    /// Makes SetChangeSwimDownState and SetChangeSwimUpState each run once per transition even
    /// though the update loop calls one of them every frame in water.
    /// </summary>
    bool bSwimDownFlag = false;
    /// <summary>
    /// Set when the character leaves the water and cleared 0.5 seconds later. If the character
    /// re-enters within that window, the entry sound and splash effect are skipped, so bobbing at
    /// the surface does not play them twice.
    /// </summary>
    bool bSwimSoundFlag = false;
    /// <summary>
    /// Seconds since leaving the water. It is reset to 0 on every frame in water, and set to -1
    /// once the land UI has been restored so it stops counting.
    /// </summary>
    float fSwimOutTime = 0f;
    /// <summary>
    /// PlayBoatPadding plays PaddingRight only while this is false and then sets it. Boarding,
    /// dropping and ShipMove clear it so that the next stroke starts again from the right.
    /// </summary>
    public bool bPaddFlag = false;
    /// <summary>
    /// Tracks which hand holds the paddle during strokes: true after it moves to the left hand in
    /// PaddingRight, and false after it returns to the right in PaddingLeft.
    /// </summary>
    private bool bPaddAnimationFlag = false;
    /// <summary>
    /// Set to paddle slot 0 for ships 8001 and 8003 and slot 1 for ship 8006, both when boarding
    /// and on each stroke swap.
    /// </summary>
    private Transform t_Padd;
    [HideInInspector]
    public float jumppwer = 5550.0f;
    /// <summary>
    /// Starting at 5, well above the 0.3 threshold, lets the first stroke swap happen on the first
    /// frame the animator is seen in PaddingRight.
    /// </summary>
    float fPaddCurrentTime = 5f;
    /// <summary>
    /// The 01 pair paces WaterRingEffect and the 02 pair paces WaterBubbleEffect. Each current
    /// value accumulates deltaTime and its last value marks the previous spawn.
    /// </summary>
    float fCurrenTime01;
    float fLastTime01;
    float fCurrenTime02;
    float fLastTime02;
    public bool m_bPlayerFollowPossibleState = true;
    bool bIslandColliderState;
    bool bWaterColliderState;
    /// <summary>
    /// Accumulated time and last step time for WalkSound's footstep pacing.
    /// </summary>
    float fCurrentTime_Sfx01;
    float fLastTime_Sfx01;

    /// <summary>
    /// Awake runs before any Start, so _myCharacter is set before other scripts' Start methods run.
    /// Weight 0 on animator layer 1 leaves the base layer in control; Cou_ArrowShotFinish only sets
    /// the Aiming bool and does not change this weight.
    /// </summary>
    private void Awake()
    {
        _ArchieveMng.DATA_INIT();
        _myCharacter = GetComponent<MyCharacter>();
        _playerAnim.SetLayerWeight(1, 0);
    }

    // Use this for initialization
    void Start ()
    {
        // Re-equips the weapon from the saved equip data when the scene starts, parsing its item
        // index the same way PlayerShipDroping and SetActionBTNReset do.
        int _Itemindex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
        _weaponManager.SetEquip(_Itemindex, 1);
    }

    private void Update()
    {
        // All per-frame character logic goes through _updateCharacter.
        updateCharacter();
    }

    private void updateCharacter()
    {
        // _updateCharacter yields only at its end, so starting it runs its whole body
        // synchronously inside this Update call. Each coroutine then finishes on the next frame,
        // and so only one frame's worth is pending at any time.
        StartCoroutine(_updateCharacter());
    }

    public void SwimUp()
    {
        // The surface is clamped at -15.3, so at the surface this does nothing. It only lifts a
        // character that has dived below -15.4.
        if (_transform.localPosition.y >= -15.4f)
            return;

        _playerAnim.Play("Swim-Ascend");
        // Assigning the velocity outright replaces any current motion, giving a fixed 4.86 units
        // per second climb until other code changes it.
        _rigidbody.velocity = new Vector3(0, 4.86f, 0);
    }

    public void SwimDown()
    {
        _playerAnim.Play("Swim-Descend");
        // Setting this flag stops the update loop from clamping y to -15.3, so the -5.4 downward
        // velocity can take the character below the surface.
        m_bCharacterSwimDownState = true;
        _rigidbody.velocity = new Vector3(0, -5.4f, 0);
        _uiManager._statusGauge_Swim.gameObject.SetActive(true);
    }

    public void SetChangeSwimDownState()
    {
        // Called every frame while local y is at or below -17.3. The flag limits the switch to
        // underwater presentation to the first of those frames.
        if (!bSwimDownFlag)
        {
            bSwimDownFlag = true;
            _gameManager._RainEffect.gameObject.SetActive(false);
            BGM_Sound.Instance.SOUNDPLAY_BGM(BGM_Sound.Instance._bgm_WaterDeep);
            _uiManager.g_PlayerSwim.SetActive(true);
            // Tilts the camera parent to -23 degrees of pitch over 0.25 seconds while keeping its
            // current yaw, so the view looks downward under water.
            HOTween.To(g_CameraParent.transform, 0.25f, new TweenParms().Prop("localRotation", new Vector3(-23,
                g_CameraParent.transform.localEulerAngles.y, 0)).Ease(EaseType.EaseOutCubic));
            // The collider centre drops from 1.08 to 0, and SetChangeSwimUpState moves it back.
            _collider.center = new Vector3(0, 0, 0);
            _gameManager.g_SeaWater_OUT.SetActive(false);
            _gameManager.g_SeaWater_IN.SetActive(true);
            g_WaterProject.SetActive(true);
            _subMergedEffect.enabled = true;
            _waterFog.enabled = true;
            _uiManager._statusGauge_Swim.gameObject.SetActive(true);
        }
    }

    public void SetChangeSwimUpState()
    {
        // Called every frame between -17.3 and -15.3, but only acts after a deep dive has set
        // bSwimDownFlag. Staying at the surface therefore repeats nothing.
        if (bSwimDownFlag)
        {
            bSwimDownFlag = false;

            // Rain is restored only if GameManager reports rain, since SetChangeSwimDownState hid
            // it regardless of the weather.
            if(GameManager.m_bRainState)
            {
                _gameManager._RainEffect.gameObject.SetActive(true);
                _gameManager._RainEffect.Play();
            }            
            _gameManager.SetBGMSound();
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._SwimOut01);
            _uiManager.g_PlayerSwim.SetActive(false);
            HOTween.To(g_CameraParent.transform, 0.25f, new TweenParms().Prop("localRotation", new Vector3(0,
                g_CameraParent.transform.localEulerAngles.y, 0)).Ease(EaseType.EaseOutCubic));
            // The swim gauge is not hidden here; the out-of-water branch of the update loop hides
            // it once its fill amount reaches 1.
            _collider.center = new Vector3(0, 1.08f, 0);
            _gameManager.g_SeaWater_OUT.SetActive(true);
            _gameManager.g_SeaWater_IN.SetActive(false);
            g_WaterProject.SetActive(false);
            _subMergedEffect.enabled = false;
            _waterFog.enabled = false;
            _gameManager.ShowRainEffect(1, 5f);
        }
    }

    // 플레이어 수면 스타트
    public void PlayerSleeping()
    {
        // Sleeping is refused while m_fStatus_Fatigue is above 95, and a PlayerText line is shown
        // instead.
        Debug.Log(_playerStatus.m_fStatus_Fatigue);

        if (_playerStatus.m_fStatus_Fatigue > 95f)
        {
            _uiManager.PlayerText("잠이 안와..");
            return;
        }     
        StartCoroutine(Cou_PlayerSleeping());
    }

    // 플레이어 수면 실행
    public IEnumerator Cou_PlayerSleeping()
    {
        StartCoroutine(_uiSleepManager._StartSleeping());
        _playerAnim.Play("Laydown-Laydown");
        yield return null;
    }

    // 플레이어 보드 탑승
    public void PlayerShipBoarding()
    {
        // Offsets for the animator model, indexed by Itemindex - 8000. For example, ship 8006 uses
        // index 6, (0, 0.15, -1.3), and ship 8008 uses index 8. The nine entries cover indices
        // 0..8, the same range as m_fCharacterDefaultSpeed.
        Vector3[] _vec3Boarding = { new Vector3(0f, 0.0f,  0f), // Small Boat : A 
                                    new Vector3(0f, -0.2f, 0f), // Small Boat : M

                                    new Vector3(0f, 0.0f, 0f), // Large Boat : A
                                    new Vector3(0f, 0.0f, -1.5f), // Large Boat : S
                                    new Vector3(0f, 0f, 0f), // Large Boat : X

                                    new Vector3(0f, 0f, 0f), // Cano : A
                                    new Vector3(0f, 0.15f, -1.3f), // Cano : M
                                    new Vector3(0f, 0f, 0f), // Cano : P
                                    new Vector3(0f, 0.25f, -1.15f)}; // Raft:A

        // Hides weapons and action buttons, disables running, and clears the walk and run bools
        // before the seated animation so they cannot drive it.
        _weaponManager.SetWeaponAllHide();
        _uiManager.ActionBtnAllHide();
        _uiManager.RunButtonOrAbilityDisable();
        PlayerAnimReset();
        _playerAnim.Play("Chair-Sit");

        m_bCharacterSwimState = false;
        m_bPlayerShipBoarding = true;
        // A trigger collider and a kinematic rigidbody without gravity mean the physics solver
        // neither pushes nor drops the character while the boat is parented under it.
        _collider.isTrigger = true;

        _rigidbody.useGravity = false;
        _rigidbody.isKinematic = true;
        bPaddFlag = false;

        // BuildInfo.Current_BuildInfo must already refer to the ship being boarded, and every
        // later step reads its fields.
        BuildInfo_MyShip = BuildInfo.Current_BuildInfo;
        if(BuildInfo_MyShip.Itemindex == 8001 || BuildInfo_MyShip.Itemindex == 8003) // 작은배 or Small Boat
        {
            _weaponManager.g_Padd[0].SetActive(true);
            t_Padd = _weaponManager.g_Padd[0].transform;
        }
        else if(BuildInfo_MyShip.Itemindex == 8006) // 카누
        {
            _weaponManager.g_Padd[1].SetActive(true);
            t_Padd = _weaponManager.g_Padd[1].transform;
        }
        // Only ships 8001, 8003 and 8006 select a paddle here. The paddle goes into the right hand
        // with the same pose that PlayBoatPadding restores at the end of a PaddingLeft swap.
        if (t_Padd != null)
        {
            t_Padd.parent = _weaponManager.t_HandRight;
            HOTween.To(t_Padd, 0.05f, new TweenParms().Prop("localPosition", new Vector3(0.7f, -0.73f, -3.59f)).Ease(EaseType.Linear));
            HOTween.To(t_Padd, 0.05f, new TweenParms().Prop("localRotation", new Vector3(7.78f, 171.6f, -104.13f)).Ease(EaseType.Linear));
        }

        _uiManager.SwimBtnDisable();       
        // Switches the build action button with -8001; BoardingBtnActive passes 8001 after
        // dropping off.
        _uiManager.EnableBuildActionBTN(-8001);
        BuildInfo_MyShip._tweenPosition_ShipWave.enabled = false;

        if (BuildInfo_MyShip._outLine.enabled)
            BuildInfo_MyShip._outLine.enabled = false;

        // Moves the character onto the boat and copies the boat's heading. It then parents the
        // boat under _baseCharacterTransform at local zero, so moving or turning the character
        // carries the boat with it.
        _transform.position = new Vector3(BuildInfo_MyShip.transform.position.x, BuildInfo_MyShip.transform.position.y, BuildInfo_MyShip.transform.position.z);
        _baseCharacterTransform.eulerAngles = BuildInfo_MyShip.transform.eulerAngles;
        BuildInfo_MyShip.transform.parent = _baseCharacterTransform;
        BuildInfo_MyShip.transform.localPosition = Vector3.zero;
        // Offsets only the animator's model inside the boat. PlayerShipDroping restores it to (0,
        // -0.55, 0).
        _playerAnim.transform.localPosition = _vec3Boarding[BuildInfo_MyShip.Itemindex - 8000];

        _tweenPosition_PlayerShipWave.enabled = true;
        // FreezeAll keeps the boat's own rigidbody from drifting or rotating away from the
        // character while it is parented.
        BuildInfo_MyShip._rigidBody.constraints = RigidbodyConstraints.FreezeAll;
    }

    // 플레이어 보드 하차
    public void PlayerShipDroping()
    {
        // The model's default local offset, which replaces the per-boat seat offset that boarding
        // set.
        Vector3 _vec3_Origin = new Vector3(0f, -0.55f, 0f);

        // Restores the action button for the weapon that is still equipped, since boarding hid all
        // action buttons.
        int _Equiped_Itemindex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
        _uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(_Equiped_Itemindex));
        _uiManager.RunButtonEnable();
        _playerAnim.Play("Idle");

        BuildManager.m_bShipDoking = false;
        m_bPlayerShipBoarding = false;
        _collider.isTrigger = false;
        bPaddFlag = false;
        
        _tweenPosition_PlayerShipWave.enabled = false;
        _gameManager.Trs_PlayerParent.localPosition = Vector3.zero;

        // 배 오브젝트 원래 대로
        BuildInfo_MyShip._tweenPosition_ShipWave.enabled = true;
        // Setting the parent keeps the boat's world position. The boat goes under the scene root
        // at the same x and z, with its local y then forced to -14.5.
        BuildInfo_MyShip.transform.parent = this.transform.root;
        BuildInfo_MyShip.transform.localPosition = new Vector3(BuildInfo_MyShip.transform.localPosition.x,
                -14.5f, BuildInfo_MyShip.transform.localPosition.z);

        _playerAnim.transform.localPosition = _vec3_Origin;
        _rigidbody.isKinematic = false;
        _rigidbody.useGravity = true;

        // Hides every paddle, not only the one for this ship.
        for (int a = 0; a < _weaponManager.g_Padd.Length; ++a)
            _weaponManager.g_Padd[a].SetActive(false);

        StartCoroutine(BoardingBtnActive());
        // The second assignment replaces the first, so the constraints end as FreezePositionY
        // alone.
        BuildInfo_MyShip._rigidBody.constraints = RigidbodyConstraints.None;
        BuildInfo_MyShip._rigidBody.constraints = RigidbodyConstraints.FreezePositionY;
        // Levels the boat by keeping only its yaw, removing any pitch or roll it had while riding.
        BuildInfo_MyShip._transform.localEulerAngles = new Vector3(0, BuildInfo_MyShip.transform.localEulerAngles.y, 0);
        // Must run before BuildInfo_MyShip is nulled on the next line; the transform is saved
        // under the ship's Itemindex.
        BuildManager.SaveBuildTransform(BuildInfo_MyShip.Itemindex, BuildInfo_MyShip.transform.localPosition, BuildInfo_MyShip.transform.localEulerAngles);        
        // With the ship cleared, PlayBoatPadding and PlayBoatMotor return early, and
        // m_fCharacterDefaultSpeed falls back to 5 because the boarding flag is already false.
        BuildInfo_MyShip = null;
    }

    // 배 하차 후 탑승 버튼 활성화
    IEnumerator BoardingBtnActive()
    {
        // Waits 0.1 seconds before enabling the build button with 8001, after the -8001 set during
        // boarding.
        yield return new WaitForSeconds(0.1f);
        _uiManager.EnableBuildActionBTN(8001);
    }

    // 배 움직임
    public void ShipMove()
    {
        // Swaps the idle wave effect for the moving one. Clearing bPaddFlag makes the next
        // PlayBoatPadding call start a fresh PaddingRight stroke.
        if (!m_bPlayerShipBoarding)
            return;

        if(BuildInfo_MyShip != null)
        {
            bPaddFlag = false;
            BuildInfo_MyShip._ShipEffect_IdleWave.Stop();
            BuildInfo_MyShip._ShipEffect_MoveWave.transform.gameObject.SetActive(true);
            BuildInfo_MyShip._ShipEffect_MoveWave.Play();            
        }     
    }

    // 배 멈춤
    public void ShipStop()
    {
        // Swaps the moving wave effect back to the idle one. Ship 8008 is excluded from
        // PaddingIdle, matching PlayBoatPadding, which also does nothing for 8008.
        if (!m_bPlayerShipBoarding)
            return;

        if (BuildInfo_MyShip != null)
        {
            BuildInfo_MyShip._ShipEffect_MoveWave.Stop();
            BuildInfo_MyShip._ShipEffect_IdleWave.transform.gameObject.SetActive(true);
            BuildInfo_MyShip._ShipEffect_IdleWave.Play();
            if (BuildInfo_MyShip.Itemindex != 8008)
                _playerAnim.Play("PaddingIdle");
        }
    }

    // 캐릭터 현재 좌표 표기
    private void updateCoordinates()
    {
        // Halves local x and z and truncates toward zero. For example, x = -3.9 gives -1.95, shown
        // as -1, and z = 10.4 gives 5.2, shown as 5. The compass turns by the negative of the
        // character's yaw, so it counter-rotates as the character turns.
        int x = (int)(_transform.localPosition.x * 0.5f);
        int z = (int)(_transform.localPosition.z * 0.5f);
        lbl_CharacterCoordinates.text = x + ", " + z;
        t_Compass.localEulerAngles = new Vector3(0, 0, -_baseCharacterTransform.localEulerAngles.y);
    }

    private IEnumerator _updateCharacter()
    {
        // Escape toggles the exit popup.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!_uiManager.g_GameExitPopup.activeSelf)
                _uiManager.g_GameExitPopup.SetActive(true);
            else
                _uiManager.g_GameExitPopup.SetActive(false);
        }

        updateCoordinates();

        // When the light runs out, the duration is set to 0.1 rather than 0 and the light is
        // switched off. Recharging then starts from 0.1 on the next frame.
        if (bHeadLightEnable)
        {
            m_fHeadLightDuration -= Time.deltaTime;
            if (m_fHeadLightDuration <= 0)
            {
                m_fHeadLightDuration = 0.1f;
                bHeadLightEnable = false;
                _gameManager._currentPlayerContainer.g_HeadLight.SetActive(false);
            }
        }
        else
        {
            m_fHeadLightDuration += Time.deltaTime * 0.3f;
            if(m_fHeadLightDuration >= m_fHeadLightMAXDuration)
                m_fHeadLightDuration = m_fHeadLightMAXDuration;
        }

        // While boarded, the water check and target search are skipped entirely. Any target fields
        // set before boarding keep their values until the next unboarded frame.
        if (m_bPlayerShipBoarding)
            yield break;

        // -15.3 is the water line. While not diving, the character is pinned to it, so it floats
        // at the surface instead of sinking under the gravity that this branch turns off.
        if (_transform.localPosition.y <= -15.3f)
        {
            m_bCharacterSwimState = true;

            fSwimOutTime = 0;
            if (!m_bCharacterSwimDownState)
                _transform.localPosition = new Vector3(_transform.localPosition.x,
                    -15.3f, _transform.localPosition.z);

            // Below -17.3 counts as underwater. For example, y = -16 calls SetChangeSwimUpState,
            // which only acts when returning from a dive.
            if (_transform.localPosition.y <= -17.3f)
                SetChangeSwimDownState();
            else
                SetChangeSwimUpState();

            // One-time actions on entering water: gravity off, the entry sound and splash unless
            // bSwimSoundFlag is still set, swim controls shown, and land buttons and the bag
            // hidden. SetClick(-1) is passed to the build button while build crafting is active.
            if (!bSwimFlag)
            {
                bSwimFlag = true;
                _rigidbody.useGravity = false;
                if (!bSwimSoundFlag)
                {
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._SwimStart01);
                    _myCharacter._effectManager._poolEffect_Swiming.ObjectMake(_myCharacter._transform.localPosition, true);
                }
                _uiManager.SwimBtnEnable();
                _uiManager.RunButtonOrAbilityDisable();
                if (_uiManager.g_ActiveButtonGroup01.activeSelf)
                    _uiManager.g_ActiveButtonGroup01.SetActive(false);
                if (_uiManager.g_ArrowJoystickGroup.activeSelf)
                    _uiManager.g_ArrowJoystickGroup.SetActive(false);

                _gameManager._currentPlayerContainer._bagContainer.gameObject.SetActive(false);
                if (BuildManager.m_bBuildCraftFlag)
                    _buildBTN.SetClick(-1);
            }
        }
        else
        {
            // Counts time out of water until it reaches the -1 sentinel.
            if (fSwimOutTime >= 0)
                fSwimOutTime += Time.deltaTime;

            m_bCharacterSwimState = false;
            m_bCharacterSwimDownState = false;

            // One-time actions on leaving water: gravity back on, the exit splash, and
            // bSwimSoundFlag set to hold off a repeat entry sound.
            if (bSwimFlag)
            {
                bSwimFlag = false;
                _rigidbody.useGravity = true;
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._SwimStart01);
                _myCharacter._effectManager._poolEffect_Swiming.ObjectMake(_myCharacter._transform.localPosition, true);
                bSwimSoundFlag = true;
            }

            // For example, re-entering 0.3 seconds after leaving skips the entry sound, while
            // re-entering at 0.6 seconds plays it.
            if (fSwimOutTime > 0.5f)
                bSwimSoundFlag = false;

            // Restores the land controls and bag 0.8 seconds after leaving the water, then sets -1
            // so this runs once. Re-entering earlier resets the timer to 0 and the restore never
            // runs.
            if (fSwimOutTime >= 0.8f)
            {
                fSwimOutTime = -1;
                _uiManager.SwimBtnDisable();
                _uiManager.RunButtonEnable();
                _gameManager._currentPlayerContainer._bagContainer.gameObject.SetActive(true);
                if (!_uiManager.g_ArrowJoystickGroup.activeSelf)
                    _uiManager.g_ArrowJoystickGroup.SetActive(true);
                if (!_uiManager.g_ActiveButtonGroup01.activeSelf)
                    _uiManager.g_ActiveButtonGroup01.SetActive(true);
            }

            // ダイビング状態のゲージ表示（水から出る時に削除を行う）
            if (_uiManager._statusGauge_Swim != null && _uiManager._statusGauge_Swim.sprite_Gauge.fillAmount >= 1f)
                if (_uiManager._statusGauge_Swim.gameObject.activeSelf)
                    _uiManager._statusGauge_Swim.gameObject.SetActive(false);
        }

        // bTargetNull stays true unless a hit with a recognised tag lies within that tag's range.
        // Hits with other tags and out-of-range targets both count as no target.
        float _rayDis = 0f;
        float _targetObjDis = 0f;
        bool bTargetNull = true;
        GameObject g_CurrentTargetObject = null;
        // 最小収集距離より近い場合、オブジェクトを獲得 

        RaycastHit _hit;
        // The box's half extents are lossyScale / 5, so a character at unit scale casts a 0.4-unit
        // box up to 10 units ahead. The cast is skipped while aiming by drag or while build
        // crafting.
        if (Physics.BoxCast(_characterRayPos.position, _transform.lossyScale / 5, _baseCharacterTransform.forward, out _hit, _transform.rotation, 10f) && !GameManager.m_bAimDrag && !BuildManager.m_bBuildCraftFlag)
        {
            // Each tag branch follows the same pattern. It picks the target object, which is the
            // collider's own object or its parent, checks the distance, and runs set-up only when
            // that object differs from g_TempTargetObject. Clearing first turns off the previous
            // target's outline and buttons.
            if (_hit.collider.CompareTag("TREE"))
            {
                g_CurrentTargetObject = _hit.collider.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);
                if (_rayDis < fCollectTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.gameObject;
                        CurrentTargetClear();

                        // 木取得の初期化
                        _currectTargetTreeInfo = g_TempTargetObject.GetComponent<TreeInfo>();
                        _currectTargetTreeInfo._outLine.enabled = true;
                        // 斧がある場合はターゲット判定時に斧ボタンを有効
                        if (!String.IsNullOrEmpty(PlayerEquipManager.m_Collect_AxeEquipData))
                            _uiManager.SetPlayerActionBTN(WeaponManager.WeaponType.C_AXE);
                    }
                }
            }
            else if (_hit.collider.CompareTag("PICK"))
            {
                g_CurrentTargetObject = _hit.collider.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);
                if (_rayDis < fCollectTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.gameObject;
                        CurrentTargetClear();

                        _currectTargetPickInfo = g_TempTargetObject.GetComponent<PickInfo>();
                        _currectTargetPickInfo._outLine.enabled = true;

                        _uiManager.SetPlayerActionBTN(WeaponManager.WeaponType.C_PICK);
                    }
                }
            }
            else if (_hit.collider.CompareTag("ROCK"))
            {
                // Rock colliders sit on a child, so the parent object is both the target and the
                // holder of RockInfo.
                g_CurrentTargetObject = _hit.collider.transform.parent.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);
                if (_rayDis < fCollectTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.transform.parent.gameObject;
                        CurrentTargetClear();

                        _currectTargetRockInfo = g_TempTargetObject.GetComponent<RockInfo>();
                        _currectTargetRockInfo._outLine.enabled = true;

                        if (!String.IsNullOrEmpty(PlayerEquipManager.m_Collect_PickAxeEquipData))
                            _uiManager.SetPlayerActionBTN(WeaponManager.WeaponType.C_PICKAXE);
                    }
                }
            }
            else if (_hit.collider.CompareTag("BUILD") || _hit.collider.CompareTag("CAMPFIRE"))
            {
                // BUILD and CAMPFIRE colliders also sit on children of the object that carries
                // BuildInfo.
                g_CurrentTargetObject = _hit.collider.transform.parent.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);
                if (_rayDis < fCollectTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.transform.parent.gameObject;
                        CurrentTargetClear();

                        _currectTargetBuildInfo = g_TempTargetObject.GetComponent<BuildInfo>();
                        _currectTargetBuildInfo._outLine.enabled = true;

                        // 建設ボタンの設置
                        _uiManager.EnableBuildActionBTN(_currectTargetBuildInfo.Itemindex);

                        // 建設対象が焚き火の場合は機能を追加する
                        if (_currectTargetBuildInfo.Itemindex == 7001)
                        {
                            _currectTargetBuildInfo._campFireGauge.g_Guage.SetActive(true);
                            _uiCookManager.CookBtnStateChange(_currectTargetBuildInfo.buildNumberCount);
                        }
                        else if (_currectTargetBuildInfo.Itemindex == 7003)
                        {
                            _currectTargetBuildInfo._campFireGauge.g_Guage.SetActive(true);
                            _uiCookManager.CookBtnStateChange(_currectTargetBuildInfo.buildNumberCount);
                        }
                    }
                }
            }
            else if (_hit.collider.CompareTag("SHIP"))
            {
                g_CurrentTargetObject = _hit.collider.transform.parent.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);

                // Ships use the wider fShipTargetDis, and no campfire handling applies to them.
                if (_rayDis < fShipTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.transform.parent.gameObject;
                        CurrentTargetClear();

                        _currectTargetBuildInfo = g_TempTargetObject.GetComponent<BuildInfo>();
                        _currectTargetBuildInfo._outLine.enabled = true;

                        // 建設ボタンの設置
                        _uiManager.EnableBuildActionBTN(_currectTargetBuildInfo.Itemindex);
                    }
                }
            }
            else if (_hit.collider.CompareTag("ANIMAL"))
            {
                g_CurrentTargetObject = _hit.collider.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);

                // Animal targets get no outline or button. Selecting one only fills
                // _currectTargetAnimalInfo for the weapon overload of SetAnimalDamage.
                if (_rayDis < fAnimalTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.transform.gameObject;
                        CurrentTargetClear();

                        _currectTargetAnimalInfo = g_TempTargetObject.GetComponent<AnimalInfo>();
                    }
                }
            }
            else if (_hit.collider.CompareTag("Research"))
            {
                g_CurrentTargetObject = _hit.collider.transform.parent.gameObject;
                _rayDis = Vector3.Distance(_transform.position, g_CurrentTargetObject.transform.position);

                if (_rayDis < fCollectTargetDis)
                {
                    bTargetNull = false;
                    // ターゲットが変更された場合は、もう一度初期化を行う
                    if (g_CurrentTargetObject != g_TempTargetObject)
                    {
                        // ターゲットが変更された時も、認証は初期化を行う
                        g_TempTargetObject = _hit.collider.transform.parent.gameObject;
                        CurrentTargetClear();

                        _currectReseachInfo = g_TempTargetObject.GetComponent<ResearchInfo>();
                        // Research targets may lack an outline, so its absence is tolerated here
                        // and in CurrentTargetClear.
                        if (_currectReseachInfo._outLine != null)
                            _currectReseachInfo._outLine.enabled = true;

                        _uiManager._researchManager.InitResearch(_currectReseachInfo.iResearchIndex, _currectReseachInfo.iResearchStep, _currectReseachInfo.iResearchType);
                        _uiManager.EnableEventBTN(_currectReseachInfo.iResearchType);
                    }
                }
            }
        }

        // With no valid target outside build crafting, everything is cleared, and that restores
        // the equipped weapon's action button.
        if (bTargetNull && !BuildManager.m_bBuildCraftFlag)
        {
            g_TempTargetObject = null;
            // ターゲットが存在しない場合は、固有情報を初期化する
            CurrentTargetClear();
        }
        // While crafting, the box cast is skipped, so bTargetNull is always true. This block then
        // drops only a build target's outline and button and leaves any other target field
        // untouched.
        if (BuildManager.m_bBuildCraftFlag && _currectTargetBuildInfo != null && bTargetNull)
        {
            g_TempTargetObject = null;

            if (_currectTargetBuildInfo != null)
            {
                if (_currectTargetBuildInfo._outLine.enabled)
                    _currectTargetBuildInfo._outLine.enabled = false;
                _uiManager.DisableBuildActionBTN(_currectTargetBuildInfo.Itemindex);
            }
            _currectTargetBuildInfo = null;
        }

        yield return null;
    }

    /// <summary>
    /// Clears both locomotion bools, used on boarding so walking or running cannot override the
    /// seated animation.
    /// </summary>
    private void PlayerAnimReset()
    {
        _playerAnim.SetBool("IsWalk", false);
        _playerAnim.SetBool("IsRun", false);
    }

    // サーチ情報の、現在のターゲット（ターゲットID、ターゲット状態、ターゲットアウトライン）初期化
    private void CurrentTargetClear()
    {
        if (_currectTargetTreeInfo != null)
        {
            if (_currectTargetTreeInfo._outLine.enabled)
                _currectTargetTreeInfo._outLine.enabled = false;

            SetActionBTNReset();
        }

        if (_currectTargetRockInfo != null)
        {
            if (_currectTargetRockInfo._outLine.enabled)
                _currectTargetRockInfo._outLine.enabled = false;

            SetActionBTNReset();
        }

        if (_currectTargetPickInfo != null)
        {
            if (_currectTargetPickInfo._outLine.enabled)
                _currectTargetPickInfo._outLine.enabled = false;
            SetActionBTNReset();
        }

        if (_currectTargetBuildInfo != null)
        {
            if (_currectTargetBuildInfo._outLine.enabled)
                _currectTargetBuildInfo._outLine.enabled = false;

            _uiManager.DisableBuildActionBTN(_currectTargetBuildInfo.Itemindex);
            SetActionBTNReset();
        }

        if (_currectReseachInfo != null)
        {
            if (_currectReseachInfo._outLine != null)
                if (_currectReseachInfo._outLine.enabled)
                    _currectReseachInfo._outLine.enabled = false;

            _uiManager._researchManager.ResearchExit();
            _uiManager.DisableEventBTN();
        }

        _currectTargetTreeInfo = null;
        _currectTargetRockInfo = null;
        _currectTargetPickInfo = null;
        _currectTargetBuildInfo = null;
        _currectTargetAnimalInfo = null;
        _currectReseachInfo = null;
    }

    public void delaySetAnimalDamage(WeaponManager.WeaponType _weaponType, float delay)
    {
        StartCoroutine(_delaySetAnimalDamage(_weaponType, delay));
    }

    IEnumerator _delaySetAnimalDamage(WeaponManager.WeaponType _weaponType, float delay)
    {
        yield return new WaitForSeconds(delay);
        SetAnimalDamage(_weaponType);
    }

    public bool SetAnimalDamage(WeaponManager.WeaponType _weaponType)
    {
        if (_currectTargetAnimalInfo == null)
            return false;

        if (_currectTargetAnimalInfo.hp <= 0)
            return false;

        // The integer overload of Random.Range excludes the upper bound, so this yields 0 or 1 and
        // one of the two hit sounds always plays.
        int _rndSound = UnityEngine.Random.Range(0, 2);

        switch (_rndSound)
        {
            case 0:
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._EnemyHit01);
                break;
            case 1:
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._EnemyHit02);
                break;
        }

        // Durability is decremented by one for every weapon type, but only non-STONE weapons write
        // the result back to the equip and inventory data.
        string _ItemData = InventoryData.InventoryItemDurability(WeaponManager.m_iEquipedWeaponInvenIndex, -1);

        if (_weaponType != WeaponManager.WeaponType.STONE)
        {
            PlayerEquipManager.SetWeaponEquipData(_ItemData);
            InventoryData.SetInventoryValue(WeaponManager.m_iEquipedWeaponInvenIndex, _ItemData);
        }

        // 한개 남은 아이템의 경우 제거시 아이템이 완전 사라지면서 소재가 중복
        // 정식으로 장비가 없는경우 Clear 해줌
        if (InventoryData.GetInventoryItemDurability(WeaponManager.m_iEquipedWeaponInvenIndex) <= 0)
        {
            PlayerEquipManager.SetWeaponEquipData(string.Empty);
            int _Itemindex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
            _weaponManager.SetEquip(_Itemindex, 1);
            InventoryData.SetInventoryItemUsedCheck(WeaponManager.m_iEquipedWeaponInvenIndex, 0, null);
        }

        // 장착 아이템 해제시 즉시 퀵슬롯 정보를 갱신
        if (WeaponManager.m_iEquipedWeaponInvenIndex > 0 && WeaponManager.m_iEquipedWeaponInvenIndex < 7)
            _uiManager._QuickSlotManager.InitQuickSlot();

        // A bow adds the damage of the equipped ammunition item, read from the sub-weapon equip
        // data, to the base damage.
        if (_weaponType == WeaponManager.WeaponType.BOW)
        {
            string _subItemEquipData = PlayerEquipManager.GetSubWeaponEquipData();
            int _subItemIndex = InventoryData.GetItemIndexParse(_subItemEquipData);

            _currectTargetAnimalInfo.hp -= PlayerInfo.GetDamage() + PlayerInfo.GetDamage(_subItemIndex);
        }
        else
        {
            _currectTargetAnimalInfo.hp -= PlayerInfo.GetDamage();
        }

        // Hit effects spawn 0.2, 1 or 1.5 units above the animal according to its size, and LARGE
        // reuses the medium effect. The rotation's yaw is the character's yaw plus 180.
        switch (_currectTargetAnimalInfo._animalAI._animalSize)
        {
            case AnimalAI.AnimalSize.SMALL:
                _myCharacter._effectManager._poolEffect_AnimalSmallHit.ObjectMake(_currectTargetAnimalInfo.transform.position + new Vector3(0f, 0.2f, 0f), true,
                    new Vector3(-55f, _myCharacter._baseCharacterTransform.localEulerAngles.y + 180f, 0f));
                break;
            case AnimalAI.AnimalSize.MEDIUM:
                _myCharacter._effectManager._poolEffect_AnimalMediumHit.ObjectMake(_currectTargetAnimalInfo.transform.position + new Vector3(0f, 1f, 0f), true,
                    new Vector3(-55f, _myCharacter._baseCharacterTransform.localEulerAngles.y + 180f, 0f));
                break;
            case AnimalAI.AnimalSize.LARGE:
                _myCharacter._effectManager._poolEffect_AnimalMediumHit.ObjectMake(_currectTargetAnimalInfo.transform.position + new Vector3(0f, 1.5f, 0f), true,
                    new Vector3(-55f, _myCharacter._baseCharacterTransform.localEulerAngles.y + 180f, 0f));
                break;
        }

        // LookAt may tilt the character toward the animal, so pitch and roll are reset, leaving
        // only a horizontal turn.
        _myCharacter._baseCharacterTransform.LookAt(_myCharacter._currectTargetAnimalInfo.transform);
        _myCharacter._baseCharacterTransform.localEulerAngles = new Vector3(0, _myCharacter._baseCharacterTransform.localEulerAngles.y, 0);

        if (_currectTargetAnimalInfo.hp <= 0)
        {
            _currectTargetAnimalInfo._animalAI.SetDie();
            // Disabling the collider stops the box cast from hitting the dead animal, so it cannot
            // be targeted or damaged again.
            _currectTargetAnimalInfo._collider.enabled = false;
            SetAnimalDropItem(_currectTargetAnimalInfo);
        }
        else
        {
            // 살아 있으면서 육식공격 반환
            if (_currectTargetAnimalInfo._animalAI.bCarnivoreAnimal(_currectTargetAnimalInfo._animalAI.iAnimalIndex))
            {
                StartCoroutine(_currectTargetAnimalInfo._animalAI.AnimalTargetFollow(4f));
            }
            else
            {
                StartCoroutine(_currectTargetAnimalInfo._animalAI.AwayObjectMake());
            }
        }

        // The hunger cost per hit is 0.2 minus 0.02 per level at entry 204. For example, level 3
        // costs 0.2 - 0.06 = 0.14, and level 10 costs nothing.
        float fReduceHungryValue = 0.2f - (UITrainingManager.m_iTrainingLevel[204] * 0.02f);
        PlayerStatus.Instance.PlayerHungryValue -= fReduceHungryValue;
        return true;
    }

    public bool SetAnimalDamage(AnimalInfo _animalInfo, int _hitItemIndex)
    {
        if (_animalInfo.hp <= 0)
            return false;

        // Items 5081 to 5084 play trap sounds, and any other item plays one of the two random hit
        // sounds.
        if (_hitItemIndex == 5081)
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Trap01);
        else if (_hitItemIndex == 5082 || _hitItemIndex == 5083 || _hitItemIndex == 5084)
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Trap02);
        else
        {
            int _rndSound = UnityEngine.Random.Range(0, 2);

            switch (_rndSound)
            {
                case 0:
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._EnemyHit01);
                    break;
                case 1:
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._EnemyHit02);
                    break;
            }
        }
        

        _animalInfo.hp -= PlayerInfo.GetDamage(_hitItemIndex);

        switch (_animalInfo._animalAI._animalSize)
        {
            case AnimalAI.AnimalSize.SMALL:
                _myCharacter._effectManager._poolEffect_AnimalSmallHit.ObjectMake(_animalInfo.transform.position + new Vector3(0f, 0.2f, 0f), true,
                    new Vector3(-55f, _myCharacter._baseCharacterTransform.localEulerAngles.y + 180f, 0f));
                break;
            case AnimalAI.AnimalSize.MEDIUM:
                _myCharacter._effectManager._poolEffect_AnimalMediumHit.ObjectMake(_animalInfo.transform.position + new Vector3(0f, 1f, 0f), true,
                    new Vector3(-55f, _myCharacter._baseCharacterTransform.localEulerAngles.y + 180f, 0f));
                break;
            case AnimalAI.AnimalSize.LARGE:
                _myCharacter._effectManager._poolEffect_AnimalMediumHit.ObjectMake(_animalInfo.transform.position + new Vector3(0f, 1.5f, 0f), true,
                    new Vector3(-55f, _myCharacter._baseCharacterTransform.localEulerAngles.y + 180f, 0f));
                break;
        }

        if (_animalInfo.hp <= 0)
        {
            _animalInfo._animalAI.SetDie();
            _animalInfo._collider.enabled = false;
            SetAnimalDropItem(_animalInfo);
        }
        else
        {
            // Trap items never provoke a surviving animal; only non-trap hits make it chase or
            // flee.
            if (!ItemTable.m_bTrapItem(_hitItemIndex))
            {
                // 살아 있으면서 육식공격 반환
                if (_animalInfo._animalAI.bCarnivoreAnimal(_animalInfo._animalAI.iAnimalIndex))
                {
                    StartCoroutine(_animalInfo._animalAI.AnimalTargetFollow(4f));
                }
                else
                {
                    StartCoroutine(_animalInfo._animalAI.AwayObjectMake());
                }
            }
        }
        return true;
    }

    public void SetAnimalDropItem(AnimalInfo __animalInfo)
    {
        StartCoroutine(delayMeatDrop(__animalInfo._animalAI.iAnimalIndex, __animalInfo));
        StartCoroutine(delaySpecialDrop(__animalInfo._animalAI.iAnimalIndex, __animalInfo));
        int _increaseProb = 8 * UITrainingManager.m_iTrainingLevel[203];
        if (Utility.bProbability(30 + _increaseProb))
            StartCoroutine(delayLeatherDrop(__animalInfo._animalAI.iAnimalIndex, __animalInfo));
    }

    private IEnumerator delayMeatDrop(int AnimalIndex, AnimalInfo _animalInfo)
    {
        yield return new WaitForSeconds(0.3f);
        switch (AnimalIndex)
        {
            case 1: 
                ItemManager._itemManager.Pool_DropItem_MeatSmall.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 2:
                ItemManager._itemManager.Pool_DropItem_MeatSmall.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 3:
                for (int a = 0; a < 2; a++)
                    ItemManager._itemManager.Pool_DropItem_MeatLarge.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 4:
                for (int a = 0; a < 2; a++)
                    ItemManager._itemManager.Pool_DropItem_MeatSmall.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 5:
                for (int a = 0; a < 2; a++)
                    ItemManager._itemManager.Pool_DropItem_MeatMedium.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 11:
                ItemManager._itemManager.Pool_DropItem_MeatSmall.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 12:
                // The loop condition calls Random.Range(1, 3) again on each pass. The first pass
                // always runs, the second runs when the new roll is 2, and a third never can, so
                // one or two items drop with equal odds.
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_MeatMedium.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 13:
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_MeatMedium.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 14:
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_MeatMedium.ObjectMake(_animalInfo.transform.position, false);
                break;
        }
    }

    private IEnumerator delayLeatherDrop(int AnimalIndex, AnimalInfo _animalInfo)
    {
        yield return new WaitForSeconds(0.3f);
        switch (AnimalIndex)
        {
            case 3:
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_Leather02.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 4:
                ItemManager._itemManager.Pool_DropItem_Leather01.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 5:
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_Leather01.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 12:
                ItemManager._itemManager.Pool_DropItem_Leather01.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 13:
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_Leather02.ObjectMake(_animalInfo.transform.position, false);

                break;
            case 14:
                for (int a = 0; a < UnityEngine.Random.Range(1, 3); a++)
                    ItemManager._itemManager.Pool_DropItem_Leather01.ObjectMake(_animalInfo.transform.position, false);
                break;
        }
    }

    private IEnumerator delaySpecialDrop(int AnimalIndex, AnimalInfo _animalInfo)
    {
        yield return new WaitForSeconds(0.3f);
        // Training entry 213 adds 8 per level to the normal special-drop chances; the fixed 90
        // rolls ignore it.
        int _increaseProb = 8 * UITrainingManager.m_iTrainingLevel[213];
        switch (AnimalIndex)
        {
            case 22:
                // For animal 22 the chance depends on entry 31 of m_iResearch_State_Index: when it
                // equals 1 the roll is 90, otherwise 23 plus the training bonus. Animal 5 uses the
                // same entry, checking for 3.
                if(UIResearchMng.m_iResearch_State_Index[31] == 1)//21번 니들마멋 개체라면
                {
                    if (Utility.bProbability(90))
                        ItemManager._itemManager.Pool_DropItem_Niddle01.ObjectMake(_animalInfo.transform.position, false);
                }
                else
                {
                    if (Utility.bProbability(23 + _increaseProb))
                        ItemManager._itemManager.Pool_DropItem_Niddle01.ObjectMake(_animalInfo.transform.position, false);
                }
                break;
            case 3:
                if (Utility.bProbability(20 + _increaseProb))
                    ItemManager._itemManager.Pool_DropItem_Horn02.ObjectMake(_animalInfo.transform.position, false);
                break;
            case 5:
                if (UIResearchMng.m_iResearch_State_Index[31] == 3)//23번 스노우불 개체라면
                {
                    if (Utility.bProbability(90))
                        ItemManager._itemManager.Pool_DropItem_Horn01.ObjectMake(_animalInfo.transform.position, false);
                }
                else
                {
                    if (Utility.bProbability(23 + _increaseProb))
                        ItemManager._itemManager.Pool_DropItem_Horn01.ObjectMake(_animalInfo.transform.position, false);
                }
                break;
        }
    }

    public void SetActionBTNReset()
    {
        if (BuildManager.m_bBuildCraftFlag)
            return;

        int _Itemindex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
        _uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(_Itemindex));
        _weaponManager.SetEquip(_Itemindex, 0);
    }

    void SetJump()
    {
        if (m_bPlayerShipBoarding)
            return;

        if (!grounded)
            if (Mathf.Abs(_rigidbody.velocity.y) <= 0.001f)
                grounded = true;
        if (hasJumped)
        {
            _rigidbody.AddForce(_transform.up * jumppwer);
            grounded = false;
            hasJumped = false;
        }
    }

    void DelayFreeze()
    {
        hasJumped = true;
        _playerAnim.Play("Jump", -1, 0);
    }

    public void Jump()
    {
        if (m_bCharacterDeadState)
            return;

        if (_playerAnim.GetCurrentAnimatorStateInfo(0).IsName("Jump"))
            return;

        if (grounded)
        {
            Invoke("DelayFreeze", 0.01f);
        }
    }

    // 플레이어 보트패딩
    public void PlayBoatPadding()
    {
        if (BuildInfo_MyShip == null)
            return;
        if (BuildInfo_MyShip.Itemindex == 8008)
            return;

        // Only PaddingRight is ever played here. The PaddingLeft branch below acts whenever the
        // base layer happens to be in that state.
        if (!bPaddFlag)
        {
            bPaddFlag = true;
            bPaddAnimationFlag = false;
            _playerAnim.Play("PaddingRight");
        }

        // _myCharacter._playerAnim is this object's animator when this component is the registered
        // instance.
        if (MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("PaddingRight"))
        {
            fPaddCurrentTime += Time.deltaTime;
            // In PaddingRight, with the paddle still in the right hand and more than 0.3 seconds
            // since the last swap, the paddle moves to the left hand over 0.25 seconds and a
            // paddle sound plays. The left-state branch moves it back the same way.
            if (!bPaddAnimationFlag && fPaddCurrentTime > 0.3f)
            {
                bPaddAnimationFlag = true;
                fPaddCurrentTime = 0f;
                if (BuildInfo_MyShip.Itemindex == 8001 || BuildInfo_MyShip.Itemindex == 8003)
                {
                    t_Padd = _weaponManager.g_Padd[0].transform;
                }
                else if (BuildInfo_MyShip.Itemindex == 8006)
                {
                    t_Padd = _weaponManager.g_Padd[1].transform;
                }
                if (t_Padd != null)
                {
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Paddle01, 0.95f);
                    t_Padd.parent = _weaponManager.t_HandLeft;
                    HOTween.To(t_Padd, 0.25f, new TweenParms().Prop("localPosition", new Vector3(-0.39f, 3.02f, 1.41f)).Ease(EaseType.Linear));
                    HOTween.To(t_Padd, 0.25f, new TweenParms().Prop("localRotation", new Vector3(-59.85f, -20.4f, 34.5f)).Ease(EaseType.Linear));
                }
            }
        }
        if (MyCharacter._myCharacter._playerAnim.GetCurrentAnimatorStateInfo(0).IsName("PaddingLeft"))
        {
            fPaddCurrentTime += Time.deltaTime;
            if (bPaddAnimationFlag && fPaddCurrentTime > 0.3f)
            {
                bPaddAnimationFlag = false;
                fPaddCurrentTime = 0f;
                if (BuildInfo_MyShip.Itemindex == 8001 || BuildInfo_MyShip.Itemindex == 8003)
                {
                    t_Padd = _weaponManager.g_Padd[0].transform;
                }
                else if (BuildInfo_MyShip.Itemindex == 8006)
                {
                    t_Padd = _weaponManager.g_Padd[1].transform;
                }
                if (t_Padd != null)
                {
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Paddle02, 0.95f);
                    t_Padd.parent = _weaponManager.t_HandRight;
                    HOTween.To(t_Padd, 0.25f, new TweenParms().Prop("localPosition", new Vector3(0.7f, -0.73f, -3.59f)).Ease(EaseType.Linear));
                    HOTween.To(t_Padd, 0.25f, new TweenParms().Prop("localRotation", new Vector3(7.78f, 171.6f, -104.13f)).Ease(EaseType.Linear));
                }
            }
        }
    }

    // 플레이어 보트엔진
    public void PlayBoatMotor(float _rotPower)
    {
        if (BuildInfo_MyShip == null)
            return;

        if(BuildInfo_MyShip.Itemindex == 8008)
            BuildInfo_MyShip.t_Motor.localEulerAngles -= new Vector3(0f, 0f, _rotPower * Time.deltaTime);
    }

    public void SetChangeRunStatus()
    {
        if (bSwimFlag)
            return;
        if (!m_bCharacterRunState)
        {
            m_bCharacterRunState = true;
            _uiManager.g_RunEnable.SetActive(true);
            _playerAnim.SetBool("IsRun", true);
            _playerAnim.SetBool("IsWalk", false);
        }
    }

    public void SetChangeWalkStatus()
    {
        if (m_bCharacterRunState)
        {
            m_bCharacterRunState = false;
            _uiManager.g_RunEnable.SetActive(false);
            _playerAnim.SetBool("IsRun", false);
            _playerAnim.SetBool("IsWalk", true);
        }
    }

    // 총 or 활 장비 슛후 일정 시간후 바라봄 해제(예외처리)
    public void ArrowShotFinish(float _finishTime)
    {
        StartCoroutine(Cou_ArrowShotFinish(_finishTime));
    }

    public IEnumerator Cou_ArrowShotFinish(float _finishTime)
    {
        string _ItemData = string.Empty;
        string Equiped_ItemData = string.Empty;
        int _ItemIndex = 0;
        int _ItemAmount = 0;
        switch (WeaponManager._WeaponType)
        {
            case WeaponManager.WeaponType.BOW:
                _ItemData = PlayerEquipManager.GetSubWeaponEquipData();
                if (!String.IsNullOrEmpty(_ItemData))
                {
                    _ItemIndex = InventoryData.GetItemIndexParse(_ItemData);
                    // The stored count for the item index is read, reduced by one, and written
                    // back later. For example, 10 arrows become 9.
                    _ItemAmount = ItemData.GetItemIndex(_ItemIndex);
                    _ItemAmount -= 1;
                    // An empty result from the durability call means the last unit was used, and
                    // the next block then clears the equip data and the slot.
                    Equiped_ItemData = InventoryData.InventoryItemDurability(WeaponManager.m_iEquipedSubWeaponInvenIndex, -1);
                    InventoryData.SetInventoryValue(WeaponManager.m_iEquipedSubWeaponInvenIndex, Equiped_ItemData);

                    // 한개 남은 아이템의 경우 제거시 아이템이 완전 사라지면서 소재가 중복  
                    // 정식으로 장비가 없는경우 Clear 해줌
                    if (String.IsNullOrEmpty(Equiped_ItemData))
                    {
                        PlayerEquipManager.SetSubWeaponEquipData(string.Empty);
                        InventoryData.SetInventoryItemUsedCheck(WeaponManager.m_iEquipedSubWeaponInvenIndex, 0, null);
                    }
                    else
                        PlayerEquipManager.SetSubWeaponEquipData(Equiped_ItemData);

                    // 장착 아이템 해제시  현재 보유 탄수를 동기화
                    ItemData.SetItemIndex(_ItemIndex, _ItemAmount);

                    // 장착 아이템 해제시 즉시 퀵슬롯 정보를 갱신
                    if (WeaponManager.m_iEquipedSubWeaponInvenIndex > 0 && WeaponManager.m_iEquipedSubWeaponInvenIndex < 7)
                        _uiManager._QuickSlotManager.InitQuickSlot();
                }
                break;
            case WeaponManager.WeaponType.STONE:
                _ItemData = PlayerEquipManager.GetWeaponEquipData();
                _ItemIndex = InventoryData.GetItemIndexParse(_ItemData);
                _ItemAmount = ItemData.GetItemIndex(_ItemIndex);
                _ItemAmount -= 1;
                Equiped_ItemData = InventoryData.InventoryItemDurability(WeaponManager.m_iEquipedWeaponInvenIndex, -1);
                InventoryData.SetInventoryValue(WeaponManager.m_iEquipedWeaponInvenIndex, Equiped_ItemData);

                // 한개 남은 아이템의 경우 제거시 아이템이 완전 사라지면서 소재가 중복  
                // 정식으로 장비가 없는경우 Clear 해줌
                if (String.IsNullOrEmpty(Equiped_ItemData))
                {
                    PlayerEquipManager.SetWeaponEquipData(string.Empty);
                    InventoryData.SetInventoryItemUsedCheck(WeaponManager.m_iEquipedWeaponInvenIndex, 0, null);
                    _myCharacter._playerAnim.SetBool("Aiming", false);
                    // 마지막돌 던진 후 애니메이션끝난 후에 바꿔끼기
                    yield return new WaitForSeconds(0.5f);
                    _weaponManager.SetEquip(0, 1);
                }
                else
                    PlayerEquipManager.SetWeaponEquipData(Equiped_ItemData);

                // 장착 아이템 해제시  현재 보유 탄수를 동기화
                ItemData.SetItemIndex(_ItemIndex, _ItemAmount);

                // 장착 아이템 해제시 즉시 퀵슬롯 정보를 갱신
                if (WeaponManager.m_iEquipedWeaponInvenIndex > 0 && WeaponManager.m_iEquipedWeaponInvenIndex < 7)
                    _uiManager._QuickSlotManager.InitQuickSlot();
                break;
        }

        yield return new WaitForSeconds(_finishTime);
        GameManager.m_bArrowFireFInished = false;

        // The weapon type is read again after waiting, so the extra 0.5 seconds depends on the
        // weapon equipped by then.
        switch (WeaponManager._WeaponType)
        {
            case WeaponManager.WeaponType.BOW:
                yield return new WaitForSeconds(0.5f);
                break;
            case WeaponManager.WeaponType.STONE:
                yield return new WaitForSeconds(0.5f);
                break;
        }
        // This flag clears last, after both the finish wait and the extra half second.
        GameManager.m_bArrowFireFlag = false;
    }

    public void WaterRingEffect()
    {
        fCurrenTime01 += Time.deltaTime;
        if (fCurrenTime01 - fLastTime01 > 0.8f)
        {
            if (!m_bPlayerShipBoarding)
            {
                fLastTime01 = fCurrenTime01;
                _myCharacter._effectManager._poolEffect_SwimRing.ObjectMake(_myCharacter._transform.localPosition, true);
            }
        }
    }

    public void WaterBubbleEffect()
    {
        fCurrenTime02 += Time.deltaTime;
        if (fCurrenTime02 - fLastTime02 > 1f)
        {
            fLastTime02 = fCurrenTime02;
            _myCharacter._effectManager._poolEffect_SwimBuble.ObjectMake(_myCharacter._transform.localPosition + _myCharacter._baseCharacterTransform.forward * 2.2f, true);
        }
    }

    // 아이템 클릭(먹는 행위)
    public void PlayerEat(int EatItemIndex)
    {
        if (EatItemIndex != 5001 && m_bFoodEatingFlag) // 밴드 아닌 것만
            return;

        _weaponManager.SetWeaponAllHide();
        StartCoroutine(_FoodMng.FoodEat(EatItemIndex));
        if (EatItemIndex == 5001) // 밴드
        {
        }
        else if (EatItemIndex == 5003 || EatItemIndex == 5004) // 해독초오, 해독초딸
        {
            _playerAnim.Play("Item-Drink");
        }
        else
        {
            _playerAnim.Play("Item-Eat");
        }
        // Hunger is added directly with no clamp in this method. Item indices without a case still
        // animate and save but change no stats.
        switch (EatItemIndex)
        {
            case 5001: // 밴드
                PlayerStatus.Instance.SetBandage();// 연속으로 먹어도 바로 그게아니라 풀회복됨
                StopCoroutine("EatingStatusUp");
                // StopCoroutine with a string stops only coroutines started by name, so
                // EatingStatusUp is started by name for the restart to cancel the previous run.
                // That restart resets its one-second gauge window.
                StartCoroutine("EatingStatusUp");
                break;
            case 5003: // 민트
                PlayerStatus.Instance.ClearBleeding();
                _playerStatus.SetHP(5, string.Empty, 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5004: // 해독초우엉
                PlayerStatus.Instance.ClearPoison();
                _playerStatus.SetHP(5, string.Empty, 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5007: // 딸기
                _playerStatus.m_fStatus_Hungry += 11f;
                _playerStatus.SetHP(4, string.Empty, 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5008: // 빌베리
                _playerStatus.m_fStatus_Hungry += 16f;
                _playerStatus.SetHP(6, string.Empty, 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5009: // 애플베리
                _playerStatus.m_fStatus_Hungry += 21f;
                _playerStatus.SetHP(8, string.Empty, 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5012: // 블루베리
                _playerStatus.m_fStatus_Hungry += 9f;
                _playerStatus.SetHP(5, string.Empty, 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5013: // 토마토
                _playerStatus.m_fStatus_Hungry += 16f;
                _runGauge.SetStamina(16);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5014: // 매콤토마토
                _playerStatus.m_fStatus_Hungry += 23f;
                _runGauge.SetStamina(24);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5015: // 칠리고추
                _playerStatus.m_fStatus_Hungry += 29f;
                _playerStatus.SetFoodDamageUp(3);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5016: // 스파이시고추
                _playerStatus.m_fStatus_Hungry += 30f;
                _playerStatus.SetFoodDamageUp(5);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5044: // 포도
                _playerStatus.m_fStatus_Hungry += 13f;
                _playerStatus.SetFoodDamageUp(2);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5046: // 열매버섯
                _uiManager.PlayerText("우웩..");
                _playerStatus.m_fStatus_Hungry += 8f;
                // A negative SetHP amount passes a cause text along with it, while healing calls
                // pass an empty string.
                _playerStatus.SetHP(-4, "식중독", 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5047: // 붉은버섯
                _uiManager.PlayerText("우웩..");
                _playerStatus.m_fStatus_Hungry += 13f;
                _playerStatus.SetHP(-6, "식중독", 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5048: // 벚꽃버섯
                _uiManager.PlayerText("우웩..");
                _playerStatus.m_fStatus_Hungry += 18f;
                _playerStatus.SetHP(-8, "식중독", 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5051: // 산파는대
                _playerStatus.m_fStatus_Hungry += 3f;
                _runGauge.SetStamina(4);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5052: // 물파는대
                _uiManager.PlayerText("우웩..");
                _playerStatus.m_fStatus_Hungry += 4f;
                _playerStatus.SetHP(-4, "식중독", 0);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5057: // 연어
                _playerStatus.m_fStatus_Hungry += 4f;
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5058: // 물고기
                _playerStatus.m_fStatus_Hungry += 6f;
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5062: // 색소폰
                _playerStatus.m_fStatus_Hungry += 3f;
                _runGauge.SetStamina(5);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5064: // 바나나
                _playerStatus.m_fStatus_Hungry += 5f;
                _runGauge.SetStamina(6);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
            case 5066: // 파인애플
                _playerStatus.m_fStatus_Hungry += 5f;
                _runGauge.SetStamina(6);
                StopCoroutine("EatingStatusUp");
                StartCoroutine("EatingStatusUp");
                break;
        }
        StatusSave();
    }

    // 먹었을떄 상태창 올라가는동안 회피불가 막음
    IEnumerator EatingStatusUp()
    {
        if (_uiManager._statusGauge_Hungry.UpFlag())
            _uiManager._statusGauge_Hungry.StatusUp();
        yield return new WaitForSeconds(1f);
        _uiManager._statusGauge_Hungry.StatusClear();
        yield return null;
    }

    // 덫 설치시
    public void InstallTrap(int _itemIndex)
    {
        _playerAnim.Play("Gather-Kneeling");
        // The trap appears 1.5 seconds after the kneeling animation starts.
        StartCoroutine(delayInstallTrap(_itemIndex));
    }
    private IEnumerator delayInstallTrap(int _itemIndex)
    {
        yield return new WaitForSeconds(1.5f);

        GameObject g_TempTrap = null;
        // Trap item indices map onto g_Trap from 5081 upward, so 5081 uses slot 0 and 5084 uses
        // slot 3. The trap is placed 1.3 units in front of the character.
        g_TempTrap = Instantiate(g_Trap[_itemIndex - 5081]);
        g_TempTrap.transform.localPosition = _myCharacter.transform.localPosition + _baseCharacterTransform.forward * 1.3f;
    }

    // 상태값 저장
    public void StatusSave()
    {
        PlayerStatus.PLYAER_TEMPERATURE = _playerStatus.m_fStatus_Temperature;
        PlayerStatus.PLYAER_FATIGUE = _playerStatus.m_fStatus_Fatigue;
        PlayerStatus.PLYAER_HUNGRY = _playerStatus.m_fStatus_Hungry;

        DailyManager.SURVIVAL_DAY = DailyManager.m_iSurvivalDays;
        DailyManager.SURVIVAL_TIME = Singleton<SkyboxCycleManager>.Instance.AllCycleProgress;
    }

    public void WalkSound(float _fWalkSoundRepeatSpeed)
    {
        fCurrentTime_Sfx01 += Time.deltaTime;
        if(fCurrentTime_Sfx01 - fLastTime_Sfx01 >= _fWalkSoundRepeatSpeed)
        {
            int _randomSound = UnityEngine.Random.Range(0, 4);
            switch (_randomSound)
            {
                case 0:
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._footStep_Sand01);
                    break;
                case 1:
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._footStep_Sand02);
                    break;
                case 2:
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._footStep_Sand03);
                    break;
                case 3:
                    Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._footStep_Sand04);
                    break;

            }
            fLastTime_Sfx01 = fCurrentTime_Sfx01;
        }
    }

    // 메인 화면으로 되돌아가기
    public void PlayerGiveUp()
    {
        // Loads the Lobby scene asynchronously.
        Application.LoadLevelAsync("Lobby");
    }

    // 플레이어 부활
    public void PlayerRevival()
    {
        // Clearing the dead flag lets Jump work again.
        m_bCharacterDeadState = false;

        UIHideManager.HIDEMNG.UIActive();
        GameManager.m_bJoystickState = true;
        m_bPlayerFollowPossibleState = true;

        Global.GAME_OVER = 0;
        _playerStatus.m_fStatus_Fatigue = 100;
        _playerStatus.m_fStatus_Hungry = 100;
        _playerStatus.m_fStatus_Temperature = 100;
        // HP is reset to the start HP, and SetHP with 0 passes that value through the status code
        // without changing it.
        _playerStatus.fCurrentHP = PlayerInfo.GetStartHP();
        _playerStatus.fStartHP = PlayerInfo.GetStartHP();
        _playerStatus.SetHP(0, string.Empty, 0);

        _playerAnim.Play("Idle");

        // Returns the character to local zero and puts the camera back to the stored pose before
        // hiding the death popup.
        _myCharacter._baseCharacterTransform.localPosition = Vector3.zero;
        t_mainCamera.localPosition = Vec3_PreMainCamerPos;
        t_mainCamera.localEulerAngles = Vec3_PreMainCamerAngle;
        _uiManager.Obj_UIDeadPopup.SetActive(false);
    }
}
