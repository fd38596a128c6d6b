/*
 * Acts as the scene-wide game controller, reachable through the static _gameManager. Awake sets
 * frame-rate and sleep settings and loads equipment slots into PlayerEquipManager. It then builds
 * the in-world character and a separate UI preview character, and fills training values. Start
 * picks the background music and fills inventory icons. Later calls switch rain effects, music,
 * clouds and blur. PlayerInit must run before UIPlayerInit, because only PlayerInit sets
 * iSelectCharacterIndex. Many static flags here are shared with other managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Static instance assigned in Awake.
    /// </summary>
    public static GameManager _gameManager;
    public static bool m_bInGameStart;

    public MyCharacter _myCharacter;
    public BuildManager _BuildManager;
    public ResearchManager _researchManager;
    public ItemManager _itemManager;
    public GameObject g_LightSun;
    public GameObject g_LightNight;
    public GameObject g_LightCave;
    public UIInventory _inventory;
    public CollectManager _collectManager;
    public Transform t_AnimalParent;
    public GameObject g_AnimalRunawayObj;
    public GameObject g_SeaWater_OUT;
    public GameObject g_SeaWater_IN;
    public Transform Trs_PlayerParent;
    public Transform Trs_UIPlayerParent;
    public GameObject g_SkyCamera;
    
    public static bool m_bAimDrag;
    public static bool m_bArrowFireFInished;
    public static bool m_bArrowFireFlag;
    public static bool m_bJoystickState = true;
    public static bool m_bNightState;

    public WeaponManager PlayerWeaponManager;
    public FoodManager PlayerFoodManager;
    public EtcEquipManager _etcEquipManager;

    [HideInInspector]
    public GameObject g_TempPlayerObject;
    [HideInInspector]
    public GameObject g_TempUIPlayerObject;

    //PlayerContainer
    [HideInInspector]
    public PlayerContainer _currentPlayerContainer;
    /// <summary>
    /// The UI counterpart of _currentPlayerContainer. It is created on the first UIPlayerInit call
    /// and reused after that.
    /// </summary>
    [HideInInspector]
    public PlayerContainer _currentUIPlayerContainer;
    

    public ps_EffectManager _effectManager;
    public TutorialManager _tutorialManager;

    public RainCameraController _rainCameraController;
    public Material _matCloud;
    public GameObject g_CloudGroup;
    public static bool m_bRainState;
    public ParticleSystem _RainEffect;
    public ParticleSystem _RainEffectDrop;


    /// <summary>
    /// Set in PlayerInit from LobbyManager.PLAYER_CHAR_INDEX and then read by UIPlayerInit.
    /// </summary>
    int iSelectCharacterIndex;
    /// <summary>
    /// Indexed by costume: a costume index of 0 or less is used directly, and others have 2000
    /// subtracted, so costume 2003 uses element 3.
    /// </summary>
    public GameObject[] g_PlayerObject_MAN01 = new GameObject[10];
    public GameObject[] g_PlayerObject_WOMAN02 = new GameObject[10];

    public GameObject[] g_UIPlayerObject_MAN01 = new GameObject[10];
    public GameObject[] g_UIPlayerObject_WOMAN02 = new GameObject[10];

    public GameObject[] g_IsLand;


    /// <summary>
    /// Builds the playable character. It pairs a PlayerContainer, which holds the equipment
    /// holders, with a newly instantiated costume model. It reparents each holder onto the model's
    /// anchor transforms from PlayerParts and resets their local transforms. Then it hands the
    /// holders and animator to the weapon, food, equipment, effect and build managers.
    /// </summary>
    public void PlayerInit(int _costumeIndex)
    {
        GameObject g_Player = null;
        PlayerContainer _PlayerContainer = null;
        iSelectCharacterIndex = LobbyManager.PLAYER_CHAR_INDEX;
        //만약 null이라면
        if(_currentPlayerContainer == null)
        {
            // The container is created only on the first call and reused when the costume changes
            // later.
            _PlayerContainer = Instantiate(_myCharacter._playerContainer[iSelectCharacterIndex]);
            _currentPlayerContainer = _PlayerContainer;
        }
        else
        {
            _PlayerContainer = _currentPlayerContainer;
        }

        // Character indices 0 and 1 use the MAN01 models and 2 uses WOMAN02; any other value
        // matches neither branch and leaves g_Player null.
        if(iSelectCharacterIndex <= 1)
        {
            if(_costumeIndex <= 0)
                g_Player = Instantiate(g_PlayerObject_MAN01[_costumeIndex]);
            else
                g_Player = Instantiate(g_PlayerObject_MAN01[_costumeIndex - 2000]);
        }
        else if(iSelectCharacterIndex == 2)
        {
            if(_costumeIndex <= 0)
                g_Player = Instantiate(g_PlayerObject_WOMAN02[_costumeIndex]);
            else
                g_Player = Instantiate(g_PlayerObject_WOMAN02[_costumeIndex - 2000]);
        }

        
        //부모를 플레이어창으로 생성
        _PlayerContainer.transform.parent = Trs_PlayerParent.transform;
        // Puts the container exactly on its parent, with identity position and rotation and unit
        // scale.
        TransformAllReset(_PlayerContainer.transform);

        //캐릭터 모델 부모를 자신으로 
        g_Player.transform.parent = Trs_PlayerParent.transform;
        // The model is placed 0.55 units below the parent's origin.
        g_Player.transform.localPosition = new Vector3(0f, -0.55f, 0f);
        g_Player.transform.localEulerAngles = Vector3.zero;

        // PlayerParts supplies the bone anchors (hands, hair, head, bag, finger, headlight) that
        // the holders attach to.
        PlayerParts _PlayerPart = g_Player.GetComponent<PlayerParts>();
        //플레이어 무기 부모를 플레이어 캐릭터 오른팔로 
        _PlayerContainer.R_WeaponContainer.transform.parent = _PlayerPart.t_weaponRight;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer.R_WeaponContainer.transform);

        //플레이어 무기 부모를 플레이어 캐릭터 오른팔로 Food
        _PlayerContainer.FoodContainer_Right.transform.parent = _PlayerPart.t_weaponRight;
        TransformAllReset(_PlayerContainer.FoodContainer_Right.transform);
        
        //플레이어 무기 부모를 플레이어 캐릭터 왼팔로 
        _PlayerContainer.L_WeaponContainer.transform.parent = _PlayerPart.t_weaponLeft;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer.L_WeaponContainer.transform);

        //플레이어 무기 부모를 플레이어 캐릭터 왼팔로 Food
        _PlayerContainer.t_FoodContainer_Left.parent = _PlayerPart.t_weaponLeft;
        TransformAllReset(_PlayerContainer.t_FoodContainer_Left);
      

        //플레이어 Hair 부모를 플레이어 캐릭터로 
        _PlayerContainer.t_HairContainer.parent = _PlayerPart.t_Hair;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer.t_HairContainer);

        //플레이어 Mouth 부모를 플레이어 캐릭터로 
        _PlayerContainer._HeadContainer.transform.parent = _PlayerPart.t_Head;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer._HeadContainer.transform);

        //플레이어 BAG 부모를 플레이어 캐릭터로 
        _PlayerContainer._bagContainer.transform.parent = _PlayerPart.t_Bag;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer._bagContainer.transform);

        // Miscellaneous holder, attached to the model's root.
        _PlayerContainer.t_PlayerEtc.parent = _PlayerPart.transform;
        TransformAllReset(_PlayerContainer.t_PlayerEtc);

        // Setting Transform.parent keeps world position. The headlight and padd objects get no
        // reset after it, so they keep their current world pose.
        _PlayerContainer.g_HeadLight.transform.parent = _PlayerPart.t_HeadLight;

        _PlayerContainer.g_Padd[0].transform.parent = _PlayerPart.t_LeftFinger;
        _PlayerContainer.g_Padd[1].transform.parent = _PlayerPart.t_LeftFinger;

        //플레이어  SKin  초기회 
        _PlayerContainer.SkinInit(_PlayerPart.PlayerMesh_Skin);

        //해당무기 무기 실질적 메쉬 초기화
        PlayerWeaponManager.WeaponInit(_PlayerContainer.R_WeaponContainer,_PlayerContainer.L_WeaponContainer);
        // Runs after the weapon holders have been attached to the new hands.
        PlayerWeaponManager.PaddInit(_PlayerContainer,_PlayerPart);

        
        // Only the right food holder is passed on; the left one was attached but is not passed
        // here.
        PlayerFoodManager.FoodInit(_PlayerContainer.FoodContainer_Right);

        _etcEquipManager.BagInit(_PlayerContainer._bagContainer);
        _etcEquipManager.HeadInit(_PlayerContainer._HeadContainer);

        // Binds the new model's animator, so the character controller drives this model.
        _myCharacter._playerAnim = _PlayerPart._animator; //Animator Bind
        _effectManager._poolEffect_Punch = _PlayerContainer._PunchHitEffectPool; 
        _BuildManager.t_BuildParent = _PlayerContainer.Trs_BuildParent;

        // Animator layer 1 starts at weight zero.
        _myCharacter._playerAnim.SetLayerWeight(1, 0f);

        // The old model is destroyed only after every holder has moved onto the new one, so the
        // reused container's parts are not destroyed with it.
        if(g_TempPlayerObject != null)
        {
            Destroy(g_TempPlayerObject);
        }
        g_TempPlayerObject = g_Player;
    }

    /// <summary>
    /// Builds the inventory preview character in the same way as PlayerInit, with these
    /// differences: a -2.5 vertical offset, an explicit unit scale, and no food, misc, headlight or
    /// padd holders. It also applies the current bag level and equipped hat.
    /// </summary>
    public void UIPlayerInit(int _costumeIndex)
    {
        GameObject g_Player = null;
        PlayerContainer _PlayerContainer = null;

        //PlayerContainer 생성
        if(_currentUIPlayerContainer == null)
        {
            // Uses the UI container templates with the character index stored by PlayerInit.
            _PlayerContainer = Instantiate(_myCharacter._uiPlayerContainer[iSelectCharacterIndex]);
            _currentUIPlayerContainer = _PlayerContainer;
        }
        else
        {
            _PlayerContainer = _currentUIPlayerContainer;
        }
        
        // Same costume lookup as PlayerInit: 0 or less indexes directly, others subtract 2000.
        if(iSelectCharacterIndex <= 1)
        {
            if(_costumeIndex <= 0)
                g_Player = Instantiate(g_UIPlayerObject_MAN01[_costumeIndex]);
            else
                g_Player = Instantiate(g_UIPlayerObject_MAN01[_costumeIndex - 2000]);
        }
        else if(iSelectCharacterIndex == 2)
        {
            if(_costumeIndex <= 0)
                g_Player = Instantiate(g_UIPlayerObject_WOMAN02[_costumeIndex]);
            else
                g_Player = Instantiate(g_UIPlayerObject_WOMAN02[_costumeIndex - 2000]);
        }
        
        //부모를 플레이어창으로 생성
        _PlayerContainer.transform.parent = Trs_UIPlayerParent.transform;
        TransformAllReset(_PlayerContainer.transform);

        //캐릭터 모델 부모를 자신으로 
        g_Player.transform.parent = Trs_UIPlayerParent;
        g_Player.transform.localPosition = new Vector3(0f, -2.5f, 0f);
        g_Player.transform.localScale = Vector3.one;
        g_Player.transform.localEulerAngles = Vector3.zero;

        PlayerParts _PlayerPart = g_Player.GetComponent<PlayerParts>();

        //플레이어 무기 부모를 플레이어 캐릭터 오른팔로 
        _PlayerContainer.R_WeaponContainer.transform.parent = _PlayerPart.t_weaponRight;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer.R_WeaponContainer.transform);
        
        //플레이어 무기 부모를 플레이어 캐릭터 왼팔로 
        _PlayerContainer.L_WeaponContainer.transform.parent = _PlayerPart.t_weaponLeft;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer.L_WeaponContainer.transform);
        
        //플레이어 Hair 부모를 플레이어 캐릭터로 
        _PlayerContainer.t_HairContainer.parent = _PlayerPart.t_Hair;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer.t_HairContainer);

        //플레이어 Mouth 부모를 플레이어 캐릭터로 
        _PlayerContainer._HeadContainer.transform.parent = _PlayerPart.t_Head;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer._HeadContainer.transform);

        //플레이어 BAG 부모를 플레이어 캐릭터로 
        _PlayerContainer._bagContainer.transform.parent = _PlayerPart.t_Bag;
        //위치,각도,스케일 재조정
        TransformAllReset(_PlayerContainer._bagContainer.transform);

        //플레이어  SKin  초기회 
        _PlayerContainer.SkinInit(_PlayerPart.PlayerMesh_Skin);

        //해당무기 무기 실질적 메쉬 초기화
        PlayerWeaponManager.UIWeaponInit(_PlayerContainer.R_WeaponContainer,_PlayerContainer.L_WeaponContainer);

        // These UI bag and head holders are set up before the bag level and hat below are applied
        // to them.
        _etcEquipManager.UIBagInit(_PlayerContainer._bagContainer);
        _etcEquipManager.UIHeadInit(_PlayerContainer._HeadContainer);

        _etcEquipManager.SetEquipBag(UIInventory.m_iInventoryBagLevel);
        // The hat's item index is parsed from the equipment data loaded in Awake.
        int _HatTypeData = InventoryData.GetItemIndexParse(PlayerEquipManager.m_HatEquipData);
        _etcEquipManager.SetEquipHead(_HatTypeData);
        

        // The previous preview model is destroyed only after its holders have moved to the new
        // model.
        if(g_TempUIPlayerObject != null)
        {
            Destroy(g_TempUIPlayerObject);
        }
        g_TempUIPlayerObject = g_Player;
    }


    /// <summary>
    /// Copies training settings into UITrainingManager's static fields. Learn speed is 480 when
    /// SHOP_PACKAGE_01 equals 1; otherwise it is DailyManager.CycleDuration.
    /// </summary>
    private void InitTraining()
    {
        if(ShopManager.SHOP_PACKAGE_01 == 1)
            UITrainingManager.m_fTrainingLearnSpeed = 480f;
        else
            UITrainingManager.m_fTrainingLearnSpeed = DailyManager.CycleDuration;

        // The three learn times and learn indices below are copied slot by slot into arrays that
        // need at least three entries.
        UITrainingManager.m_iGetTrainingPoint = UITrainingManager.TRAINING_POINT;

        UITrainingManager.m_fTrainingLearnTime[0] = UITrainingManager.TRAINING_LEARNTIME01;
        UITrainingManager.m_fTrainingLearnTime[1] = UITrainingManager.TRAINING_LEARNTIME02;
        UITrainingManager.m_fTrainingLearnTime[2] = UITrainingManager.TRAINING_LEARNTIME03;


        UITrainingManager.m_iTrainingLearnIndex[0] = UITrainingManager.TRAINING_LEARNINDEX01;
        UITrainingManager.m_iTrainingLearnIndex[1] = UITrainingManager.TRAINING_LEARNINDEX02;
        UITrainingManager.m_iTrainingLearnIndex[2] = UITrainingManager.TRAINING_LEARNINDEX03;


        // Levels are read for ids 100 to 119, 200 to 219 and 300 to 319, so m_iTrainingLevel must
        // hold index 319.
        for(int i = 100; i < 120; i++)
        {
            UITrainingManager.m_iTrainingLevel[i] = UITrainingManager.GetTrainingLevel(i);
        }

        for(int i = 200; i < 220; i++)
        {
            UITrainingManager.m_iTrainingLevel[i] = UITrainingManager.GetTrainingLevel(i);
        }

        for(int i = 300; i < 320; i++)
        {
            UITrainingManager.m_iTrainingLevel[i] = UITrainingManager.GetTrainingLevel(i);
        }
    }

    void Awake()
    {
        // The static flag is set before anything else in the scene's startup.
        m_bInGameStart = true;

        Input.multiTouchEnabled = true;
        // VSync is turned off so the 45 fps target below can take effect.
        QualitySettings.vSyncCount = 0;  // VSync를 비활성화합니다.
        Application.targetFrameRate = 45; // 프레임 설정
        // The screen never sleeps, and the game keeps running while in the background.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;

        // GetComponent on this object returns this same instance.
        _gameManager = GetComponent<GameManager>();

        //인벤토리 등급을 초기화 한다.
        UIInventory.m_iInventoryBagLevel = UIInventory.INVENTORY_BAG_LEVEL;
        
        // The loom save data is set up before the equipment data is loaded.
        UILoomManager.InitLoomSaveData();

        //플레이어 장비 정보 
        PlayerEquipManager.m_WeaponEquipData = PlayerEquipManager.Temp_GetWeaponEquipData();
        // Every equipment slot is loaded before the costume index is parsed below and before
        // UIPlayerInit reads the hat slot.
        PlayerEquipManager.m_SubWeaponEquipData = PlayerEquipManager.Temp_GetSubWeaponEquipData();
        PlayerEquipManager.m_InShirtEquipData = PlayerEquipManager.Temp_GetInShirtEquipData();
        PlayerEquipManager.m_InPantsEquipData = PlayerEquipManager.Temp_GetInPantsEquipData();
        PlayerEquipManager.m_CostumeEquipData = PlayerEquipManager.Temp_GetCostumeEquipData();
        PlayerEquipManager.m_HatEquipData = PlayerEquipManager.Temp_GetHatEquipData();
        PlayerEquipManager.m_Collect_AxeEquipData = PlayerEquipManager.Temp_GetCollectAxeEquipData();
        PlayerEquipManager.m_Collect_PickAxeEquipData = PlayerEquipManager.Temp_GetCollectPickAxeEquipData();

        //손전등 지속시간 체크
        MyCharacter.m_fHeadLightDuration = UIInventory.HEADLIGHT_DURA;
  
        // One costume index feeds both the in-world model and the preview model.
        int _costumeIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.m_CostumeEquipData);

        //캐릭터 시작지점 불러오기
        _myCharacter.transform.localPosition = Global.GetCharacterStartPosition();
        // PlayerInit must come first, because it sets iSelectCharacterIndex for UIPlayerInit.
        PlayerInit(_costumeIndex);
        UIPlayerInit(_costumeIndex);
    
        InitTraining();

        // The sky camera is switched on after both characters exist.
        g_SkyCamera.SetActive(true);
    }
    
    // Use this for initialization
    void Start () 
    {
        // The rain timer is set before SetBGMSound reads m_bRainState.
        BGM_Sound.SetRainTimer();
        SetBGMSound();

        // Slot 0 is skipped; an icon is set for each slot whose item index is positive.
        for(int i = 1; i < InventoryData.m_Inventory_Data_ItemData.Length; i++)
        {
            if(InventoryData.GetInventoryItemIndex(i) > 0)
            {
                _inventory.SetInventoryIcon(_inventory._itemObj[i], i);
            }
        }

        // Costume ids run from 101 up to Length + 99. With Length 5, i goes from 101 to 104: data
        // slots 1 to 4 and icon objects 0 to 3.
        for(int i = 101; i < InventoryData.m_Inventory_Data_ItemDataCostume.Length + 100; i++)
        {
            if(InventoryData.GetInventoryItemIndex_COSTUME(i - 100) > 0)
            {
                _inventory.SetInventoryIcon_Costume(_inventory._itemObj_Costume[i-101], i);
            }
        }

        // When the tutorial index is 0, the character starts in the lying-down sleep animation.
        if(TutorialManager.m_iTutorialIndex == 0)
        {
            _myCharacter._playerAnim.Play("Laydown-Sleep");
        }
    }

    /// <summary>
    /// A survival date value below 24 or above 84 counts as night. Night plays the night track,
    /// sets cloud alpha to 0 and hides the clouds; day plays the morning track, sets alpha to 0.62
    /// and shows them. Rain replaces either track with the rain music. m_bBgmNight changes only
    /// when it is not raining. Example: 50 is day, 90 is night.
    /// </summary>
    public void SetBGMSound()
    {
        //2019.10.30 ADD
        if(DailyManager.m_fSurvivalDateValue < 24f || DailyManager.m_fSurvivalDateValue > 84f)
        {
            if(m_bRainState == false)
            {
                BGM_Sound.Instance.m_bBgmNight = true;
                BGM_Sound.Instance.SOUNDPLAY_BGM(BGM_Sound.Instance._bgm_Night);
            }
            else
            {
                BGM_Sound.Instance.SOUNDPLAY_BGM(BGM_Sound.Instance._bgm_Rain);
            }
            _matCloud.color = new Color(1.0f, 0.89411765f, 0.84705883f, 0.0f);
            g_CloudGroup.SetActive(false);
        }
        else
        {
            if(m_bRainState == false)
            {
                BGM_Sound.Instance.m_bBgmNight = false;
                BGM_Sound.Instance.SOUNDPLAY_BGM(BGM_Sound.Instance._bgm_Morning);
            }
            else
            {
                BGM_Sound.Instance.SOUNDPLAY_BGM(BGM_Sound.Instance._bgm_Rain);
            }
            _matCloud.color = new Color(1.0f, 0.89411765f, 0.84705883f, 0.62f);
            g_CloudGroup.SetActive(true);
        }
    }


    //2019.11.07 성능향상을 위해 블러 오브젝트 평소에 껐다 켰다 하기
    public void ShowBlur()
    {
        // Both blur methods check for null, so a scene without a Blur component is allowed.
        if(_blur != null)
        {
            _blur.enabled = true;
        }
    }

    public void HideBlur()
    {
        if(_blur != null)
        {
            _blur.enabled = false;
        }
    }

    public Blur _blur;
    //2019.12.01
    public void ShowRainTime()
    {
        // The guard stops repeated calls from restarting the rain effect while rain is active.
        if(m_bRainState == false)
        {
            m_bRainState = true;
            _RainEffect.gameObject.SetActive(true);
            _RainEffect.Play();
            _RainEffectDrop.gameObject.SetActive(true);
        }
    }

    public void DisableRainTime()
    {
        // Runs only while it is raining. It sets the music night flag from the same date range
        // SetBGMSound uses and clears the rain state.
        if(m_bRainState == true)
        {
            if(DailyManager.m_fSurvivalDateValue < 24f || DailyManager.m_fSurvivalDateValue > 84f)
            {
                BGM_Sound.Instance.m_bBgmNight = false;
            }
            else
            {
                BGM_Sound.Instance.m_bBgmNight = true;
            }            
            m_bRainState = false;
            // Stop ends emission. Particles already alive finish naturally, while the drop object
            // is hidden at once.
            _RainEffect.Stop();
            _RainEffectDrop.gameObject.SetActive(false);
        }
    }

   
    public void ShowRainEffect(int _type)
    {
        _rainCameraController.Play(_type);
    }

    /// <summary>
    /// Plays the camera rain effect, then hides it after _offDelay seconds through the coroutine.
    /// </summary>
    public void ShowRainEffect(int _type, float _offDelay)
    {
        StartCoroutine(_showRainEffect(_type, _offDelay));
    }

    IEnumerator _showRainEffect(int _type, float _offDelay)
    {
        ShowRainEffect(_type);
        yield return new WaitForSeconds(_offDelay);
        HideRainEffect();
    }

    public void HideRainEffect()
    {
        _rainCameraController.Stop();
    }

    /// <summary>
    /// Sets the transform to identity under its parent: zero position, zero rotation and unit
    /// scale.
    /// </summary>
    public void TransformAllReset(Transform _resetTransform)
    {
        _resetTransform.localPosition = Vector3.zero;
        _resetTransform.localEulerAngles = Vector3.zero;
        _resetTransform.localScale = Vector3.one;
    }
    
}
