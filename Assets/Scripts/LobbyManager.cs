/*
 * Runs the lobby scene. Awake applies frame and sound settings, sets up purchasing and ads once
 * per process, and starts DataReset. DataReset wipes stored progress when the last run ended in
 * game over, then clears per-run static state and calls InitSaveData. InitSaveData refills the
 * static caches from storage and either shows the start button (first lobby visit) or plays the
 * title fade and camera return (later visits). Each frame, touches and clicks are raycast at
 * Player-tagged colliders to open character customization, where hair design, hair color and skin
 * choices are written to encrypted prefs and applied to the models. The two static start flags
 * survive scene loads and decide which branch runs.
 */
using System.Collections;
using Holoville.HOTween;
using UnityEngine;
using UnityEngine.Advertisements;

public class LobbyManager : MonoBehaviour
{
      /// <summary>
      /// Selectable lobby models. Their colliders are disabled while one is being customized and
      /// re-enabled by ResetCharacterSelect.
      /// </summary>
      public LobbyCharacter[] _lobbyCharacter;

      /// <summary>
      /// The last model a raycast selected. ResetCharacterSelect reads its index, so a selection
      /// must have happened first.
      /// </summary>
      private LobbyCharacter _currentLobbyCharacter;

      public Transform t_MainCamera;

      public GameObject g_UISlectCharacterText;

      public GameObject g_UISelectCharacterDetail;

      /// <summary>
      /// CharacterSelect sets this to a fade-in (0 to 1) and ResetCharacterSelect sets it to a
      /// fade-out (1 to 0). Either way the detail panel is then switched off and back on.
      /// </summary>
      public TweenAlpha _tweenAlphaCharacterDetail;

      /// <summary>
      /// Highlight objects for the hair design options. Option n, which is 1-based, lights entry
      /// n-1. The hair color and skin arrays below follow the same rule.
      /// </summary>
      public GameObject[] g_HairDesignSelectImage;

      public GameObject[] g_HairColorSelectImage;

      public GameObject[] g_SkinColorSelectImage;

      /// <summary>
      /// Both material arrays are indexed by the 1-based option minus one. For example, option 3
      /// uses element 2.
      /// </summary>
      public Material[] _HairColorMat;

      public Material[] _SkinColorMat;

      /// <summary>
      /// One renderer per character, indexed by PLAYER_CHAR_INDEX minus one. SkinColorChange
      /// replaces material slot 1 of it.
      /// </summary>
      public SkinnedMeshRenderer[] _characterMeshRender_Skin;

      /// <summary>
      /// Indexed by PLAYER_CHAR_INDEX minus one. Its _HairDesign array is indexed directly by the
      /// 1-based hair option, so HairDesignChange never activates slot 0.
      /// </summary>
      public PlayerContainer[] _playerContainer;

      public UILabel lbl_CharacterName;

      public UILabel lbl_CharacterAge;

      public GameObject[] g_GenderIcon;

      public UILabel lbl_CharacterDetail;

      public GameObject[] sprite_HairDesign_Man01;

      public GameObject[] sprite_HairDesign_Woman02;

      public TweenAlpha _tweenAlpha_Loading;

      public GameObject g_GameStartButton;

      public GameObject g_GameExitPopup;

      public UILabel lbl_LoadData;

      /// <summary>
      /// Static, so it keeps its value across scene reloads. The first Awake keeps g_Global alive
      /// and runs PluginInit. Every later Awake destroys its own g_Global instead.
      /// </summary>
      public static bool m_bStartFlag;

      /// <summary>
      /// Static. It is false on the first lobby visit, so InitSaveData shows the start button after
      /// 3.2 s. After that it is true, so InitSaveData plays delayGameDieStart instead.
      /// </summary>
      public static bool m_bStartFlag2;

      /// <summary>
      /// Read by CheckStart. When it is false, CheckStart shows the start button 2 s plus 1 s after
      /// it begins.
      /// </summary>
      private bool bLoginSuccess;

      /// <summary>
      /// Checked first in CharacterSelect. Awake sets it false whenever LOGIN_INDEX is nonzero,
      /// which makes every model tap do nothing.
      /// </summary>
      public bool bCharacterSelectEnable = true;

      /// <summary>
      /// Each of these static properties goes to EncryptedPlayerPrefs on every get and set, with no
      /// cached copy. Values therefore persist across sessions, and each access costs a storage
      /// call.
      /// </summary>
      public static int LOGIN_INDEX
      {
            get
            {
                  return EncryptedPlayerPrefs.GetInt("LOGIN_INDEX");
            }
            set
            {
                  EncryptedPlayerPrefs.SetInt("LOGIN_INDEX", value);
            }
      }

      /// <summary>
      /// The chosen character, 1 or 2. Several methods use it minus one as an array index, so it
      /// must be at least 1 before HairDesignChange, HairColorChange or SkinColorChange run.
      /// CharacterSelect sets it before calling them.
      /// </summary>
      public static int PLAYER_CHAR_INDEX
      {
            get
            {
                  return EncryptedPlayerPrefs.GetInt("PLAYER_CHAR_INDEX");
            }
            set
            {
                  EncryptedPlayerPrefs.SetInt("PLAYER_CHAR_INDEX", value);
            }
      }

      /// <summary>
      /// The hair, hair color and skin properties hold the 1-based options set by the Change
      /// methods. DataReset writes 0 to all of them.
      /// </summary>
      public static int PLAYER_HAIR_INDEX
      {
            get
            {
                  return EncryptedPlayerPrefs.GetInt("PLAYER_HAIR_INDEX");
            }
            set
            {
                  EncryptedPlayerPrefs.SetInt("PLAYER_HAIR_INDEX", value);
            }
      }

      public static int PLAYER_HAIRCOLOR_INDEX
      {
            get
            {
                  return EncryptedPlayerPrefs.GetInt("PLAYER_HAIRCOLOR_INDEX");
            }
            set
            {
                  EncryptedPlayerPrefs.SetInt("PLAYER_HAIRCOLOR_INDEX", value);
            }
      }

      public static int PLAYER_SKIN_INDEX
      {
            get
            {
                  return EncryptedPlayerPrefs.GetInt("PLAYER_SKIN_INDEX");
            }
            set
            {
                  EncryptedPlayerPrefs.SetInt("PLAYER_SKIN_INDEX", value);
            }
      }

      public GameObject g_Global;

      public AudioSource _audioSourceBGM;

      public AudioSource _audioSourceBGM_Sub;

      public AudioSource _audioSourceBGM_CamFire;

      public GameStart _gameStart;

      public GameObject g_CharacterBackButton;

      private void Awake()
      {
            Input.multiTouchEnabled = true;
            // With vSync off, targetFrameRate of 45 controls the frame rate. A sleepTimeout of -1
            // equals SleepTimeout.NeverSleep, which keeps the screen on.
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 45;
            Screen.sleepTimeout = -1;

            // Only the first lobby load in a process takes this branch. Destroying g_Global on
            // later loads stops the persistent root from being duplicated.
            if (!m_bStartFlag)
            {
                  m_bStartFlag = true;
                  PluginInit();
                  DontDestroyOnLoad(g_Global);
            }
            else
            {
                  Destroy(g_Global);
            }

            // A value of 0 for SFX_CHK, and likewise for BGM_CHK below, means the sound is on. Any
            // other value mutes it.
            if (Global.SFX_CHK == 0)
            {
                  for (int i = 0; i < Sound_EffectManager._effectSoundManager._soundEffect.Length; i++)
                  {
                        Sound_EffectManager._effectSoundManager._soundEffect[i].SOUNDEFFECT_ON();
                  }
            }
            else
            {
                  for (int j = 0; j < Sound_EffectManager._effectSoundManager._soundEffect.Length; j++)
                  {
                        Sound_EffectManager._effectSoundManager._soundEffect[j].SOUNDEFFECT_OFF();
                  }
            }

            if (Global.BGM_CHK == 0)
            {
                  // When music is on, the main BGM plays at full volume and the sub and campfire
                  // tracks at 0.7.
                  _audioSourceBGM.volume = 1f;
                  _audioSourceBGM_Sub.volume   = 0.7f;
                  _audioSourceBGM_CamFire.volume = 0.7f;
            }
            else
            {
                  _audioSourceBGM.volume = 0f;
                  _audioSourceBGM_Sub.volume   = 0f;
                  _audioSourceBGM_CamFire.volume = 0f;
            }

            // DataReset runs as a coroutine because it waits 0.1 s between batches. Awake returns
            // after its first yield, before the reset has finished.
            StartCoroutine(DataReset());

            // A nonzero LOGIN_INDEX locks selection. On game over, DataReset zeroes it before its
            // first yield, and StartCoroutine runs that part at once. So this check already sees 0
            // after a game over.
            if (LobbyManager.LOGIN_INDEX != 0)
            {
                  bCharacterSelectEnable = false;
            }
            else
            {
                  bCharacterSelectEnable = true;
            }
      }

      /// <summary>
      /// Called once per process from Awake. Ads initialize only where Advertisement.isSupported is
      /// true.
      /// </summary>
      private void PluginInit()
      {
            PluginMng.Instance.InitializePurchasing();

            if (Advertisement.isSupported)
            {
                  Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            }
      }

      /// <summary>
      /// Waits 2 s. If bLoginSuccess is still false, it starts delayGameStartButton with a 1 s
      /// delay, so the button appears about 3 s after this begins.
      /// </summary>
      private IEnumerator CheckStart()
      {
            yield return new WaitForSeconds(2);

            if (bLoginSuccess == false)
            {
                  StartCoroutine(delayGameStartButton(1));
            }

            yield break;
      }

      /// <summary>
      /// Runs every frame. lobbyUpdate starts a new _lobbyUpdate coroutine, whose input checks run
      /// at once during that start call.
      /// </summary>
      private void Update()
      {
            lobbyUpdate();
      }

      /// <summary>
      /// Started by Awake. When GAME_OVER is 1, it resets all stored progress in batches split by
      /// 0.1 s waits. In every case it then clears per-run static state and ends with InitSaveData.
      /// </summary>
      private IEnumerator DataReset()
      {
            if (Global.GAME_OVER == 1)
            {
                  // Zeroing this unlocks character selection for the next run.
                  LobbyManager.LOGIN_INDEX = 0;

                  BuildManager.BUILD_LOOPCNT_7001        = 0;
                  BuildManager.BUILD_INFO_7001_01      = string.Empty;
                  BuildManager.BUILD_INFO_7001_02      = string.Empty;
                  BuildManager.BUILD_INFO_7001_03      = string.Empty;
                  BuildManager.BUILD_INFO_7001_04      = string.Empty;
                  BuildManager.BUILD_INFO_7001_05      = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7001_01 = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7001_02 = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7001_03 = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7001_04 = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7001_05 = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7006    = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7007    = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7009    = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7021    = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7023    = string.Empty;
                  BuildManager.BUILD_TRANSFORM_7027    = string.Empty;
                  BuildManager.BOAT_TRANSFORM_8001     = string.Empty;
                  BuildManager.BOAT_TRANSFORM_8003     = string.Empty;
                  BuildManager.BOAT_TRANSFORM_8006     = string.Empty;
                  BuildManager.BOAT_TRANSFORM_8008     = string.Empty;

                  Global.SAVE_MAP_INDEX = 1;

                  // Fresh arrays of 100 and 150 entries. The loops below use their lengths to
                  // limit which stored keys they touch.
                  ItemData.m_iItemData_SaveCount_5000 = new int[100];
                  ItemData.m_iItemData_SaveCount_6000 = new int[150];

                  yield return new WaitForSeconds(0.1f);

                  // The key runs from 5001 while it stays below Length + 5000. With Length 100
                  // that is 5001 to 5099, 99 keys, and 5000 is not written.
                  for (int itemIndex = 5001; itemIndex < ItemData.m_iItemData_SaveCount_5000.Length + 5000; itemIndex++)
                  {
                        ItemData.SetItemIndex(itemIndex, 0); //아이템 5000번대 FS에 0값 입력
                  }

                  // Same pattern as the 5000 block. With Length 150 the keys run from 6001 to
                  // 6149.
                  for (int itemIndex = 6001; itemIndex < ItemData.m_iItemData_SaveCount_6000.Length + 6000; itemIndex++)
                  {

                        ItemData.SetItemIndex(itemIndex, 0); //아이템 6000번대 FS에 0값 입력
                  }

                  yield return new WaitForSeconds(0.1f);

                  PLAYER_CHAR_INDEX = 0;
                  PLAYER_HAIR_INDEX = 0;
                  PLAYER_HAIRCOLOR_INDEX = 0;
                  PLAYER_SKIN_INDEX = 0;

                  PlayerEquipManager.WEAPON_EQUIP_DATA = string.Empty;
                  PlayerEquipManager.SUB_WEAPON_EQUIP_DATA = string.Empty;
                  PlayerEquipManager.INSHIRT_EQUIP_DATA = string.Empty;
                  PlayerEquipManager.INPANTS_EQUIP_DATA = string.Empty;
                  PlayerEquipManager.COLLECT_AXE_EQUIP_DATA = string.Empty;
                  PlayerEquipManager.COLLECT_PICKAXE_EQUIP_DATA = string.Empty;

                  // HP restarts from PlayerInfo.GetStartHP. Temperature, fatigue and hunger
                  // restart at 100, and muscle at 0.
                  PlayerStatus.PLYAER_HP = PlayerInfo.GetStartHP();

                  PlayerStatus.PLYAER_TEMPERATURE = 100;
                  PlayerStatus.PLYAER_FATIGUE       = 100;
                  PlayerStatus.PLYAER_HUNGRY        = 100;
                  PlayerStatus.PLYAER_MUSCLE        = 0;

                  UICraftStandMng.CRAFTING_INDEX_7021_01    = 0;
                  UICraftStandMng.CRAFTING_INDEX_7021_02    = 0;
                  UICraftStandMng.CRAFTING_INDEX_7021_03    = 0;
                  UICraftStandMng.CRAFTING_COMPLETE_7021_01 = 0;
                  UICraftStandMng.CRAFTING_COMPLETE_7021_02 = 0;
                  UICraftStandMng.CRAFTING_COMPLETE_7021_03 = 0;
                  UICraftStandMng.CRAFTING_AMOUNT_7021_01   = 0;
                  UICraftStandMng.CRAFTING_AMOUNT_7021_02   = 0;
                  UICraftStandMng.CRAFTING_AMOUNT_7021_03   = 0;

                  UIKilnManager.KILN_INDEX_SAVE_7027    = 0;
                  UIKilnManager.KILN_COMPLETE_SAVE_7027 = 0;
                  UIKilnManager.KILN_AMOUNT_SAVE_7027   = 0;
                  UIKilnManager.CHARGE_FUEL             = 0;

                  yield return new WaitForSeconds(0.1f);


                  UILoomManager.CRAFTING_INDEX_7023_01    = 0;
                  UILoomManager.CRAFTING_INDEX_7023_02    = 0;
                  UILoomManager.CRAFTING_INDEX_7023_03    = 0;
                  UILoomManager.CRAFTING_COMPLETE_7023_01 = 0;
                  UILoomManager.CRAFTING_COMPLETE_7023_02 = 0;
                  UILoomManager.CRAFTING_COMPLETE_7023_03 = 0;
                  UILoomManager.CRAFTING_AMOUNT_7023_01   = 0;
                  UILoomManager.CRAFTING_AMOUNT_7023_02   = 0;
                  UILoomManager.CRAFTING_AMOUNT_7023_03   = 0;

                  DailyManager.SURVIVAL_DAY  = 0;
                  DailyManager.SURVIVAL_TIME = 0;

                  // A new 49-slot array. Storage slots 1 to 48 are blanked and slot 0 is skipped,
                  // which matches how InitSaveData reads them back.
                  InventoryData.m_Inventory_Data_ItemData = new string[49];

                  for (int k = 1; k < InventoryData.m_Inventory_Data_ItemData.Length; k++)
                  {
                        InventoryData.SetInventoryValue(k, string.Empty);//인벤토리 아이템 전체 초기화
                  }

                  yield return new WaitForSeconds(0.1f);


                  UIResearchMng.RSC_ITEM_STATE_12 = 0;
                  UIResearchMng.RSC_ITEM_STATE_13 = 0;
                  UIResearchMng.RSC_ITEM_STATE_24 = 0;
                  UIResearchMng.RSC_ITEM_STATE_43 = 0;
                  UIResearchMng.RSC_ITEM_STATE_47 = 0;
                  UIResearchMng.RSC_ITEM_STATE_48 = 0;

                  UIQuickSlotManager.QUICKSLOT_DATA_01 = string.Empty;
                  UIQuickSlotManager.QUICKSLOT_DATA_02 = string.Empty;
                  UIQuickSlotManager.QUICKSLOT_DATA_03 = string.Empty;
                  UIQuickSlotManager.QUICKSLOT_DATA_04 = string.Empty;
                  UIQuickSlotManager.QUICKSLOT_DATA_05 = string.Empty;
                  UIQuickSlotManager.QUICKSLOT_DATA_06 = string.Empty;


                  UICookMng.COOKING_INDEX_01    = 0;
                  UICookMng.COOKING_INDEX_02    = 0;
                  UICookMng.COOKING_INDEX_03    = 0;
                  UICookMng.COOKING_INDEX_04    = 0;
                  UICookMng.COOKING_INDEX_05    = 0;
                  UICookMng.COOKING_COMPLETE_01 = 0;
                  UICookMng.COOKING_COMPLETE_02 = 0;
                  UICookMng.COOKING_COMPLETE_03 = 0;
                  UICookMng.COOKING_COMPLETE_04 = 0;
                  UICookMng.COOKING_COMPLETE_05 = 0;

                  // The static bag level is zeroed first and then copied into INVENTORY_BAG_LEVEL,
                  // so both hold 0.
                  UIInventory.m_iInventoryBagLevel = 0;
                  UIInventory.INVENTORY_BAG_LEVEL = UIInventory.m_iInventoryBagLevel;

                  Global.REVIVE_COUNT_ADS = 0;
                  Global.REVIVE_COUNT_PAY = 0;
                  // GAME_OVER is cleared last. If the coroutine stops during a wait, for example
                  // because this object is destroyed, the flag stays 1 and the next lobby load
                  // repeats the whole reset.
                  Global.GAME_OVER = 0;
            }

            // From here on, the per-run flags and counters are cleared on every lobby load,
            // whether or not the last run ended in game over.
            BGM_Sound.m_iInvokeRainRemainDay = 0;
            BGM_Sound.m_iInvokeRainRemainHour = 0;

            InventoryData.m_iSpareInventoryItemCount = 0;

            GameManager.m_bInGameStart = false;
            GameManager.m_bJoystickState = true;
            GameManager.m_bRainState = false;

            MyCharacter.m_bCharacterDeadState = false;
            MyCharacter.m_bCharacterRunState = false;
            MyCharacter.m_bCharacterMovingState = false;
            MyCharacter.m_bCharacterSwimState = false;
            MyCharacter.m_bCharacterSwimDownState = false;
            MyCharacter.m_bCharacterSleepState = false;
            MyCharacter.m_bCharacterInCave = false;
            MyCharacter.m_CharacterCampFireCount = 0;
            MyCharacter.m_bPlayerShipBoarding = false;
            MyCharacter.bSwimFlag = false;

            // InitSaveData reads back whatever storage holds now. After a reset, the caches
            // therefore receive the zeroed values.
            InitSaveData();
      }

      /// <summary>
      /// Copies stored values into the static in-memory arrays used during play. It then picks how
      /// the lobby opens based on m_bStartFlag2.
      /// </summary>
      private void InitSaveData()
      {
            for (int i = 1; i < InventoryData.m_Inventory_Data_ItemData.Length; i++)
            {
                  // Inventory slot i is loaded from key i, for i from 1 to Length-1. Slot 0 is
                  // left unchanged.
                  InventoryData.m_Inventory_Data_ItemData[i] = InventoryData.Temp_GetInventoryValue(i);
            }

            // Costume slots load from keys 101 upward, with slot j-100 taking key j. So slot 1
            // reads key 101 and the last slot, Length-1, reads key Length+99.
            for (int j = 101; j < InventoryData.m_Inventory_Data_ItemDataCostume.Length + 100; j++)
            {
                  InventoryData.m_Inventory_Data_ItemDataCostume[j - 100] = InventoryData.Temp_GetInventoryValue(j);
            }

            for (int itemIndex = 5001; itemIndex < ItemData.m_iItemData_SaveCount_5000.Length + 5000; itemIndex++)
            {
                  // Slot itemIndex-5000 takes key itemIndex, so slot 1 holds key 5001 and slot 0
                  // stays at its current value. The 6000 block below works the same way.
                  ItemData.m_iItemData_SaveCount_5000[itemIndex - 5000] = ItemData.TempGetItemIndex(itemIndex);
            }

            for (int itemIndex = 6001; itemIndex < ItemData.m_iItemData_SaveCount_6000.Length + 6000; itemIndex++)
            {
                  ItemData.m_iItemData_SaveCount_6000[itemIndex - 6000] = ItemData.TempGetItemIndex(itemIndex);
            }

            //TUTORIAL_INDEX MAIN
            TutorialManager.m_iTutorialIndex = TutorialManager.TUTORIAL_INDEX;

            //RESEARCH_STATE_INDEX
            UIResearchMng.m_iResearch_State_Index[11] = UIResearchMng.RSC_STATE_INDEX_11;
            // Each cached research state goes to the array index that matches the number in its
            // property name. For example, RSC_STATE_INDEX_21 goes to index 21.
            UIResearchMng.m_iResearch_State_Index[21] = UIResearchMng.RSC_STATE_INDEX_21;
            UIResearchMng.m_iResearch_State_Index[31] = UIResearchMng.RSC_STATE_INDEX_31;
            UIResearchMng.m_iResearch_State_Index[41] = UIResearchMng.RSC_STATE_INDEX_41;

            //RESEARCH_ITEM_STATE_INDEX
            UIResearchMng.m_iResearch_ItemState[11] = UIResearchMng.RSC_ITEM_STATE_11;
            UIResearchMng.m_iResearch_ItemState[12] = UIResearchMng.RSC_ITEM_STATE_12;
            UIResearchMng.m_iResearch_ItemState[13] = UIResearchMng.RSC_ITEM_STATE_13;
            UIResearchMng.m_iResearch_ItemState[14] = UIResearchMng.RSC_ITEM_STATE_14;
            UIResearchMng.m_iResearch_ItemState[15] = UIResearchMng.RSC_ITEM_STATE_15;
            UIResearchMng.m_iResearch_ItemState[21] = UIResearchMng.RSC_ITEM_STATE_21;
            UIResearchMng.m_iResearch_ItemState[22] = UIResearchMng.RSC_ITEM_STATE_22;
            UIResearchMng.m_iResearch_ItemState[23] = UIResearchMng.RSC_ITEM_STATE_23;
            UIResearchMng.m_iResearch_ItemState[24] = UIResearchMng.RSC_ITEM_STATE_24;
            UIResearchMng.m_iResearch_ItemState[31] = UIResearchMng.RSC_ITEM_STATE_31;
            UIResearchMng.m_iResearch_ItemState[32] = UIResearchMng.RSC_ITEM_STATE_32;
            UIResearchMng.m_iResearch_ItemState[33] = UIResearchMng.RSC_ITEM_STATE_33;
            UIResearchMng.m_iResearch_ItemState[34] = UIResearchMng.RSC_ITEM_STATE_34;
            UIResearchMng.m_iResearch_ItemState[35] = UIResearchMng.RSC_ITEM_STATE_35;
            UIResearchMng.m_iResearch_ItemState[41] = UIResearchMng.RSC_ITEM_STATE_41;
            UIResearchMng.m_iResearch_ItemState[42] = UIResearchMng.RSC_ITEM_STATE_42;
            UIResearchMng.m_iResearch_ItemState[43] = UIResearchMng.RSC_ITEM_STATE_43;
            UIResearchMng.m_iResearch_ItemState[47] = UIResearchMng.RSC_ITEM_STATE_47;  //수렵사냥꾼
            UIResearchMng.m_iResearch_ItemState[48] = UIResearchMng.RSC_ITEM_STATE_48;  //만물의보호자
            UIResearchMng.m_iResearch_ItemState[49] = UIResearchMng.RSC_ITEM_STATE_49;  //생존지식

            UITrainingManager.m_iGetTrainingPoint = UITrainingManager.TRAINING_POINT;

            //TRAINING_LEVEL_INDEX
            for (int k = 100; k < 120; k++)
            {
                  // Three blocks of 20 training keys: 100 to 119, 200 to 219 and 300 to 319. Each
                  // copies to the same index of m_iTrainingLevel, so that array needs more than
                  // 319 entries.
                  UITrainingManager.m_iTrainingLevel[k] = UITrainingManager.GetTrainingLevel(k);
            }
            for (int k = 200; k < 220; k++)
            {
                  UITrainingManager.m_iTrainingLevel[k] = UITrainingManager.GetTrainingLevel(k);
            }
            for (int k = 300; k < 320; k++)
            {
                  UITrainingManager.m_iTrainingLevel[k] = UITrainingManager.GetTrainingLevel(k);
            }

            // The flag is set here, on the first pass, so every later lobby load takes the else
            // branch.
            if (!m_bStartFlag2)
            {
                  m_bStartFlag2 = true;
                  StartCoroutine(delayGameStartButton(3.2f));
            }
            else
            {
                  StartCoroutine(delayGameDieStart());
            }
      }

      /// <summary>
      /// After 2.2 s, restarts the title fade from its beginning. It then tilts the camera to 31.4°
      /// pitch over 2.86 s, the same rotation ResetCharacterSelect returns to.
      /// </summary>
      private IEnumerator delayGameDieStart()
      {
            yield return new WaitForSeconds(2.2f);

            _gameStart._tweenAlpha_TitleView.enabled = true;
            _gameStart._tweenAlpha_TitleView.ResetToBeginning();

            HOTween.To(this.t_MainCamera, 2.86f, new TweenParms().Prop("localRotation", new Vector3(31.4f, 0f, 0f), false).Ease(EaseType.EaseInOutQuad));

            yield break;
      }

      /// <summary>
      /// Shows the start button after the given delay in seconds. Other methods in this class call
      /// it with 1 s and 3.2 s.
      /// </summary>
      private IEnumerator delayGameStartButton(float _startDelay)
      {
            yield return new WaitForSeconds(_startDelay);
            g_GameStartButton.SetActive(true);
            yield break;
      }

      /// <summary>
      /// Public, so other code can start it. It enables the loading fade, waits 2.3 s, then starts
      /// loading the Game scene asynchronously without waiting for the operation.
      /// </summary>
      public IEnumerator delayGameStart()
      {
            this._tweenAlpha_Loading.enabled = true;

            yield return new WaitForSeconds(2.3f);

            Application.LoadLevelAsync("Game");
      }

      /// <summary>
      /// Public entry point for the load-saved-data path. It shows the animated label and then
      /// starts the game.
      /// </summary>
      public void LoadSaveData()
      {
            StartCoroutine(_loadSaveData());
      }

      /// <summary>
      /// Three rounds of three 0.38 s steps give about 3.42 s of label animation, with one to three
      /// trailing dots. delayGameStart then adds its own 2.3 s.
      /// </summary>
      private IEnumerator _loadSaveData()
      {
            lbl_LoadData.gameObject.SetActive(true);

            float delay = 0.38f;

            for (int i = 0; i < 3; i++)
            {
                  yield return new WaitForSeconds(delay);
                  lbl_LoadData.text = "저장된 데이터를 불러오는중입니다.";

                  yield return new WaitForSeconds(delay);
                  lbl_LoadData.text = "저장된 데이터를 불러오는중입니다..";

                  yield return new WaitForSeconds(delay);
                  lbl_LoadData.text = "저장된 데이터를 불러오는중입니다...";
            }

            yield return new WaitForSeconds(0f);

            StartCoroutine(delayGameStart());

            yield break;
      }

      private void lobbyUpdate()
      {
            StartCoroutine(_lobbyUpdate());
      }

      /// <summary>
      /// Polls input in the same frame the coroutine starts. Each touch that began this frame is
      /// cast up to 150 units from the main camera, and a hit on a Player-tagged collider selects
      /// that model.
      /// </summary>
      private IEnumerator _lobbyUpdate()
      {
            if (Input.touchCount > 0)
            {
                  for (int i = 0; i < Input.touchCount; i++)
                  {
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                              Vector2 touchPos = Input.GetTouch(i).position;

                              RaycastHit hit;
                              Ray        ray = Camera.main.ScreenPointToRay(touchPos);

                              if (Physics.Raycast(ray, out hit, 150))
                              {
                                    if (hit.collider.CompareTag("Player"))
                                    {
                                          // GetComponent is called on the collider's own
                                          // GameObject, so the LobbyCharacter must sit on the same
                                          // object as the collider.
                                          _currentLobbyCharacter = hit.collider.GetComponent<LobbyCharacter>();

                                          CharacterSelect(_currentLobbyCharacter);
                                    }
                              }
                        }
                  }
            }

            // A left mouse press follows the same raycast-and-select path as a touch.
            if (Input.GetMouseButtonDown(0))
            {
                  Ray        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                  RaycastHit hit;

                  if (Physics.Raycast(ray, out hit, 150))
                  {
                        if (hit.collider.CompareTag("Player"))
                        {
                              _currentLobbyCharacter = hit.collider.GetComponent<LobbyCharacter>();

                              CharacterSelect(_currentLobbyCharacter);
                        }
                  }
            }

            // Escape toggles the exit popup, showing it if hidden and hiding it if shown.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                  if (g_GameExitPopup.activeSelf == false)
                  {
                        g_GameExitPopup.SetActive(true);
                  }
                  else
                  {
                        g_GameExitPopup.SetActive(false);
                  }
            }

            yield return null;
      }

      /// <summary>
      /// Returns at once while selection is locked. Otherwise it plays the click sound and rejects
      /// index 2 with a toast before any UI changes. An accepted model fades in the detail panel,
      /// disables all colliders, tweens the camera toward the model over 2.26 s, stores the index
      /// and applies option 1 for hair, hair color and skin.
      /// </summary>
      private void CharacterSelect(LobbyCharacter _tLobbyCharacter)
      {
            if (!bCharacterSelectEnable) return;

            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._DefaultSound01);

            if (_tLobbyCharacter._lobbyCharacterIndex == 2)
            {
                  GlobalToast.Instance.ShowGlobalToast("[로버트]의 엔딩 후 선택가능합니다", "red");
                  return;
            }

            g_UISlectCharacterText.SetActive(false);

            _tweenAlphaCharacterDetail.from = 0;
            _tweenAlphaCharacterDetail.to = 1;
            _tweenAlphaCharacterDetail.duration = 0.75f;

            g_UISelectCharacterDetail.SetActive(false);
            g_UISelectCharacterDetail.SetActive(true);

            // With every collider off, later raycasts cannot pick another model until
            // ResetCharacterSelect turns them back on.
            for (int i = 0; i < this._lobbyCharacter.Length; i++)
            {
                  _lobbyCharacter[i]._collider.enabled = false;
            }

            switch (_tLobbyCharacter._lobbyCharacterIndex)
            {
                  case 1:

                        HOTween.To(this.t_MainCamera, 2.26f, new TweenParms().Prop("localPosition", new Vector3(-0.39f, 1.76f, -4.83f), false).Ease(EaseType.EaseOutExpo));
                        HOTween.To(this.t_MainCamera, 2.26f, new TweenParms().Prop("localRotation", new Vector3(35f, 3.61f, 1f), false).Ease(EaseType.EaseOutExpo));

                        // PLAYER_CHAR_INDEX must be stored before the Change calls below, which
                        // use it to pick the character's container and renderer.
                        LobbyManager.PLAYER_CHAR_INDEX = 1;
                        break;

                  case 2:

                        HOTween.To(this.t_MainCamera, 2.26f, new TweenParms().Prop("localPosition", new Vector3(0.29f, 1.76f, -5.00f), false).Ease(EaseType.EaseOutExpo));
                        HOTween.To(this.t_MainCamera, 2.26f, new TweenParms().Prop("localRotation", new Vector3(29.90f, 49.90f, 12.88f), false).Ease(EaseType.EaseOutExpo));

                        LobbyManager.PLAYER_CHAR_INDEX = 2;
                        break;
            }

            // HairDesignChange must run first because it sets PLAYER_HAIR_INDEX. HairColorChange
            // reads that index to decide which hair mesh gets the color.
            HairDesignChange(1);
            HairColorChange(1);
            SkinColorChange(1);

            SetSelectUI(_tLobbyCharacter._lobbyCharacterIndex);
      }

      /// <summary>
      /// Undoes a selection. It fades the panel out over 0.3 s, puts model 1 back into its sitting
      /// animation and re-enables every collider. It also tweens the camera back to (0, 8, -11.75)
      /// at 31.4° pitch over 2 s and hides every option highlight.
      /// </summary>
      public void ResetCharacterSelect()
      {
            _tweenAlphaCharacterDetail.from = 1;
            _tweenAlphaCharacterDetail.to = 0;
            _tweenAlphaCharacterDetail.duration = 0.30f;

            g_UISelectCharacterDetail.SetActive(false);
            g_UISelectCharacterDetail.SetActive(true);

            switch (_currentLobbyCharacter._lobbyCharacterIndex)
            {
                  case 1:

                        _currentLobbyCharacter._lobbyAnim.Play("Chair-Sit");

                        break;

                  case 2:
                        break;
            }

            for (int i = 0; i < this._lobbyCharacter.Length; i++)
            {
                  _lobbyCharacter[i]._collider.enabled = true;
            }

            HOTween.To(this.t_MainCamera, 2.00f, new TweenParms().Prop("localPosition", new Vector3(0f, 8f, -11.75f), false).Ease(EaseType.EaseOutExpo));
            HOTween.To(this.t_MainCamera, 2.00f, new TweenParms().Prop("localRotation", new Vector3(31.4f, 0f, 0f), false).Ease(EaseType.EaseOutExpo));

            for (int i = 0; i < this.g_HairDesignSelectImage.Length; i++)
            {
                  g_HairDesignSelectImage[i].SetActive(false);
            }

            for (int i = 0; i < this.g_HairColorSelectImage.Length; i++)
            {
                  g_HairColorSelectImage[i].SetActive(false);
            }

            for (int i = 0; i < this.g_SkinColorSelectImage.Length; i++)
            {
                  g_SkinColorSelectImage[i].SetActive(false);
            }
      }

      /// <summary>
      /// Stores the option, then hides every highlight and every hair mesh of the current
      /// character. It shows only highlight _selectIndex-1 and mesh _selectIndex; for example,
      /// option 2 lights highlight 1 and mesh 2.
      /// </summary>
      public void HairDesignChange(int _selectIndex)
      {

            LobbyManager.PLAYER_HAIR_INDEX = _selectIndex;

            int charIndex = LobbyManager.PLAYER_CHAR_INDEX;
            int hairColor = LobbyManager.PLAYER_HAIRCOLOR_INDEX;
            PlayerContainer playerContainer = _playerContainer[charIndex - 1];

            for (int i = 0; i < g_HairDesignSelectImage.Length; i++)
            {
                  g_HairDesignSelectImage[i].SetActive(false);
            }
            for (int i = 0; i < playerContainer._HairDesign.Length; i++)
            {
                  // Null slots in _HairDesign are skipped here when hiding, but the slot chosen
                  // below is used directly.
                  if (playerContainer._HairDesign[i] != null) playerContainer._HairDesign[i].gameObject.SetActive(false);
            }

            g_HairDesignSelectImage[_selectIndex - 1].SetActive(true);
            playerContainer._HairDesign[_selectIndex].gameObject.SetActive(true);

            // A stored color of 0, as left by a reset, falls back to color 1, so the material
            // index is never -1.
            if (hairColor <= 0) { hairColor = 1; }

            // Reapplies the current color so a new hairstyle keeps it. For example, color 3 uses
            // _HairColorMat[2].
            playerContainer._HairDesign[_selectIndex].material = _HairColorMat[hairColor - 1];


      }

      /// <summary>
      /// Stores the color and tints only the hair mesh at PLAYER_HAIR_INDEX. It relies on
      /// HairDesignChange having already stored a hairstyle for the current character.
      /// </summary>
      public void HairColorChange(int _selectIndex)
      {
            LobbyManager.PLAYER_HAIRCOLOR_INDEX = _selectIndex;

            int charIndex = LobbyManager.PLAYER_CHAR_INDEX;
            int selectHair = LobbyManager.PLAYER_HAIR_INDEX;

            for (int i = 0; i < g_HairColorSelectImage.Length; i++)
            {
                  g_HairColorSelectImage[i].SetActive(false);
            }

            g_HairColorSelectImage[_selectIndex - 1].SetActive(true);

            _playerContainer[charIndex - 1]._HairDesign[selectHair].material = _HairColorMat[_selectIndex - 1];
      }

      public void SkinColorChange(int _selectIndex)
      {

            LobbyManager.PLAYER_SKIN_INDEX = _selectIndex;

            int charIndex = LobbyManager.PLAYER_CHAR_INDEX;

            for (int i = 0; i < g_SkinColorSelectImage.Length; i++)
            {
                  g_SkinColorSelectImage[i].SetActive(false);
            }

            g_SkinColorSelectImage[_selectIndex - 1].SetActive(true);

            // Renderer.materials returns a copy of the array. Slot 1 is changed in that copy, and
            // the whole array is assigned back so the renderer uses it.
            Material[] skinMaterials = _characterMeshRender_Skin[charIndex - 1].materials;
            skinMaterials[1] = _SkinColorMat[_selectIndex - 1];

            _characterMeshRender_Skin[charIndex - 1].materials = skinMaterials;
      }

      /// <summary>
      /// Hides all gender icons and both hair-option sprite sets. It fills the name, age and detail
      /// labels from LobbyCharacter's static arrays at index-1, then shows the sprite set for
      /// character 1 or 2.
      /// </summary>
      public void SetSelectUI(int _lobbyCharacterIndex)
      {
            for (int i = 0; i < g_GenderIcon.Length; i++)
            {
                  g_GenderIcon[i].SetActive(false);
            }
            for (int i = 0; i < sprite_HairDesign_Man01.Length; i++)
            {
                  sprite_HairDesign_Man01[i].SetActive(false);
            }
            for (int i = 0; i < sprite_HairDesign_Woman02.Length; i++)
            {
                  sprite_HairDesign_Woman02[i].SetActive(false);
            }

            lbl_CharacterName.text   = LobbyCharacter.CharacterName[_lobbyCharacterIndex - 1];
            lbl_CharacterAge.text    = LobbyCharacter.CharacterAge[_lobbyCharacterIndex - 1];
            lbl_CharacterDetail.text = LobbyCharacter.CharacterDetail[_lobbyCharacterIndex - 1];

            // Gender 1 shows icon 0 and gender 2 shows icon 1. Any other value leaves both icons
            // hidden.
            if (LobbyCharacter.CharacterGender[_lobbyCharacterIndex - 1] == 1)
            {
                  g_GenderIcon[0].SetActive(true);
            }
            else if (LobbyCharacter.CharacterGender[_lobbyCharacterIndex - 1] == 2)
            {
                  g_GenderIcon[1].SetActive(true);
            }

            switch (_lobbyCharacterIndex)
            {

                  case 1:

                        for (int i = 0; i < sprite_HairDesign_Man01.Length; i++)
                        {
                              sprite_HairDesign_Man01[i].SetActive(true);
                        }

                        break;

                  case 2:

                        for (int i = 0; i < sprite_HairDesign_Woman02.Length; i++)
                        {
                              sprite_HairDesign_Woman02[i].SetActive(true);
                        }

                        break;
            }
      }
}
