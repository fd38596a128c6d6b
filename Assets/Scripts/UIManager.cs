/*
 * Drives the game's NGUI head-up display: gem counter, item tooltip, timed notices for survival
 * days and new recipes, the context action buttons, and the slide-in craft, cook and phone panels.
 * Other scripts reach it through the static instance set in Awake. Action buttons follow one rule:
 * hide everything first, then show the one set that fits the weapon, building or event. When a
 * context ends, the equipped weapon's buttons come back. Panels slide along x between an on-screen
 * value and 1000. The close methods use the tween's current from/to values to tell whether a panel
 * is already closing.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake to this component, so other scripts can call it only after this object has
	/// woken.
	/// </summary>
	public static UIManager _uiManager;

	public GameObject g_NoticeImage_Craft;
	public GameObject g_NoticeImage_Phone;
	public GameObject g_NoticeImage_Menu;
	public GameObject g_NoticeImage_Training;
	public GameObject g_NoticeImage_Mission;

	public WeaponManager _weaponManager;
	public UIQuickSlotManager _QuickSlotManager;

	public PlayerStatusGauge[] _statusGauge_HP;
	public PlayerStatusGauge _statusGauge_Temperature;
	public PlayerStatusGauge _statusGauge_Fatigue;
	public PlayerStatusGauge _statusGauge_Hungry;
	public PlayerStatusGauge _statusGauge_Swim;
	public UIBtnMng UIBtnMng_Craft;
	public UIArchievementsMng _ArchieveMng;
	public MyCharacter _myCharacter;
	public UILoomManager _uiLoomManager;
	public UICraftStandMng _uiCraftStandManager;
	public UIKilnManager _uiKilnManager;
	public UIPlayerDeadMng _UiPlayerDeadMng;
	public UIKilnManager _UIKilnMng;
	public ObjectPool _ObjPool_PlayerText;
	public ObjectPool _ObjPool_FieldObjectText;
	public ObjectPool _ObjPool_CraftPay;
	public ObjectPool _ObjPool_ReceiveItem;

	public GameObject g_Inventory;
	public GameObject g_Craft;
	public TweenPosition _tweenCraft;

	public GameObject g_SmartPhone;
	public TweenPosition _tweenPhone;

	public GameObject Obj_UIGrillCook;
    public GameObject Obj_GrillCook_List;
    public TweenPosition _tweenCookList;

	public GameObject g_UIMainMenuBTN;
	public GameObject g_ActiveButtonGroup01;
	public GameObject g_ActiveButtonGroup02;
	public GameObject g_ArrowJoystickGroup;
	public GameObject g_PunchBTN;
	public GameObject g_WeaponBTN;
	public GameObject g_SpearBTN;
	public GameObject g_ObjectAttackBTN;
	public GameObject g_AxeBTN;
	public GameObject g_PickAxeBTN;
	public GameObject g_PickUpBTN;
	public GameObject Obj_ArrowJoystick;
	public GameObject g_JumpBTN;
	public GameObject g_SwimUpBTN;
	public GameObject g_SwimDownBTN;
	public GameObject Obj_UISleepingBtn;
	public GameObject Obj_UIShipBoarding;
	public GameObject Obj_UIShipDroping;
	public GameObject Obj_UIDeadPopup;
	public GameObject Obj_UIResearchBtn;
	public GameObject Obj_UITalkBtn;
	public GameObject Obj_UICookBtnGroup;

	public GameObject g_PlayerBlood;
	public GameObject g_PlayerSwim;

	public GameObject g_RunEnable;
	public GameObject g_RunButton;

	public GameObject g_BuildUIBTN;

	public GameObject Obj_UICraftBtn;

	public GameObject g_UIShop;

	public TweenAlpha _alphaSurvivalDayNotice;
    public UILabel Lb_SurvivalDayNotice;

    public UILabel lbl_GetTrainingPoint;

	public TweenAlpha _alphaGetRecipeNotice;
	public UILabel lbl_GetRecipeText;
	public UISprite sprite_GetRecipeItemIcon;

	public UIResearchMng _researchManager;

	public GameObject g_ItemTooltip;
	public UILabel lbl_ItemName_Tooltip;
	public UILabel lbl_ItemDetail_Tooltip;
	public UILabel lbl_ItemOption_Tooltip;

	public UITrainingManager _trainingManager;

	public UICookMng _uiCookManager;
	public GameManager _gameManager;

	public UIPhoneManager _uiPhoneManager;
	public UICraft _uiCraft;
	public TweenPosition tweenPosition_GemText;
	public UILabel lbl_GemValue;

	/// <summary>
	/// Survival day shown by the latest day notice, copied from DailyManager when the notice
	/// starts.
	/// </summary>
	public static int m_iNoticeSurvivalDay;

	public GameObject g_Research_Lock11;
	public GameObject g_Research_Lock21;
	public GameObject g_Research_Lock31;
	public GameObject g_Research_Lock41;

	public LockManager _lockManager31;
	public GameObject g_UISceneFade;

	public GameObject g_UIResearch_Hint_11;
	public GameObject g_UIResearch_Hint_21;
	public GameObject g_UIResearch_Hint_31;

	public UIGrid _grid_MainButton;
	public GameObject g_MainButton_Training;
	public GameObject g_MainButton_Phone;

	public GameObject g_GameExitPopup;

	/// <summary>
	/// Handle of the running recipe notice, kept so a newer notice can stop it before starting.
	/// </summary>
	private Coroutine _recipeNoticeCoroutine;

	private void Awake() {
		// GetComponent on this object returns this same UIManager, so the static becomes a
		// reference to this instance.
		_uiManager = GetComponent<UIManager>();
	}

	// Use this for initialization
	void Start() {
		// A zero delta leaves the total unchanged but writes it into the label without the change
		// effect.
		SetGem(0);
	}

	/// <summary>
	/// Slides the gem label at x 356 from y 80 down to y 8; HideGem runs the same path in reverse.
	/// </summary>
	public void ShowGem() {
		tweenPosition_GemText.from = new Vector3 (356,80,0);
		tweenPosition_GemText.to = new Vector3 (356,8,0);
		tweenPosition_GemText.ResetToBeginning ();
		tweenPosition_GemText.enabled = true;
	}

	public void HideGem() {
		tweenPosition_GemText.from = new Vector3 (356,8,0);
		tweenPosition_GemText.to = new Vector3 (356,80,0);
		tweenPosition_GemText.ResetToBeginning ();
		tweenPosition_GemText.enabled = true;
	}

	public void SetGem(int _gem) {
		// The argument is a delta, not a new total: with 120 held, SetGem(-20) leaves 100. The
		// result is mirrored into Global.MY_GEM.
		Global.m_iMyGem = Global.m_iMyGem + _gem;
		Global.MY_GEM = Global.m_iMyGem;
		if (lbl_GemValue != null) {
			lbl_GemValue.text = Utility.SetComma (Global.m_iMyGem);
			if (_gem != 0) {	// 보석의 양이 변할때만 연출부분을 넣는다
				// Turning the label off and on again re-triggers whatever on it reacts to being
				// enabled, so the effect replays on each change.
				lbl_GemValue.gameObject.SetActive (false);
				lbl_GemValue.gameObject.SetActive (true);
			}
		}
	}

	public int GetGem() {
		return Global.m_iMyGem;
	}

    // 아이템 툴팁을 보여준다.
	public void ShowItemTooltip(int _itemIndex, Vector3 _itemPosition, int _etcValue) {		
		// No tooltip while an item is being dragged. Otherwise it is placed 0.2 units above the
		// item and filled from ItemTable; the extra value only affects the option line.
		if (!UIDragDropItem.m_bItemSelectMoveState)
		{
			g_ItemTooltip.transform.position = _itemPosition + new Vector3(0f, 0.2f, 0f);			
			g_ItemTooltip.SetActive(true);
			lbl_ItemName_Tooltip.text = ItemTable.GetItemName(_itemIndex);
			lbl_ItemDetail_Tooltip.text = ItemTable.GetItemDetail(_itemIndex);
			lbl_ItemOption_Tooltip.text = ItemTable.GetItemOption01(_itemIndex, _etcValue);
		}		
	}
	// 아이템 툴팁을 닫는다.
	public void HideItemTooltip(){
		// Deactivates only if shown, so repeated calls do nothing.
		if (g_ItemTooltip.activeSelf) {
			g_ItemTooltip.SetActive(false);
		}
	}

	// 화면을 어둡게 만든다.
	public void ShowFade()
	{
		g_UISceneFade.SetActive(true);
	}
    // 생존일 표시 초기화
    public void SurvivalDayNoticeStart() {		
		// Both calls use the coroutine's name as a string, so the string must match the method
		// name exactly as spelled. Stopping first keeps two notices from overlapping.
		StopCoroutine("SurivalDayNotice");		
		StartCoroutine("SurivalDayNotice");
	}
    // 생존일 표시
	IEnumerator SurivalDayNotice() {
        float fShowTime = 2.5f;

        // Each notice awards 1 plus the level stored at slot 103 of the training levels; at level
        // 2 that is +3. Points are added on every call, including restarts.
        int GetTrainingPoint = 1 + UITrainingManager.m_iTrainingLevel[103];
		m_iNoticeSurvivalDay = DailyManager.m_iSurvivalDays;
		Lb_SurvivalDayNotice.text = "생존 " + m_iNoticeSurvivalDay + "일 차";
        
        lbl_GetTrainingPoint.text = "+" + GetTrainingPoint + " 훈련포인트";
        UITrainingManager.m_iGetTrainingPoint += GetTrainingPoint;
        UITrainingManager.TRAINING_POINT = UITrainingManager.m_iGetTrainingPoint;                

		// The fade runs only when the tutorial index is above 0; the texts and points above are
		// set either way.
		if (TutorialManager.m_iTutorialIndex > 0) {
			// Toggling the object off and on restarts it before the tween values are reset.
			_alphaSurvivalDayNotice.gameObject.SetActive (false);
			_alphaSurvivalDayNotice.gameObject.SetActive (true);                        
			_alphaSurvivalDayNotice.from = 0;
			_alphaSurvivalDayNotice.to = 1;
			_alphaSurvivalDayNotice.duration = 1.5f;
			_alphaSurvivalDayNotice.ResetToBeginning ();
			_alphaSurvivalDayNotice.enabled = true;
		}
		// The remaining rain-day counter counts down once per notice and stops at 0.
		if (BGM_Sound.m_iInvokeRainRemainDay > 0) {
			BGM_Sound.m_iInvokeRainRemainDay--;
		}
		_gameManager.DisableRainTime ();

		// Holds the notice on screen for 2.5 seconds, then fades it out over 1 second.
		yield return new WaitForSeconds (fShowTime);

		if (TutorialManager.m_iTutorialIndex > 0) {
			_alphaSurvivalDayNotice.from = 1;
			_alphaSurvivalDayNotice.to = 0;
			_alphaSurvivalDayNotice.duration = 1f;
			_alphaSurvivalDayNotice.ResetToBeginning ();
			_alphaSurvivalDayNotice.enabled = true;
		}
		System.GC.Collect ();	// 가비지 컬랙터 강제로 호출 (과부하 방지)

		// At tutorial step 12 the tutorial moves on once the sixth survival day has been reached.
		if (TutorialManager.m_iTutorialIndex == 12) {
			if (m_iNoticeSurvivalDay >= 6) {
				_gameManager._tutorialManager.SetTutorial ();
			}
		}
	}
    
	// 새로운 제작서를 얻었을 때 표시
	public void ShowGetRecipeNotice(int _itemIndex) {		
		// A recipe notice that is still running is cancelled. The new one resets its alpha to 0,
		// so a cancelled fade leaves nothing behind.
		if (_recipeNoticeCoroutine != null) {
			StopCoroutine(_recipeNoticeCoroutine);
		}
		_recipeNoticeCoroutine = StartCoroutine(_getRecipeNotice(_itemIndex));
	}
	/// <summary>
	/// Fades a recipe notice in over 0.4 s, holds it 2.8 s, then fades it out over 1.1 s. Before
	/// that, it marks the item's slot as new in the craft or loom UI.
	/// </summary>
	IEnumerator _getRecipeNotice(int _itemIndex) {		
        float fShowTime = 2.8f;		
		
		string CraftMachineName = string.Empty;
		// Each listed index turns on a fixed "new" marker in the craft panel. An index in neither
		// chain leaves the machine name empty, so the header shows empty brackets.
		if (_itemIndex == 7007) {
			_uiCraft.g_NewImage02[3].SetActive (true);			
			CraftMachineName = "제작";
		}
		else if (_itemIndex == 7009) {
			_uiCraft.g_NewImage02[4].SetActive (true);			
			CraftMachineName = "제작";
		}
		else if (_itemIndex == 7027) {
			_uiCraft.g_NewImage02[7].SetActive (true);			
			CraftMachineName = "제작";
		}
		else if (_itemIndex == 8003) {
			_uiCraft.g_NewImage02[9].SetActive (true);			
			CraftMachineName = "제작";
		}
		else if (_itemIndex == 8006) {
			_uiCraft.g_NewImage02[10].SetActive (true);			
			CraftMachineName = "제작";
		}
		else if (_itemIndex == 8008) {
			_uiCraft.g_NewImage02[11].SetActive (true);			
			CraftMachineName = "제작";
		}
		else if (_itemIndex == 6101) {
			_uiCraft.g_NewImage03[8].SetActive (true);			
			CraftMachineName = "제작";
		}
		// This is a separate chain from the craft one. Loom recipes also record their state as 1,
		// both in the static array and in the matching mirrored field.
		if (_itemIndex == 2101) {
			_uiLoomManager.g_NewImage02[1].SetActive (true);			
			CraftMachineName = "베틀";
			UILoomManager.m_iRecipeStateItemIndex_2100[1] = 1;
			UILoomManager.RECIPE_STATE_INDEX_2101 = 1;
		}
		else if (_itemIndex == 2102) {
			_uiLoomManager.g_NewImage02[2].SetActive (true);			
			CraftMachineName = "베틀";
			UILoomManager.m_iRecipeStateItemIndex_2100[2] = 1;
			UILoomManager.RECIPE_STATE_INDEX_2102 = 1;
		}
		else if (_itemIndex == 2103) {
			_uiLoomManager.g_NewImage02[3].SetActive (true);			
			CraftMachineName = "베틀";
			UILoomManager.m_iRecipeStateItemIndex_2100[3] = 1;
			UILoomManager.RECIPE_STATE_INDEX_2103 = 1;
		}
		else if (_itemIndex == 2104) {
			_uiLoomManager.g_NewImage02[4].SetActive (true);			
			CraftMachineName = "베틀";
			UILoomManager.m_iRecipeStateItemIndex_2100[4] = 1;
			UILoomManager.RECIPE_STATE_INDEX_2104 = 1;
		}
		else if (_itemIndex == 9002) {
			_uiLoomManager.g_NewImage03[4].SetActive (true);			
			CraftMachineName = "베틀";
			UILoomManager.m_iRecipeStateItemIndex_9000[2] = 1;
			UILoomManager.RECIPE_STATE_INDEX_9002 = 1;
		}
		else if (_itemIndex == 9003) {
			_uiLoomManager.g_NewImage03[5].SetActive (true);			
			CraftMachineName = "베틀";
			UILoomManager.m_iRecipeStateItemIndex_9000[3] = 1;
			UILoomManager.RECIPE_STATE_INDEX_9003 = 1;
		}
		
		lbl_GetRecipeText.text = "[ " + CraftMachineName + " ]" + "\n" + ItemTable.GetItemName(_itemIndex) + " 제작서 획득!";
		ItemTable.GetItemSpriteSetting(sprite_GetRecipeItemIcon, _itemIndex);

		_alphaGetRecipeNotice.gameObject.SetActive (false);
		_alphaGetRecipeNotice.gameObject.SetActive (true);
		_alphaGetRecipeNotice.from = 0;
		_alphaGetRecipeNotice.to = 1;
		_alphaGetRecipeNotice.duration = 0.4f;
		_alphaGetRecipeNotice.ResetToBeginning ();
		_alphaGetRecipeNotice.enabled = true;

		yield return new WaitForSeconds (fShowTime);
		
		_alphaGetRecipeNotice.from = 1;
		_alphaGetRecipeNotice.to = 0;
		_alphaGetRecipeNotice.duration = 1.1f;
		_alphaGetRecipeNotice.ResetToBeginning();
		_alphaGetRecipeNotice.enabled = true;
	}

	// 제작 버튼 활성화
	public void CraftBtnActive(int CraftBtnIndex)
	{
		// The index is stored before the button is shown, so the button acts for the machine just
		// selected.
		UIBtnMng_Craft.m_iButtonIndex = CraftBtnIndex;
		Obj_UICraftBtn.SetActive(true);
	}

	public void PlayerText(string Text)
	{
		// The player text is spawned at Vector3.zero, while field object text uses the given
		// position. The remaining arguments go to the pool unchanged.
		_ObjPool_PlayerText.ObjectMake_LABEL_TweenPos(Vector3.zero, true, Text, 0f, 12f);
	}

	public void FieldObjectText(string Text, Vector3 _pos)
	{
		_ObjPool_FieldObjectText.ObjectMake_LABEL_TweenPos(_pos, false, Text, 0f, 2f);
	}

	// 플레이어 액션 버튼 설정
	public void SetPlayerActionBTNAllHide()
	{
		// Leaves only the punch button visible.
		ActionBtnAllHide();
		g_PunchBTN.SetActive(true);
	}

	/// <summary>
	/// Hides every action and context button that ActionBtnAllHide knows about. The cook button
	/// group is not among them and is turned off only by DisableBuildActionBTN.
	/// </summary>
	public void ActionBtnAllHide()
	{
		if (g_PunchBTN.activeSelf)
		{
			g_PunchBTN.SetActive(false);
		}
		if (g_WeaponBTN.activeSelf)
		{
			g_WeaponBTN.SetActive(false);
		}
		if (g_SpearBTN.activeSelf)
		{
			g_SpearBTN.SetActive(false);
		}
		if (g_ObjectAttackBTN.activeSelf)
		{
			g_ObjectAttackBTN.SetActive(false);
		}
		if (g_AxeBTN.activeSelf)
		{
			g_AxeBTN.SetActive(false);
		}
		if (g_PickAxeBTN.activeSelf)
		{
			g_PickAxeBTN.SetActive(false);
		}
		if (g_PickUpBTN.activeSelf)
		{
			g_PickUpBTN.SetActive(false);
		}
		if (Obj_ArrowJoystick.activeSelf)
		{
			Obj_ArrowJoystick.SetActive(false);
		}
		if (Obj_UISleepingBtn.activeSelf)
		{
			Obj_UISleepingBtn.SetActive(false);
		}
		if (Obj_UIShipBoarding.activeSelf)
		{
			Obj_UIShipBoarding.SetActive(false);
		}
		if (Obj_UIShipDroping.activeSelf)
		{
			Obj_UIShipDroping.SetActive(false);
		}
		if (g_BuildUIBTN.activeSelf)
		{
			g_BuildUIBTN.SetActive(false);
		}
		if (Obj_UICraftBtn.activeSelf)
		{
			Obj_UICraftBtn.SetActive(false);
		}
		if (Obj_UIResearchBtn.activeSelf)
		{
			Obj_UIResearchBtn.SetActive(false);
		}
        if (Obj_UITalkBtn.activeSelf)
        {
            Obj_UITalkBtn.SetActive(false);
        }
    }

	public void SetPlayerActionBTN(WeaponManager.WeaponType _weaponType)
	{
		// While any building, craft, sleep, ship, research or talk button is up, a weapon change
		// does not replace it.
		if (g_BuildUIBTN.activeSelf || Obj_UICraftBtn.activeSelf || Obj_UISleepingBtn.activeSelf || Obj_UIShipBoarding.activeSelf || Obj_UIShipDroping.activeSelf || Obj_UIResearchBtn.activeSelf || Obj_UITalkBtn.activeSelf)
		{
			return;
		}
		ActionBtnAllHide();
		switch (_weaponType)
		{
		case WeaponManager.WeaponType.NONE:
			g_PunchBTN.SetActive(true);
			break;
		case WeaponManager.WeaponType.SWORD:
			g_WeaponBTN.SetActive(true);
			break;
		case WeaponManager.WeaponType.SPEAR:
			g_SpearBTN.SetActive(true);
			break;
		// Bow shows only the aiming joystick; stone shows the joystick plus the object attack
		// button.
		case WeaponManager.WeaponType.BOW:
			Obj_ArrowJoystick.SetActive(true);
			break;
		case WeaponManager.WeaponType.STONE:
			Obj_ArrowJoystick.SetActive(true);
			g_ObjectAttackBTN.SetActive(true);
			break;
		case WeaponManager.WeaponType.C_AXE:
			g_AxeBTN.SetActive(true);
			break;
		case WeaponManager.WeaponType.C_PICKAXE:
			g_PickAxeBTN.SetActive(true);
			break;
		// Rods show no action button at all, since everything was already hidden.
		case WeaponManager.WeaponType.C_RODS:
			break;
		case WeaponManager.WeaponType.C_PICK:
			g_PickUpBTN.SetActive(true);
			break;
		}
	}

	public void EnableBuildActionBTN(int _index)
	{
		// Indices not listed leave every action button hidden.
		ActionBtnAllHide();
		switch (_index) {
		case 7001:
		case 7003:
			Obj_UICookBtnGroup.SetActive (true);
			break;
		case 7006:
		case 7007:
		case 7009:
			Obj_UISleepingBtn.SetActive(true);
			break;
		case 7021:
			CraftBtnActive(2);
			break;
		case 7023:
			CraftBtnActive(3);
			break;
		case 7027:
			// Before the craft button opens the kiln, the current target's fire object is handed
			// to the kiln manager. This needs the character to have a target building.
			_UIKilnMng.Obj_ProccesingFire = MyCharacter._myCharacter._currectTargetBuildInfo.Obj_KilnProccesingFire;
			CraftBtnActive(4);
			break;
		// The negative index shows the drop button; the positive ship indices show the boarding
		// button.
		case -8001:
			Obj_UIShipDroping.SetActive(true);
			break;
		case 8001:
		case 8003:
		case 8006:
		case 8008:
		case 8011:
			Obj_UIShipBoarding.SetActive(true);
			break;
		}
	}

	public void DisableBuildActionBTN(int _index)
	{
		// While the build-craft flag is set, the other buttons stay as they are and the weapon
		// buttons are not restored. Only the button for this index is hidden.
		if (!BuildManager.m_bBuildCraftFlag)
		{
			ActionBtnAllHide();
		}

		switch (_index)
		{
		case 7001:
		case 7003:
			// Reads the current target's campfire gauge, so a target must still be set when this
			// runs.
			MyCharacter._myCharacter._currectTargetBuildInfo._campFireGauge.g_Guage.SetActive(false);
			Obj_UICookBtnGroup.SetActive(false);
			break;
		case 7006:
		case 7007:
		case 7009:
			Obj_UISleepingBtn.SetActive(false);
			break;
		case 7021:
		case 7023:
			Obj_UICraftBtn.SetActive(false);
			break;
		case 7027:
			Obj_UICraftBtn.SetActive(false);
			break;
		case 8001:
		case 8003:
		case 8006:
		case 8008:
		case 8011:
			Obj_UIShipBoarding.SetActive(false);
			break;
		}

		// The equipped weapon data is parsed into an item index and mapped to a weapon type. Since
		// the context buttons are hidden by now, the guard in SetPlayerActionBTN lets the weapon
		// buttons through.
		if (!BuildManager.m_bBuildCraftFlag)
		{
			int WeaponItemIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
			_uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(WeaponItemIndex));
		}
	}

	public void EnableBuildMakeBTN(int _index)
	{
		ActionBtnAllHide();
		g_BuildUIBTN.SetActive(true);
	}

	public void DisableBuildMakeBTN()
	{
		ActionBtnAllHide();
		// While the character still holds a target object, weapon buttons are not restored, which
		// leaves room for that target's own buttons.
		if (MyCharacter._myCharacter.g_TempTargetObject == null)
		{
			int WeaponItemIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
			_uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(WeaponItemIndex));
		}
	}

	// 아이템(연구, 대화) 폼에 따른 버튼 활성화
	public void EnableEventBTN(int _index)
	{
		ActionBtnAllHide();
		// 1 shows the research button and 2 shows the talk button. Any other value leaves every
		// action button hidden.
		switch (_index)
		{
		case 1:			// 연구			
			Obj_UIResearchBtn.SetActive(true);
			break;
        case 2:			// 대화
            Obj_UITalkBtn.SetActive(true);
			break;
		}
	}
	
	// 아이템(연구, 대화) 폼에서 벗어날 경우 원래 무기 버튼으로 돌림
	public void DisableEventBTN()
	{
		ActionBtnAllHide();
		int WeaponItemIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
		_uiManager.SetPlayerActionBTN(WeaponManager.GetWeaponType(WeaponItemIndex));
	}

	public void OpenCraftUI()
	{		
		// Opening a panel disables the joystick. Craft and cook slide from x 1000 to 422, the
		// phone to 380.
		GameManager.m_bJoystickState = false;
		_tweenCraft.from = new Vector3(1000, 0, 0);
		_tweenCraft.to = new Vector3(422, 0, 0);
		_tweenCraft.enabled = true;
		_tweenCraft.ResetToBeginning();
	}

	public void OpenCookUI()
	{
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);

		GameManager.m_bJoystickState = false;
			_tweenCookList.from = new Vector3(1000, 0, 0);
			_tweenCookList.to = new Vector3(422, 0, 0);
			_tweenCookList.enabled = true;
			_tweenCookList.ResetToBeginning();
	}

	public void OpenPhoneUI()
	{
		GameManager.m_bJoystickState = false;
		_tweenPhone.from = new Vector3(1000, 0, 0);
		_tweenPhone.to = new Vector3(380, 0, 0);
		_tweenPhone.enabled = true;
		_tweenPhone.ResetToBeginning();
    }	
	
	public void CloseCraftUI()
	{
		// Only a close sets from.x to 415, so a second close before the panel reopens is ignored.
		// CloseCookUI uses the same check.
		if (_tweenCraft.from.x == 415) {			
			return;
		}
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
		_uiManager.g_UIMainMenuBTN.SetActive(true);
		_tweenCraft.from = new Vector3(415, 0, 0);
		_tweenCraft.to = new Vector3(1000, 0, 0);
		_tweenCraft.enabled = true;
		_tweenCraft.ResetToBeginning();
	}

	public void CloseCookUI()
	{
		if (_tweenCookList.from.x == 415) {			
			return;
		}
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);

		_tweenCookList.from = new Vector3(415, 0, 0);
		_tweenCookList.to = new Vector3(1000, 0, 0);
		_tweenCookList.enabled = true;
		_tweenCookList.ResetToBeginning();
        // Unlike closing the craft panel, closing the cook list gives the joystick back and
        // restores hidden UI.
        GameManager.m_bJoystickState = true;
		UIHideManager.HIDEMNG.UIActive ();
	}

	public void ClosePhoneUI()
	{
		// Opening sets from.x to 1000 and closing sets it to 380, so 380 marks a close already
		// under way.
		if (_tweenPhone.from.x == 380) {
			return;
		}
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
		_uiManager.g_UIMainMenuBTN.SetActive(true);
		_tweenPhone.from = new Vector3(380, 0, 0);
		_tweenPhone.to = new Vector3(1000, 0, 0);
		_tweenPhone.enabled = true;
		_tweenPhone.ResetToBeginning();
		UIHideManager.HIDEMNG.UIActive ();
		GameManager.m_bJoystickState = true;
		// The phone's notice mark comes back if the mail or memo icon inside the phone is still
		// lit.
		if (_uiPhoneManager.g_NoticeImage_MailIcon.activeSelf || _uiPhoneManager.g_NoticeImage_MemoIcon.activeSelf) {
			g_NoticeImage_Phone.SetActive (true);
		}
		if (TutorialManager.m_iTutorialIndex == 1 || TutorialManager.m_iTutorialIndex == 13) {
			// Tutorial steps 1 and 13 continue 1.6 s after the phone starts sliding away.
			Invoke ("DelayTutorial", 1.6f);
		}
	}
	void DelayTutorial() {
		// The step is checked again because it may have changed during the delay.
		if (TutorialManager.m_iTutorialIndex == 1 || TutorialManager.m_iTutorialIndex == 13) {
			_gameManager._tutorialManager.SetTutorial ();
		}
	}

	public void ComplteHideUI_CRAFT()
	{
		// Deactivates only when the tween's target is the off-screen x 1000. Run after an opening
		// slide, it leaves the panel shown. The cook and phone versions follow the same rule.
		if (_tweenCraft.to.x == 1000)
		{
			g_Craft.SetActive(false);
		}
	}

	// 조리 UI가 넘어갈시 게임오브젝트를 꺼줌
	public void ComplteHideUI_GrillCook()
	{
		if (_tweenCookList.to.x == 1000)
		{
			Obj_UIGrillCook.SetActive(false);
		}
	}

	public void ComplteHideUI_PHONE()
	{
		if (_tweenPhone.to.x == 1000)
		{
			g_SmartPhone.SetActive(false);
		}
	}

	// Run버튼 Enable
	public void RunButtonEnable()
	{
		g_RunButton.SetActive(true);
	}

	// Run버튼 Disable
	public void RunButtonOrAbilityDisable()
	{
		g_RunButton.SetActive(false);
		// Hiding the run button also puts the character back into walking.
		_myCharacter.SetChangeWalkStatus();
	}

	// 수영관련 버튼 비활성화
	public void SwimBtnDisable()
	{
		g_SwimUpBTN.SetActive(false);
		g_SwimDownBTN.SetActive(false);
	}

	// 수영관련 버튼 활성화
	public void SwimBtnEnable()
	{
		g_SwimUpBTN.SetActive(true);
		g_SwimDownBTN.SetActive(true);
	}

	public Transform t_MenuScroll;
	/// <summary>
	/// True from the start of opening until a closing tween finishes, so a toggle during a close
	/// starts another close.
	/// </summary>
	bool bMenuState = false;
	public void OpenCloseMenuUI()
	{
		if (bMenuState == false)
        {
			bMenuState = true;
			t_MenuScroll.gameObject.SetActive(true);
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase02);
			// Opens by scaling to full size over 0.17 s. Closing squeezes x to 0.0005 over 0.11 s
			// and deactivates the menu when the tween completes.
			Holoville.HOTween.HOTween.To(t_MenuScroll, 0.17f, new Holoville.HOTween.TweenParms().Prop("localScale", new Vector3(1, 1, 1)).Ease(Holoville.HOTween.EaseType.Linear));
		}
		else
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
			Holoville.HOTween.HOTween.To(t_MenuScroll, 0.11f, new Holoville.HOTween.TweenParms().Prop("localScale", new Vector3(0.0005f, 1, 1)).Ease(Holoville.HOTween.EaseType.Linear).OnComplete(ComplteHideUI_MENUSCROLL));
		}
	}

	public void CloseMenuUI()
	{
		// Does nothing when the menu is already closed.
		if (bMenuState == true)
        {
			Holoville.HOTween.HOTween.To(
				t_MenuScroll, 0.11f, new Holoville.HOTween.TweenParms()
					.Prop("localScale", new Vector3(0.0005f, 1, 1)).Ease(Holoville.HOTween.EaseType.Linear)
					.OnComplete(ComplteHideUI_MENUSCROLL)
			);
		}
	}

	void ComplteHideUI_MENUSCROLL()
	{
		// The state resets only here, after the squeeze has finished.
		bMenuState = false;
		t_MenuScroll.gameObject.SetActive(false);
	}
}
