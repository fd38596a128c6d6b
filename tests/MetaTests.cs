// G59-G65: training, achievements, shop, coupons, options, offerwall and video, the menus and panels.
using UnityEngine;
using Xunit;

/// <summary>
/// Clicks through the in-game menus by button name and checks the effects on static save fields, UI
/// objects, toasts and the host log. Game continues a save with the new-player flag and login index
/// at 1 and the tutorial at step 14. It then runs the caller's setup inside the same save action,
/// so that setup can override those fields. Coupons opens the coupon panel and Redeem submits a
/// code and returns the toast. Several tests reload the Game level partway to check that a change
/// was saved and read back.
/// </summary>
[Collection("Engine")]
public class MetaTests
{
	// a saved game past the tutorial, continued: its main buttons are shown
	static void Game(System.Action save = null)
	{
		Play.Continue(() => { Global.NEW_PLAYER_01 = LobbyManager.LOGIN_INDEX = 1; TutorialManager.TUTORIAL_INDEX = 14; save?.Invoke(); });
	}

	// ---- G59 training ----

	[Fact]
	public void G59_training_spends_points_and_levels_up_after_the_timer()
	{
		Game(() => UITrainingManager.TRAINING_POINT = 3);
		Play.Click("TRAINING");
		Play.Click("TRAINING_102");
		Play.Click("TRAINING_START");
		// Three points drop to one, so starting training 102 costs 2 and puts 102 in the first
		// learning slot.
		Assert.Equal(1, UITrainingManager.TRAINING_POINT);
		Assert.Equal(102, UITrainingManager.TRAINING_LEARNINDEX01);
		Host.Run(7f, 1f);	// saved every 6 s; a reload goes on from there
		float left = UITrainingManager.TRAINING_LEARNTIME01;
		Assert.InRange(left, 1900f, 1915f);
		Play.Load("Game");
		// The reloaded timer goes on from the saved value, at most one second lower.
		Assert.InRange(UITrainingManager.m_fTrainingLearnTime[0], left - 1f, left);
		var t = Levels.Root<UITrainingManager>();
		Assert.True(Host.RunUntil(() => t.g_TrainingComplete[0].activeSelf, 1200f, 1f));	// 32 h of game time, 2 game minutes a second
		Play.Click("TRAINING");
		Play.Click("SLOT_COMPLETE1");
		// Collecting the finished slot raises 102 to level 1 in both the saved field and the
		// runtime table, and empties the slot.
		Assert.Equal(1, UITrainingManager.TRAINING_LEVEL_102);
		Assert.Equal(1, UITrainingManager.m_iTrainingLevel[102]);
		Assert.Equal(0, UITrainingManager.TRAINING_LEARNINDEX01);
	}

	[Fact]
	public void Training_is_refused_without_points_before_its_prerequisite_and_a_slot_without_gems()
	{
		Game(() => { UITrainingManager.TRAINING_POINT = 1; Global.MY_GEM = 550; });
		Play.Click("TRAINING");
		Play.Click("TRAINING_102");
		Play.Click("TRAINING_START");
		// One point is below the 2 that training 102 costs, so the start is refused and nothing is
		// spent.
		Assert.Equal("훈련포인트가 부족합니다", Play.Toast());
		Assert.Equal(0, UITrainingManager.TRAINING_LEARNINDEX01);
		Assert.Equal(1, UITrainingManager.TRAINING_POINT);
		Play.Click("TRAINING_112");
		Play.Click("TRAINING_START");
		Assert.Equal("앞의 훈련을 모두 배워야 합니다", Play.Toast());
		var popup = SystempPopup._systemPopup;
		// 550 gems can't cover slot 3's 600, so the confirm turns into an offer to go to the shop
		// and the slot stays shut.
		Play.Click("SLOT_BUY3");	// 600 gems
		Play.Click("_systemPopupConfirm1");
		Assert.Equal(SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO, popup._systemPopupConfirm[0]._popupConfirm);
		Assert.Equal(0, UITrainingManager.TRAINING_LEARNOPEN03);
		Play.Click("_systemPopupConfirm0");	// to the shop
		Assert.True(Levels.Root<ShopManager>().gameObject.activeSelf);
		Play.Click("SLOT_BUY2");	// 500 gems
		Play.Click("_systemPopupConfirm1");
		Assert.Equal(1, UITrainingManager.TRAINING_LEARNOPEN02);
		// Slot 2 costs 500, so 550 leaves 50 and the slot opens.
		Assert.Equal(50, Global.MY_GEM);
	}

	// ---- G60 achievements ----

	[Fact]
	public void G60_achievement_pays_each_level_once_and_is_saved()
	{
		Game(() => { DailyManager.SURVIVAL_DAY = 2; Global.MY_GEM = 10; });
		Host.Frame();	// the day counter
		Play.Click("MENULIST");
		Play.Click("ACHIEVEMENTS");
		var a = Levels.Root<UIArchievementsMng>();
		// The gauge shows days survived over the level's requirement: 2 against 1.
		Assert.Equal("2 / 1", a.UIArchievInfo[0].Lb_Gauge.text);
		Assert.True(a.UIArchievInfo[5].Obj_ButtonDisable.activeSelf);	// no tree felled yet
		Play.Click("ACHIEVEMENT_GET1");
		Assert.False(a.UIArchievInfo[0].Obj_ButtonDisable.activeSelf);	// 2 days also reach the next level (2)
		Play.Click("ACHIEVEMENT_GET1");
		Assert.True(a.UIArchievInfo[0].Obj_ButtonDisable.activeSelf);	// the next needs 3 days
		// Collecting two levels raises the gems from 10 to 13.
		Assert.Equal(13, Global.MY_GEM);
		Play.Load("Game");
		// The collected progress survives the reload, and the first achievement's RewardCondition
		// reads 2.
		Assert.Equal(2, UIManager._uiManager._ArchieveMng.ArchievementsInfo[0].RewardCondition);
	}

	// ---- G61 shop ----

	[Fact]
	public void G61_shop_purchases_answer_unpaid_and_credit_nothing()
	{
		Game(() => Global.MY_GEM = 40);
		var shop = UIManager._uiManager.g_UIShop;
		var popup = SystempPopup._systemPopup;
		Assert.False(shop.activeSelf);
		Play.Click("MENULIST");
		Play.Click("SHOP");
		Assert.True(shop.activeSelf);
		Assert.True(Levels.Root<GameManager>()._blur.enabled);
		foreach (var kind in new[] { ShopButton.ButtonKind.BUY_GEM_01_POPUP, ShopButton.ButtonKind.BUY_GEM_05_POPUP, ShopButton.ButtonKind.BUY_TRAINING_PACKAGE01 })
		{
			// The training package asks on popup 0 and the gem packs on popup 1; each confirm
			// closes its popup.
			int w = kind == ShopButton.ButtonKind.BUY_TRAINING_PACKAGE01 ? 0 : 1;
			Play.Click(kind.ToString());
			Assert.True(popup.g_SystemPopup[w].activeSelf);
			Play.Click("_systemPopupConfirm" + w);
			Assert.False(popup.g_SystemPopup[w].activeSelf);
		}
		Assert.Contains("Log: PluginMng: purchase not completed: " + PluginMng.S_Product_Name[5], Host.Log);
		// No purchase completes, so the gems stay at 40 and the package flag at 0, while the log
		// names product 5.
		Assert.Equal(40, Global.MY_GEM);
		Assert.Equal(0, ShopManager.SHOP_PACKAGE_01);
		Play.Click("SHOP_CLOSE");
		Assert.False(shop.activeSelf);
		Assert.False(Levels.Root<GameManager>()._blur.enabled);	// ShopManager's OnDisable
		// Closing the shop shows the HUD again.
		Assert.True(UIHideManager.HIDEMNG.Obj_HideUI[0].activeSelf);
	}

	// ---- G62 coupons ----

	// the menu's options, their coupon button
	static void Coupons()
	{
		Play.Click("MENULIST");
		Play.Click("OPTION");
		Play.Click("OPTION_COUPON");
		Host.Frame();	// the codes are set a frame after the panel opens
	}

	static string Redeem(string code)
	{
		// With a null code the input is left as it is, so whatever text it holds is submitted.
		if (code != null) Host.Find("COUPON_OK").GetComponent<CouponManager>().input_coupon.value = code;
		Play.Click("COUPON_OK");
		return Play.Toast();
	}

	[Fact]
	public void G62_each_coupon_gives_its_reward_once()
	{
		// Learn speed is seeded at 720 so that the package coupon's change to 480 can be seen.
		Game(() => { Global.MY_GEM = 0; UITrainingManager.m_fTrainingLearnSpeed = 720f; });
		Coupons();
		Redeem(CouponManager.str_gem_01);
		// The gem coupon pays 110 and is marked used; the package coupon then adds 600, marks the
		// shop package bought and sets learn speed to 480.
		Assert.Equal(110, Global.MY_GEM);
		Assert.Equal(1, CouponManager.COUPON_GEM_01);
		Redeem(CouponManager.str_package_01);
		Assert.Equal(710, Global.MY_GEM);
		Assert.Equal(1, ShopManager.SHOP_PACKAGE_01);
		Assert.Equal(480f, UITrainingManager.m_fTrainingLearnSpeed);
		// A second use of the gem coupon is refused and pays nothing.
		Assert.Equal("이미 사용한 쿠폰입니다", Redeem(CouponManager.str_gem_01));
		Assert.Equal(710, Global.MY_GEM);
	}

	[Fact]
	public void Coupon_wrong_code_is_refused_and_the_promotion_gives_the_cap()
	{
		Game(() => Global.MY_GEM = 0);
		Coupons();
		Assert.Equal("없는 쿠폰번호 입니다", Redeem(null));	// the input's prompt as typed
		Assert.Equal(0, Global.MY_GEM);
		// The free costume slot is read before redeeming. Costume slots are numbered from 100, so
		// the data array is indexed at slot - 100.
		int slot = InventoryData.GetEmptyInventoryPosition_COSTUME();
		Redeem(CouponManager.str_promotion_01);
		// The promotion pays 150 gems and puts item 2110 in that slot.
		Assert.Equal(150, Global.MY_GEM);
		Assert.Equal(2110, InventoryData.GetItemIndexParse(InventoryData.m_Inventory_Data_ItemDataCostume[slot - 100]));
	}

	// ---- G63 options ----

	[Fact]
	public void G63_options_are_saved_and_applied_to_the_sound()
	{
		Game(() => { Global.BGM_CHK = 1; Global.SFX_CHK = 0; Global.VIBRATION_CHK = 0; Global.PUSH_CHK = 0; });
		var o = Levels.Root<OptionManager>();	// its Start at the boot applied the saved flags
		var bgm = BGM_Sound.Instance._audioSourceBGM;
		// A flag of 1 means off, so the saved BGM flag of 1 leaves the music at volume 0.
		Assert.Equal(0f, bgm.volume);
		Play.Click("MENULIST");
		Play.Click("OPTION");
		foreach (var kind in new[] { OptionBtn.BUTTON_TYPE.BGM, OptionBtn.BUTTON_TYPE.SFX, OptionBtn.BUTTON_TYPE.VIBRATION, OptionBtn.BUTTON_TYPE.PUSH,
			OptionBtn.BUTTON_TYPE.OPTION_CS, OptionBtn.BUTTON_TYPE.OPTION_ACHIEVEMENT })
			Play.Click(kind.ToString());
		// Each button flips its flag: BGM goes to 0 and plays at volume 1, SFX goes to 1 and mutes
		// the effects, vibration 1 stops SetVibration, and push 1 shows the off image.
		Assert.Equal(0, Global.BGM_CHK);
		Assert.Equal(1f, bgm.volume);
		Assert.Equal(1, Global.SFX_CHK);
		Assert.Equal(0f, Sound_EffectManager._effectSoundManager._soundEffect[0]._audioSource.volume);
		Assert.Equal(1, Global.VIBRATION_CHK);
		Assert.Equal(1, Global.PUSH_CHK);
		Assert.True(o.g_PUSH_OFF.activeSelf);
		Assert.Contains(Host.Log, l => l.StartsWith("OpenURL: mailto:support@studio.example?subject=RustyMemory%20Cs&body=%0a%0agameName%20%3a%20RustyMemory"));
		// The support button logs a mail link, and the achievement button's sign-in fails and is
		// logged.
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
		Play.Click("MENULIST");
		Play.Click("SHOP");
		Play.Click("TAPJOY_FREECHARGE");
		Host.Run(11f);	// the offer wall never has content: the loading gives up
		UserInfo.Instance.TapjoyGetCrystal = 7;
		Play.Click("TAPJOY_GETCRTSTAL");
		// Collecting the offer reward resets the pending crystal count to 0.
		Assert.Equal(0, UserInfo.Instance.TapjoyGetCrystal);
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Skipped;
		Play.Click("UNITYADS_REWARDVIDEO");
		Assert.DoesNotContain("Log: Ads Complete", Host.Log);	// a skipped video rewards nothing
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Finished;
		UICommonBtn.m_iRewardVideoType = 1;	// left from an earlier ad revival
		Play.Click("UNITYADS_REWARDVIDEO");
		Assert.Contains("Log: Ads Complete", Host.Log);
		Assert.Equal(0, Global.REVIVE_COUNT_ADS);	// no revival replayed
		// The finished video logs as complete, but with reward type 1 it neither counts an ad
		// revival nor pays gems.
		Assert.Equal(5, Global.MY_GEM);
	}

	// ---- G65 menu, panels, status detail, minor buttons ----

	[Fact]
	public void G65_menu_and_panels_open_hide_the_hud_and_close()
	{
		Game();
		var menu = UIManager._uiManager.t_MenuScroll.gameObject;
		var hud = UIHideManager.HIDEMNG.Obj_HideUI[0];
		Assert.False(menu.activeSelf);
		Play.Click("MENULIST");
		// 0.3 s lets the menu's opening scale reach 1.
		Host.Run(0.3f);
		Assert.True(menu.activeSelf);
		Assert.Equal(1f, menu.transform.localScale.x, 3);
		// The joystick flag starts true so the test can see the panel turn it off and closing turn
		// it back on.
		GameManager.m_bJoystickState = true;
		Play.Click("OPTION");
		var panel = Host.Find("UIOption");
		Assert.True(panel.activeSelf);
		Assert.False(hud.activeSelf);
		Assert.False(GameManager.m_bJoystickState);
		Host.Run(0.3f);
		Assert.False(menu.activeSelf);	// the menu closed with the HUD
		Play.Click("OPTION_CLOSE");
		Assert.False(panel.activeSelf);
		Assert.True(hud.activeSelf);
		Assert.True(GameManager.m_bJoystickState);
		Play.Click("MENULIST");
		Host.Run(0.3f);
		Play.Click("MENULIST");
		Host.Run(0.3f);
		// A second click on the menu button closes the menu after the same 0.3 s.
		Assert.False(menu.activeSelf);
	}

	[Fact]
	public void G65_status_detail_toggles_with_its_values_and_the_minor_buttons()
	{
		Game();
		var go = Host.Find("UIStatusDetail");
		var detail = go.GetComponent<UIStatusDetail>();
		Assert.False(go.activeSelf);
		Play.Click("STATUS");
		Host.Frame();
		// The hunger label shows the status cut down to an int, over 100.
		Assert.Equal((int)PlayerStatus.Instance.m_fStatus_Hungry + "/100", detail.lbl_HungerCurrentValue.text);
		Assert.True(detail.g_HungerStateDown.activeSelf);
		Play.Click("STATUS");
		Assert.False(go.activeSelf);
		Play.Click("MENULIST");
		Play.Click("COMINGSOON");
		Assert.Equal("작업 진행 중 입니다", Play.Toast());
		Play.Click("WORLD_MAP");
		// The world map button opens its panel straight away, without a frame in between.
		Assert.True(Host.Find("UIWorldMap").activeSelf);
	}
}
