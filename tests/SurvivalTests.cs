// G10-G23: the survival loop in the Game level.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Same collection as ResearchPhoneTests, so the two classes never run at the same time on the
/// shared engine.
/// </summary>
[Collection("Engine")]
public class SurvivalTests
{
	// The Game level after the lobby: its save keys and statics, Global kept from the lobby (DontDestroyOnLoad).
	static PlayerStatus Game(Action save = null)
	{
		Play.NewSave(() =>
		{
			// The bags are emptied before the caller's keys run, so each test starts with only the
			// items it writes.
			Array.Fill(InventoryData.m_Inventory_Data_ItemData, ""); Array.Fill(InventoryData.m_Inventory_Data_ItemDataCostume, "");
			Global.NEW_PLAYER_01 = 1; Global.SAVE_DATA = 1; Global.SAVE_MAP_INDEX = 1; Global.GAME_OVER = 0; LobbyManager.LOGIN_INDEX = 1;
			PlayerStatus.PLYAER_HP = 60; PlayerStatus.PLYAER_TEMPERATURE = 100; PlayerStatus.PLYAER_FATIGUE = 100; PlayerStatus.PLYAER_HUNGRY = 100;
			// Day 2, time 50 and tutorial step 14 are the defaults a caller can override in save.
			DailyManager.SURVIVAL_DAY = 2; DailyManager.SURVIVAL_TIME = 50; TutorialManager.TUTORIAL_INDEX = 14;
			save?.Invoke();
		});
		// Static fields outlive a level load and persist from one test to the next in the same
		// process. They are reset here so a death, sleep, swim or boat ride from an earlier test
		// does not carry over.
		MyCharacter.m_bCharacterDeadState = MyCharacter.m_bCharacterSleepState = MyCharacter.m_bCharacterRunState = MyCharacter.m_bCharacterMovingState = false;
		MyCharacter.m_bCharacterSwimState = MyCharacter.m_bCharacterSwimDownState = MyCharacter.bSwimFlag = MyCharacter.m_bPlayerShipBoarding = false;
		MyCharacter.m_bFoodEatingFlag = false; MyCharacter.grounded = true; MyCharacter.m_CharacterCampFireCount = 0;
		// The next rain is booked 2 days and 12 hours ahead, so no test meets rain unless it books
		// it.
		GameManager.m_bRainState = GameManager.m_bAimDrag = BuildManager.m_bBuildCraftFlag = false; BGM_Sound.m_iInvokeRainRemainDay = 2; BGM_Sound.m_iInvokeRainRemainHour = 12;
		TutorialManager.m_iTutorialIndex = 14; UIManager.m_iNoticeSurvivalDay = 2;
		Array.Clear(UITrainingManager.m_iTrainingLevel, 0, UITrainingManager.m_iTrainingLevel.Length);
		// The lobby is skipped here, so the persistent Global object is made by hand and marked
		// DontDestroyOnLoad before Game loads.
		var g = new GameObject("Global");
		g.AddComponent<Global>();
		UnityEngine.Object.DontDestroyOnLoad(g);
		Host.LoadLevel("Game");
		// One frame lets the level's start-up code run before the test reads
		// PlayerStatus.Instance.
		Host.Frame();
		return PlayerStatus.Instance;
	}

	static MyCharacter Me => MyCharacter._myCharacter;

	[Fact]
	public void G10_status_falls_hunger_hurts_and_the_status_is_saved_every_8s()
	{
		var ps = Game(() => PlayerStatus.PLYAER_HUNGRY = 5);
		// 8.1 s crosses the 8 s status save, so the saved values can be compared with the live
		// ones.
		Host.Run(8.1f);
		float saved = PlayerStatus.PLYAER_TEMPERATURE;
		// Temperature only falls, so the saved value sits just above the live one, within 0.01.
		Assert.True(saved < 100f && saved > ps.m_fStatus_Temperature - 0.01f);
		Assert.Equal(ps.m_fStatus_Hungry, PlayerStatus.PLYAER_HUNGRY, 1);
		Assert.True(DailyManager.SURVIVAL_TIME > 200f);
		Host.Run(2f);
		Assert.True(ps.m_fStatus_Fatigue < 100f && ps.m_fStatus_Hungry < 5f);
		// Hunger at 5 has hurt the player by 10.1 s, taking HP from 60 to 55, both live and saved;
		// status icon 5 is shown.
		Assert.Equal(55f, ps.fCurrentHP);
		Assert.Equal(55f, PlayerStatus.PLYAER_HP);
		Assert.True(ps.g_PlayerStatus[5].activeSelf);
	}

	[Fact]
	public void Night_and_rain_chill_faster_and_bleeding_costs_2_HP_every_6s()
	{
		var ps = Game();
		Host.Run(10f);
		// The first 10 s give the daytime chill rate, used as the baseline.
		float day = 100f - ps.m_fStatus_Temperature;
		GameManager._gameManager.ShowRainTime();
		// Rain plus a survival time of 80 set night, so the next 10 s chill 2.4 to 2.7 times
		// faster.
		DailyManager.m_fSurvivalDateValue = 80f;
		float t = ps.m_fStatus_Temperature;
		ps.SetBleeding();
		Host.Run(10f);
		Assert.InRange((t - ps.m_fStatus_Temperature) / day, 2.4f, 2.7f);
		// Bleeding takes 2 HP every 6 s: 10 s holds one tick (60 → 58), and 30.5 s hold five (60 −
		// 10 = 50), after which the bleeding has ended.
		Assert.Equal(58f, ps.fCurrentHP);
		Host.Run(20.5f);
		Assert.Equal(50f, ps.fCurrentHP);
		Assert.False(ps.m_bBleedingState);
	}

	// the saved campfire with `fuel` left; the player walks up to it, into its warmth
	static CampFireGauge Campfire(float fuel)
	{
		var fire = BuildManager._CompleteBuildObject_Campfire[0];
		// The gauge's fill stands for fuel; 0 makes the fire unlit.
		fire._campFireGauge.sprite_Gauge.fillAmount = fuel;
		Program.Walk(fire.name);
		return fire._campFireGauge;
	}

	[Fact]
	public void G11_a_lit_campfire_warms_until_the_player_leaves()
	{
		var ps = Game(() => { PlayerStatus.PLYAER_TEMPERATURE = 50; BuildManager.BUILD_TRANSFORM_7001_01 = "-380,-13.3,-963,0,0,0"; });
		Campfire(1f);
		Host.Run(1f);
		// The fire's warmth counts the player as 1 by the fire and raises the temperature from 50
		// past 52 in a second; after he walks away, the count returns to 0 and the temperature
		// falls.
		Assert.Equal(1, MyCharacter.m_CharacterCampFireCount);
		Assert.True(ps.m_fStatus_Temperature > 52f);
		Program.Walk("Tree1"); // away from the fire
		float t = ps.m_fStatus_Temperature;
		Host.Run(1f);
		Assert.Equal(0, MyCharacter.m_CharacterCampFireCount);
		Assert.True(ps.m_fStatus_Temperature < t);
		ps.m_fStatus_Temperature = 0f; // frozen, back at the fire: it warms from zero too
		Campfire(1f);
		Host.Run(1f);
		Assert.True(ps.m_fStatus_Temperature > 2f);
	}

	[Fact]
	public void An_unlit_campfire_gives_no_warmth()
	{
		var ps = Game(() => { PlayerStatus.PLYAER_TEMPERATURE = 50; BuildManager.BUILD_TRANSFORM_7001_01 = "-380,-13.3,-963,0,0,0"; });
		var cf = Campfire(0f);
		Host.Run(1f);
		Assert.Equal(0, MyCharacter.m_CharacterCampFireCount);
		// An unlit fire neither counts the player nor marks him as at the fire, so the temperature
		// keeps falling below 50.
		Assert.False(cf.bCharacterOnCheck);
		Assert.True(ps.m_fStatus_Temperature < 50f);
	}

	[Fact]
	public void G12_swim_dive_run_out_of_oxygen_and_drown()
	{
		var ps = Game();
		// Below the water line the player starts swimming and is lifted to the surface at y =
		// -15.3.
		Me._transform.localPosition = new Vector3(0, -16f, 0);
		Host.Frame();
		Assert.True(MyCharacter.m_bCharacterSwimState && MyCharacter.bSwimFlag);
		Assert.Equal(-15.3f, Me._transform.localPosition.y, 3);
		Assert.True(Me._uiManager.g_SwimUpBTN.activeSelf);
		Me.SwimUp(); // already at the surface
		// SwimUp at the surface adds no upward speed.
		Assert.Equal(0f, Me._rigidbody.velocity.y);
		Me.SwimDown();
		Me._transform.localPosition = new Vector3(0, -18f, 0);
		Host.Frame();
		Assert.True(MyCharacter.m_bCharacterSwimDownState && Me._uiManager.g_PlayerSwim.activeSelf);
		ps.m_fStatus_Swim = 0.02f;
		// Oxygen at 0.02 runs out within 10.5 s; the gauge empties and drowning takes HP from 60
		// to 55.
		Host.Run(10.5f);
		Assert.True(ps.m_fStatus_Swim <= 0f);
		Assert.Equal(0f, Me._uiManager._statusGauge_Swim.sprite_Gauge.fillAmount);
		Assert.Equal(55f, ps.fCurrentHP);
		Me.SwimUp();
		Assert.True(Me._rigidbody.velocity.y > 0);
		Me._transform.localPosition = new Vector3(0, -15f, 0);
		// At y = -15, a second later both swim states are off, oxygen is refilling and the swim-up
		// button is hidden.
		Host.Run(1f);
		Assert.False(MyCharacter.m_bCharacterSwimState || MyCharacter.m_bCharacterSwimDownState);
		Assert.True(ps.m_fStatus_Swim > 0f);
		Assert.False(Me._uiManager.g_SwimUpBTN.activeSelf);
	}

	[Fact]
	public void G13_run_drains_stamina_while_moving_and_walking_recovers_it()
	{
		Game();
		var run = Me._uiManager.g_RunButton.GetComponent<GameButtonManager>();
		var gauge = Me._runGauge.sprite_Gauge;
		gauge.fillAmount = 1f;
		// OnClick toggles running; the run indicator shows while it is on.
		Play.Send(run, "OnClick");
		Assert.True(MyCharacter.m_bCharacterRunState && Me._uiManager.g_RunEnable.activeSelf);
		MyCharacter.m_bCharacterMovingState = true; // the absent joystick
		Host.Run(2f);
		// Two seconds of moving at a run drain the gauge from 1 to between 0.75 and 0.85.
		Assert.InRange(gauge.fillAmount, 0.75f, 0.85f);
		Play.Send(run, "OnClick");
		Assert.False(MyCharacter.m_bCharacterRunState);
		float f = gauge.fillAmount;
		Host.Run(1f);
		Assert.True(gauge.fillAmount > f);
		// With the swim flag set, the run button no longer turns running on.
		MyCharacter.bSwimFlag = true; // no running while swimming
		Play.Send(run, "OnClick");
		Assert.False(MyCharacter.m_bCharacterRunState);
	}

	[Fact]
	public void G14_jump_plays_the_jump_but_not_when_dead()
	{
		Game();
		var jump = Me._uiManager.g_JumpBTN.GetComponent<GameButtonManager>();
		Play.Send(jump, "OnClick");
		Host.Frame();
		Assert.True(Me.hasJumped);
		// LastPlayedState reads the state last played on the player's animator.
		Assert.Equal("Jump", Host.LastPlayedState(Me._playerAnim));
		Me.hasJumped = false;
		// The flag is cleared and 1.1 s pass before the dead jump, so a false flag afterwards can
		// come only from this click.
		Host.Run(1.1f);
		MyCharacter.m_bCharacterDeadState = true;
		Play.Send(jump, "OnClick");
		Host.Run(0.1f);
		Assert.False(Me.hasJumped);
	}

	[Fact]
	public void G15_dawn_ends_the_night_and_a_new_day_gives_a_training_point()
	{
		Game(() => { DailyManager.SURVIVAL_DAY = 3; DailyManager.SURVIVAL_TIME = 23.9f; UITrainingManager.TRAINING_POINT = 4; });
		var phone = UIManager._uiManager._uiPhoneManager;
		// The phone's clock and day labels are checked after dawn, so its main screen is opened
		// first.
		UIManager._uiManager.g_SmartPhone.SetActive(true); // the player opens the phone to read its clock
		phone.g_PhoneMain.SetActive(true);
		Host.Frame();
		Assert.True(GameManager.m_bNightState);
		// From 23.9 on day 3 it is night; dawn must come within 15 s, giving 4 + 1 = 5 training
		// points and the day-3 notice.
		Assert.True(Host.RunUntil(() => UIManager.m_iNoticeSurvivalDay == 3, 15f));
		Assert.False(GameManager.m_bNightState);
		Assert.Equal(5, UITrainingManager.TRAINING_POINT);
		Assert.Equal("생존 3일 차", Levels.Root<UIManager>().Lb_SurvivalDayNotice.text);
		Assert.Equal("06:00", phone.lbl_CurrentTime_Phone.text);
		Assert.Equal("DAY 3", phone.lbl_SurvivalDays_Phone.text);
	}

	[Fact]
	public void G16_rain_starts_at_the_booked_hour_and_stops_next_morning()
	{
		Game(() => DailyManager.SURVIVAL_TIME = 29f);
		// The rain is booked 0 days and 7 hours ahead, which the 3 s wait below is expected to
		// reach from time 29.
		BGM_Sound.m_iInvokeRainRemainDay = 0; BGM_Sound.m_iInvokeRainRemainHour = 7;
		var gm = GameManager._gameManager;
		Assert.True(Host.RunUntil(() => GameManager.m_bRainState, 3f));
		Assert.True(gm._RainEffect.gameObject.activeSelf && gm._RainEffectDrop.gameObject.activeSelf);
		// Starting the rain books the next one.
		Assert.True(BGM_Sound.m_iInvokeRainRemainHour > 0); // the next rain is booked
		// A new day with the sky past midnight ends the rain within 3 s.
		DailyManager.m_iSurvivalDays++; DailyManager.m_fSurvivalDateValue = 24.9f; // the sky cycle passes midnight
		Assert.True(Host.RunUntil(() => !GameManager.m_bRainState, 3f));
		Assert.False(gm._RainEffectDrop.gameObject.activeSelf);
	}

	[Fact]
	public void G17_sleep_restores_fatigue_advances_time_and_wakes_up()
	{
		var ps = Game(() => { PlayerStatus.PLYAER_FATIGUE = 40; BuildManager.BUILD_TRANSFORM_7006 = "-381.4,-13.3,-963,0,0,0"; });
		// Index 6 of the complete builds is the shelter restored from the BUILD_TRANSFORM_7006
		// key.
		Program.Walk(BuildManager._CompleteBuildObject[6].name); // up to the saved shelter
		Host.Frame();
		var sleepButton = Me._uiManager.Obj_UISleepingBtn;
		Assert.True(sleepButton.activeSelf);
		var bed = sleepButton.GetComponent<UICommonBtn>();
		float start = DailyManager.m_fSurvivalDateValue;
		Play.Send(bed, "OnClick");
		Assert.True(Host.RunUntil(() => MyCharacter.m_bCharacterSleepState, 2f));
		// Sleep must start within 2 s and end by itself within 20 s, leaving fatigue above 85.
		Assert.True(Host.RunUntil(() => !MyCharacter.m_bCharacterSleepState, 20f));
		Assert.True(ps.m_fStatus_Fatigue > 85f);
		// Sleep advances the clock by 33.3 to 36 units and puts the cycle duration back to 720.
		Assert.InRange(DailyManager.m_fSurvivalDateValue - start, 33.3f, 36f);
		Assert.Equal(720f, DailyManager.CycleDuration);
		Assert.Equal("Laydown-Getup", Host.LastPlayedState(Me._playerAnim));
	}

	[Fact]
	public void Sleep_is_refused_when_rested_and_the_wake_up_button_ends_it()
	{
		var ps = Game();
		var bed = Me._uiManager.Obj_UISleepingBtn.GetComponent<UICommonBtn>();
		Play.Send(bed, "OnClick");
		Host.Run(2f);
		Assert.False(MyCharacter.m_bCharacterSleepState);
		// At full fatigue sleep is refused with a spoken line, and slot 0 holds it as the first
		// text since the boot.
		Assert.Equal("잠이 안와..", UIManager._uiManager._ObjPool_PlayerText.g_Object[0].GetComponent<UILabel>().text);
		ps.m_fStatus_Fatigue = 50f;
		Play.Send(bed, "OnClick");
		Host.Run(2f);
		var wake = Me._uiSleepManager.g_SleepLoading.GetComponentInChildren<UISleep_WakeUpBTN>();
		Assert.True(wake.gameObject.activeInHierarchy);
		Play.Send(wake, "OnClick");
		// The wake-up button ends the sleep at once and restores the 720 cycle.
		Assert.False(MyCharacter.m_bCharacterSleepState);
		Assert.Equal(720f, DailyManager.CycleDuration);
	}

	// the HUD's quick slot (1-6) holding the inventory's first slots
	static UIItemObj QuickSlot(int slot) => Levels.Root<UIInventory>()._itemObj_QuickSlot[slot - 1];

	// an item of the open inventory panel: slot 1-48 of the bag, or 101-124 of the costumes
	static UIItemObj Bag(int slot)
	{
		var inv = Levels.Root<UIInventory>();
		// The panel is activated so its items can take clicks.
		inv.gameObject.SetActive(true);
		// Bag slot n is _itemObj[n], matching InventoryData's slot index; costume slot 101 is
		// _itemObj_Costume[0].
		return slot > 100 ? inv._itemObj_Costume[slot - 101] : inv._itemObj[slot];
	}

	[Fact]
	public void G18_eat_from_the_quick_slot_and_by_a_double_tap()
	{
		var ps = Game(() =>
		{
			PlayerStatus.PLYAER_HUNGRY = 50; PlayerStatus.PLYAER_HP = 40;
			// Each bag entry needs both its slot string and the matching count in the 5000-range
			// table; G18 checks that both drop by one.
			InventoryData.m_Inventory_Data_ItemData[1] = "5007,3"; ItemData.m_iItemData_SaveCount_5000[7] = 3;
			InventoryData.m_Inventory_Data_ItemData[2] = "5003,2"; ItemData.m_iItemData_SaveCount_5000[3] = 2;
		});
		Play.Send(QuickSlot(1), "OnClick");
		// Eating 5007 from the quick slot takes hunger from 50 to 61 and HP from 40 to 44, and the
		// hunger is saved at once.
		Assert.Equal(61f, ps.m_fStatus_Hungry, 1);
		Assert.Equal(44f, ps.fCurrentHP);
		Assert.Equal("5007,2", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal(2, ItemData.GetItemIndex(5007));
		Assert.Equal(ps.m_fStatus_Hungry, PlayerStatus.PLYAER_HUNGRY);
		Host.Run(3f);
		ps.SetBleeding();
		var mint = Bag(2);
		// Two clicks a frame apart form the double tap that eats the item in the bag; the 5003
		// cures the bleeding and leaves one.
		Play.Send(mint, "OnClick");
		Host.Frame();
		Play.Send(mint, "OnClick");
		Host.Run(0.1f);
		Assert.False(ps.m_bBleedingState);
		Assert.Equal("5003,1", InventoryData.m_Inventory_Data_ItemData[2]);
	}

	[Fact]
	public void Food_buffs_cures_and_refusals()
	{
		var ps = Game(() =>
		{
			InventoryData.m_Inventory_Data_ItemData[1] = "5015,2"; ItemData.m_iItemData_SaveCount_5000[15] = 2;
			InventoryData.m_Inventory_Data_ItemData[2] = "5004,1"; ItemData.m_iItemData_SaveCount_5000[4] = 1;
		});
		MyCharacter.bSwimFlag = true;
		Play.Send(QuickSlot(1), "OnClick");
		// While swimming, eating from the quick slot is refused and the count stays at 2.
		Assert.Equal(2, ItemData.GetItemIndex(5015)); // not while swimming
		MyCharacter.bSwimFlag = false;
		Play.Send(QuickSlot(1), "OnClick");
		Assert.True(ps.m_bFoodDamageUp && ps.g_PlayerStatus[11].activeSelf);
		// 5015 gives a damage bonus of 3, with status icon 11, which is gone after 30.1 s.
		Assert.Equal(3, ps.m_iFoodDamageUpValue);
		Host.Run(30.1f);
		Assert.False(ps.m_bFoodDamageUp);
		ItemData.m_iItemData_SaveCount_5000[4] = 0;
		ps.SetPoison();
		Play.Send(QuickSlot(2), "OnClick");
		// With the 5004 count at 0, eating is refused and the poison stays, even though the slot
		// string still says 1.
		Assert.True(ps.m_bPoisonState); // none left
		ItemData.m_iItemData_SaveCount_5000[4] = 1;
		Play.Send(QuickSlot(2), "OnClick");
		Assert.False(ps.m_bPoisonState);
	}

	[Fact]
	public void G19_the_headlight_drains_while_worn_and_recharges()
	{
		Game(() => { UIInventory.HEADLIGHT_DURA = 100; InventoryData.m_Inventory_Data_ItemDataCostume[1] = "2108,1"; });
		var hat = Bag(101);
		// Wearing the headlight takes the same double tap as eating.
		Play.Send(hat, "OnClick");
		Host.Frame();
		Play.Send(hat, "OnClick");
		Host.Run(0.1f);
		Assert.True(Me.bHeadLightEnable && GameManager._gameManager._currentPlayerContainer.g_HeadLight.activeSelf);
		Host.Run(8.1f);
		// 8.1 s of use take the duration from 100 to between 91 and 92.5, and the save key follows
		// as a whole number.
		Assert.InRange(MyCharacter.m_fHeadLightDuration, 91f, 92.5f);
		Assert.InRange(UIInventory.HEADLIGHT_DURA, 91, 92);
		MyCharacter.m_fHeadLightDuration = 0.5f;
		Host.Run(1f);
		// Once the charge runs out, the light switches off and starts recharging above 0.1.
		Assert.False(Me.bHeadLightEnable || GameManager._gameManager._currentPlayerContainer.g_HeadLight.activeSelf);
		Assert.True(MyCharacter.m_fHeadLightDuration > 0.1f);
	}

	static void Die(PlayerStatus ps)
	{
		// -100 HP kills from any HP the tests use; the cause text is what the dead popup reports,
		// and the popup must appear within 3 s.
		ps.SetHP(-100, "굶주림", 0);
		Assert.True(Host.RunUntil(() => Levels.Root<UIManager>().Obj_UIDeadPopup.activeSelf, 3f));
	}

	[Fact]
	public void G20_death_saves_the_game_over_and_shows_the_dead_popup()
	{
		var ps = Game();
		Die(ps);
		// Death saves the game over, and the popup shows day 2, the cause and a paid revive price
		// of 30.
		Assert.Equal(1, Global.GAME_OVER);
		Assert.True(MyCharacter.m_bCharacterDeadState);
		var dead = Levels.Root<UIManager>()._UiPlayerDeadMng;
		Assert.Equal("2일 생존..", dead.Lb_PlayerSuriveDay.text);
		Assert.Contains("굶주림", dead.Lb_DeadText.text);
		Assert.Equal("x 30", dead.lbl_Button_PayReviveValue.text);
	}

	[Fact]
	public void G21_a_watched_ad_revives_a_skipped_one_does_not()
	{
		var ps = Game();
		Die(ps);
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Skipped;
		Play.Click("ADS_REVIVAL"); // the popup's button
		// A skipped ad leaves the player dead; a finished one revives him.
		Assert.True(MyCharacter.m_bCharacterDeadState); // a skipped ad gives nothing
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Finished;
		Play.Click("ADS_REVIVAL"); // the popup's button
		Assert.False(MyCharacter.m_bCharacterDeadState);
		// An ad revive clears the game over, counts one ad revive, restores HP to 60, closes the
		// popup and blocks the ad button after that.
		Assert.Equal(0, Global.GAME_OVER);
		Assert.Equal(1, Global.REVIVE_COUNT_ADS);
		Assert.Equal(60f, ps.fCurrentHP);
		Assert.False(Levels.Root<UIManager>().Obj_UIDeadPopup.activeSelf);
		Assert.True(Levels.Root<UIManager>()._UiPlayerDeadMng.g_ReviveButton_Ads_Block.activeSelf);
	}

	[Fact]
	public void G22_gems_revive_at_30_then_40_and_too_few_are_refused()
	{
		var ps = Game(() => Global.MY_GEM = 100);
		var popup = SystempPopup._systemPopup;
		// Each paid revive costs more: 100 − 30 − 40 = 30 gems remain after two, with two paid
		// revives counted.
		foreach (int price in new[] { 30, 40 })
		{
			Die(ps);
			Play.Click("PAY_REVIVAL");
			Assert.True(popup.g_SystemPopup[1].activeSelf);
			Assert.Equal("x " + price, popup.lbl_CurrencyValue[1].text);
			Play.Click("_systemPopupConfirm1");
			Assert.False(MyCharacter.m_bCharacterDeadState);
		}
		Assert.Equal(30, Global.m_iMyGem);
		Assert.Equal(30, Global.MY_GEM);
		Assert.Equal(2, Global.REVIVE_COUNT_PAY);
		// 30 gems do not cover the third revive, so the player stays dead, keeps his gems, and the
		// confirm popup switches to SHOP_BUY_GO.
		Die(ps);
		Play.Click("PAY_REVIVAL");
		Play.Click("_systemPopupConfirm1");
		Assert.True(MyCharacter.m_bCharacterDeadState);
		Assert.Equal(30, Global.m_iMyGem);
		Assert.Equal(SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO, popup._systemPopupConfirm[0]._popupConfirm);
		Assert.True(popup.g_SystemPopup[0].activeSelf);
	}

	[Fact]
	public void G23_give_up_goes_to_the_lobby_and_wipes_the_save()
	{
		var ps = Game();
		// An inventory key written mid-game, so the wipe can be checked.
		InventoryData.INVENTORY_DATA_03 = "5001,7";
		Die(ps);
		Play.Click("GIVE_UP"); // the popup's button
		Play.Click("_systemPopupConfirm0");
		// Giving up must reach the Lobby level within a second; the extra second lets the wipe
		// finish.
		Assert.True(Host.RunUntil(() => Host.CurrentLevel == "Lobby", 1f));
		Host.Run(1f);
		// The wipe clears the game over, the login index and the inventory key.
		Assert.Equal(0, Global.GAME_OVER);
		Assert.Equal(0, LobbyManager.LOGIN_INDEX);
		Assert.Equal("", InventoryData.INVENTORY_DATA_03);
	}
}
