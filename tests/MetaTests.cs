// G59-G65: training, achievements, shop, coupons, options, offerwall and video, the menus and panels.
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MetaTests
{
	static UICommonBtn Common(UICommonBtn.BUTTON_TYPE kind, GameObject open = null)
	{
		return Play.Button<UICommonBtn>(b => { b._BUTTON_TYPE = kind; b.ObjEnableUI = open; });
	}

	static void Game(System.Action save = null)
	{
		Play.NewSave(save);
		Global.m_iMyGem = Global.MY_GEM;	// as the lobby's Global.Awake reads it
		Play.Load("Game");
	}

	// ---- G59 training ----

	static UITrainingBTN TrainingBtn(UITrainingBTN.ButtonKind kind, int index = 0, int slot = 0)
	{
		var b = new GameObject("training").AddComponent<UITrainingBTN>();
		b._buttonKind = kind;
		b._trainingManager = Levels.Root<UITrainingManager>();
		b.iTrainingIndex = index;
		b.iSlotIndex = slot;
		return b;
	}

	static void OpenTraining()
	{
		var panel = new GameObject("UITraining");
		panel.SetActive(false);
		var on = panel.AddComponent<UIOnEnableManager>();
		on._MANAGER_TYPE = UIOnEnableManager.MANAGER_TYPE.TRAINING;
		on._trainingManager = Levels.Root<UITrainingManager>();
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.TRAINING, panel), "OnClick");
	}

	[Fact]
	public void G59_training_spends_points_and_levels_up_after_the_timer()
	{
		Game(() => UITrainingManager.TRAINING_POINT = 3);
		OpenTraining();
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.TRAINING_ICON, 102), "OnClick");
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.TRAINING_START), "OnClick");
		Assert.Equal(1, UITrainingManager.TRAINING_POINT);
		Assert.Equal(102, UITrainingManager.TRAINING_LEARNINDEX01);
		Host.Run(7f, 1f);	// saved every 6 s; a reload goes on from there
		float left = UITrainingManager.TRAINING_LEARNTIME01;
		Assert.InRange(left, 1900f, 1915f);
		Play.Load("Game");
		Assert.InRange(UITrainingManager.m_fTrainingLearnTime[0], left - 1f, left);
		var t = Levels.Root<UITrainingManager>();
		Assert.True(Host.RunUntil(() => t.g_TrainingComplete[0].activeSelf, 1200f, 1f));	// 32 h of game time, 2 game minutes a second
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.SLOT_COMPLETE, 0, 1), "OnClick");
		Assert.Equal(1, UITrainingManager.TRAINING_LEVEL_102);
		Assert.Equal(1, UITrainingManager.m_iTrainingLevel[102]);
		Assert.Equal(0, UITrainingManager.TRAINING_LEARNINDEX01);
	}

	[Fact]
	public void Training_is_refused_without_points_before_its_prerequisite_and_a_slot_without_gems()
	{
		Game(() => { UITrainingManager.TRAINING_POINT = 1; Global.MY_GEM = 550; });
		OpenTraining();
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.TRAINING_ICON, 102), "OnClick");
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.TRAINING_START), "OnClick");
		Assert.Equal("훈련포인트가 부족합니다", Play.Toast());
		Assert.Equal(0, UITrainingManager.TRAINING_LEARNINDEX01);
		Assert.Equal(1, UITrainingManager.TRAINING_POINT);
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.TRAINING_ICON, 112), "OnClick");
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.TRAINING_START), "OnClick");
		Assert.Equal("앞의 훈련을 모두 배워야 합니다", Play.Toast());
		var popup = SystempPopup._systemPopup;
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.SLOT_BUY_POPUP, 0, 3), "OnClick");	// 600 gems
		Play.Send(popup._systemPopupConfirm[1], "OnClick");
		Assert.Equal(SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO, popup._systemPopupConfirm[0]._popupConfirm);
		Assert.Equal(0, UITrainingManager.TRAINING_LEARNOPEN03);
		UIManager._uiManager.g_UIShop.SetActive(false);
		Play.Send(popup._systemPopupConfirm[0], "OnClick");	// to the shop
		Assert.True(UIManager._uiManager.g_UIShop.activeSelf);
		Play.Send(TrainingBtn(UITrainingBTN.ButtonKind.SLOT_BUY_POPUP, 0, 2), "OnClick");	// 500 gems
		Play.Send(popup._systemPopupConfirm[1], "OnClick");
		Assert.Equal(1, UITrainingManager.TRAINING_LEARNOPEN02);
		Assert.Equal(50, Global.MY_GEM);
	}

	// ---- G60 achievements ----

	[Fact]
	public void G60_achievement_pays_each_level_once_and_is_saved()
	{
		Game(() => { DailyManager.SURVIVAL_DAY = 2; Global.MY_GEM = 10; });
		Host.Frame();	// the day counter
		var a = Levels.Root<UIArchievementsMng>();
		Levels.Sized(a, "UIArchievInfo", 11);
		a.gameObject.SetActive(false);
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.NORMAL, a.gameObject), "OnClick");
		Assert.Equal("2 / 1", a.UIArchievInfo[0].Lb_Gauge.text);
		Assert.True(a.UIArchievInfo[5].Obj_ButtonDisable.activeSelf);	// no tree felled yet
		var claim = new GameObject("claim").AddComponent<UIArchievementsBtn>();
		claim._ArchieveMng = a;
		claim.m_iReceiveIndex = 1;
		Play.Send(claim, "OnClick");
		Assert.False(a.UIArchievInfo[0].Obj_ButtonDisable.activeSelf);	// 2 days also reach the next level (2)
		Play.Send(claim, "OnClick");
		Assert.True(a.UIArchievInfo[0].Obj_ButtonDisable.activeSelf);	// the next needs 3 days
		Assert.Equal(13, Global.MY_GEM);
		Play.Load("Game");
		Assert.Equal(2, Levels.Root<UIArchievementsMng>().ArchievementsInfo[0].RewardCondition);
	}

	// ---- G61 shop ----

	[Fact]
	public void G61_shop_purchases_answer_unpaid_and_credit_nothing()
	{
		Game(() => Global.MY_GEM = 40);
		var shop = Levels.Root<ShopManager>();
		shop.gameObject.SetActive(false);
		var popup = SystempPopup._systemPopup;
		var open = new GameObject("ShopPopup").AddComponent<ShopPopup>();
		open._PopupType = ShopPopup.PopupType.SHOW_UI_TOGETHER_BLUR;
		open.g_Popup = shop.gameObject;
		Play.Send(open, "OnClick");
		Assert.True(shop.gameObject.activeSelf);
		Assert.True(Levels.Root<GameManager>()._blur.enabled);
		foreach (var kind in new[] { ShopButton.ButtonKind.BUY_GEM_01_POPUP, ShopButton.ButtonKind.BUY_GEM_05_POPUP, ShopButton.ButtonKind.BUY_TRAINING_PACKAGE01 })
		{
			int w = kind == ShopButton.ButtonKind.BUY_TRAINING_PACKAGE01 ? 0 : 1;
			var b = new GameObject(kind.ToString()).AddComponent<ShopButton>();
			b._buttonKind = kind;
			Play.Send(b, "OnClick");
			Assert.True(popup.g_SystemPopup[w].activeSelf);
			Play.Send(popup._systemPopupConfirm[w], "OnClick");
			Assert.False(popup.g_SystemPopup[w].activeSelf);
		}
		Assert.Contains("Log: PluginMng: purchase not completed: " + PluginMng.S_Product_Name[5], Host.Log);
		Assert.Equal(40, Global.MY_GEM);
		Assert.Equal(0, ShopManager.SHOP_PACKAGE_01);
		var close = new GameObject("touch").AddComponent<ScreenTouchUIHide>();
		close.str_Name = "";
		close.g_Window = shop.gameObject;
		Play.Send(close, "OnClick");
		Assert.False(shop.gameObject.activeSelf);
		Assert.False(Levels.Root<GameManager>()._blur.enabled);
	}

	// ---- G62 coupons ----

	static CouponManager Coupons()
	{
		var go = new GameObject("UICoupon");
		go.SetActive(false);
		var c = go.AddComponent<CouponManager>();
		Host.Fill(c);
		go.SetActive(true);
		Host.Frame();	// the codes are set a frame after the panel opens
		return c;
	}

	static string Redeem(CouponManager c, string code)
	{
		c.input_coupon.value = code;
		Play.Send(c, "OnClick");
		return Play.Toast();
	}

	[Fact]
	public void G62_each_coupon_gives_its_reward_once()
	{
		Game(() => { Global.MY_GEM = 0; UITrainingManager.m_fTrainingLearnSpeed = 720f; });
		var c = Coupons();
		Redeem(c, CouponManager.str_gem_01);
		Assert.Equal(110, Global.MY_GEM);
		Assert.Equal(1, CouponManager.COUPON_GEM_01);
		Redeem(c, CouponManager.str_package_01);
		Assert.Equal(710, Global.MY_GEM);
		Assert.Equal(1, ShopManager.SHOP_PACKAGE_01);
		Assert.Equal(480f, UITrainingManager.m_fTrainingLearnSpeed);
		Assert.Equal("이미 사용한 쿠폰입니다", Redeem(c, CouponManager.str_gem_01));
		Assert.Equal(710, Global.MY_GEM);
	}

	[Fact]
	public void Coupon_wrong_code_is_refused_and_the_promotion_gives_the_cap()
	{
		Game(() => Global.MY_GEM = 0);
		var c = Coupons();
		Assert.Equal("없는 쿠폰번호 입니다", Redeem(c, "NOT-A-CODE"));
		Assert.Equal(0, Global.MY_GEM);
		int slot = InventoryData.GetEmptyInventoryPosition_COSTUME();
		Redeem(c, CouponManager.str_promotion_01);
		Assert.Equal(150, Global.MY_GEM);
		Assert.Equal(2110, InventoryData.GetItemIndexParse(InventoryData.m_Inventory_Data_ItemDataCostume[slot - 100]));
	}

	// ---- G63 options ----

	static void Option(OptionManager o, OptionBtn.BUTTON_TYPE kind)
	{
		var b = new GameObject(kind.ToString()).AddComponent<OptionBtn>();
		b._BUTTON_TYPE = kind;
		b._OptionMng = o;
		Play.Send(b, "OnClick");
	}

	[Fact]
	public void G63_options_are_saved_and_applied_to_the_sound()
	{
		Game(() => { Global.BGM_CHK = 1; Global.SFX_CHK = 0; Global.VIBRATION_CHK = 0; Global.PUSH_CHK = 0; });
		var o = Levels.Root<OptionManager>();	// its Start at the boot applied the saved flags
		var bgm = BGM_Sound.Instance._audioSourceBGM;
		Assert.Equal(0f, bgm.volume);
		foreach (var kind in new[] { OptionBtn.BUTTON_TYPE.BGM, OptionBtn.BUTTON_TYPE.SFX, OptionBtn.BUTTON_TYPE.VIBRATION, OptionBtn.BUTTON_TYPE.PUSH,
			OptionBtn.BUTTON_TYPE.OPTION_CS, OptionBtn.BUTTON_TYPE.OPTION_ACHIEVEMENT })
			Option(o, kind);
		Assert.Equal(0, Global.BGM_CHK);
		Assert.Equal(1f, bgm.volume);
		Assert.Equal(1, Global.SFX_CHK);
		Assert.Equal(0f, Sound_EffectManager._effectSoundManager._soundEffect[0]._audioSource.volume);
		Assert.Equal(1, Global.VIBRATION_CHK);
		Assert.Equal(1, Global.PUSH_CHK);
		Assert.True(o.g_PUSH_OFF.activeSelf);
		Assert.Contains(Host.Log, l => l.StartsWith("OpenURL: mailto:support@studio.example"));
		Assert.Contains("Log: Authentication failed.", Host.Log);
		int before = Host.VibrateCount;
		Global.SetVibration();
		Assert.Equal(before, Host.VibrateCount);	// vibration off
	}

	// ---- G64 offerwall and video ----

	[Fact]
	public void G64_offerwall_and_rewarded_video_answer_through_their_stand_ins()
	{
		Game(() => Global.MY_GEM = 5);
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.TAPJOY_FREECHARGE), "OnClick");
		Host.Run(11f);	// the offer wall never has content: the loading gives up
		UserInfo.Instance.TapjoyGetCrystal = 7;
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.TAPJOY_GETCRTSTAL), "OnClick");
		Assert.Equal(0, UserInfo.Instance.TapjoyGetCrystal);
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Skipped;
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.UNITYADS_REWARDVIDEO), "OnClick");
		Assert.DoesNotContain("Log: Ads Complete", Host.Log);	// a skipped video rewards nothing
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Finished;
		UICommonBtn.m_iRewardVideoType = 0;
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.UNITYADS_REWARDVIDEO), "OnClick");
		Assert.Contains("Log: Ads Complete", Host.Log);
		Assert.Equal(5, Global.MY_GEM);
	}

	// ---- G65 menu, panels, status detail, minor buttons ----

	[Fact]
	public void G65_menu_and_panels_open_hide_the_hud_and_close()
	{
		Game();
		var ui = Levels.Root<UIManager>();
		var menu = new GameObject("MENULIST").AddComponent<GameButtonManager>();
		menu._buttonKind = GameButtonManager.ButtonKind.MENULIST;
		menu._uiManager = ui;
		ui.t_MenuScroll.gameObject.SetActive(false);
		Play.Send(menu, "OnClick");
		Host.Run(0.3f);
		Assert.True(ui.t_MenuScroll.gameObject.activeSelf);
		Assert.Equal(1f, ui.t_MenuScroll.localScale.x, 3);
		var hide = Levels.Root<UIHideManager>();
		Levels.Sized(hide, "Obj_HideUI", 2);
		var panel = new GameObject("UIOption");
		panel.SetActive(false);
		GameManager.m_bJoystickState = true;
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.OPTION, panel), "OnClick");
		Assert.True(panel.activeSelf);
		Assert.False(hide.Obj_HideUI[0].activeSelf);
		Assert.False(GameManager.m_bJoystickState);
		var close = new GameObject("touch").AddComponent<ScreenTouchUIHide>();
		close.WindowType = 1;
		close.str_Name = "lock";
		close.g_Window = panel;
		Play.Send(close, "OnClick");
		Assert.False(panel.activeSelf);
		Assert.True(hide.Obj_HideUI[0].activeSelf);
		Assert.True(GameManager.m_bJoystickState);
		Play.Send(menu, "OnClick");
		Host.Run(0.3f);
		Assert.False(ui.t_MenuScroll.gameObject.activeSelf);
		Play.Send(menu, "OnClick");
		Host.Run(0.3f);
		var list = new GameObject("menu list").AddComponent<DisableHide>();	// a menu page closing closes the menu
		list.iDisableType = 1;
		list.gameObject.SetActive(false);
		Host.Run(0.3f);
		Assert.False(ui.t_MenuScroll.gameObject.activeSelf);
	}

	[Fact]
	public void G65_status_detail_toggles_with_its_values_and_the_minor_buttons()
	{
		Game();
		var go = new GameObject("UIStatusDetail");
		go.SetActive(false);
		var detail = go.AddComponent<UIStatusDetail>();
		Host.Fill(detail);
		var b = new GameObject("status").AddComponent<UIStatusButton>();
		b.g_UIStatusDetail = go;
		Play.Send(b, "OnClick");
		Host.Frame();
		Assert.Equal((int)PlayerStatus.Instance.m_fStatus_Hungry + "/100", detail.lbl_HungerCurrentValue.text);
		Assert.True(detail.g_HungerStateDown.activeSelf);
		Play.Send(b, "OnClick");
		Assert.False(go.activeSelf);
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.COMINGSOON), "OnClick");
		Assert.Equal("작업 진행 중 입니다", Play.Toast());
		var map = new GameObject("UIWorldMap");
		map.SetActive(false);
		Play.Send(Common(UICommonBtn.BUTTON_TYPE.WORLD_MAP, map), "OnClick");
		Assert.True(map.activeSelf);
	}
}
