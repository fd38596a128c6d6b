// The scenes of the game, told to the engine stand-in's level loader: which of the game's components
// are each level's roots, and the values the scene files would have set that the boot needs.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Define()
	{
		Host.DefineLevel("Intro", new[] { typeof(IntroManager) });
		Host.DefineLevel("Lobby", new[] { typeof(Sound_EffectManager), typeof(BGM_Sound), typeof(GlobalToast), typeof(Global), typeof(LobbyManager),
			typeof(GameStart), typeof(OptionManager) }, SetupLobby);
		Host.DefineLevel("Game", GameRoots, SetupGame);
	}

	public static readonly Type[] GameRoots = {
		typeof(Sound_EffectManager), typeof(BGM_Sound), typeof(GlobalToast), typeof(ps_EffectManager), typeof(PlayerStatus), typeof(UIInventory),
		typeof(MyCharacter), typeof(GameManager), typeof(UIManager), typeof(ItemManager), typeof(BuildManager), typeof(UIHideManager),
		typeof(SystempPopup), typeof(DailyManager), typeof(TutorialManager), typeof(ResearchManager), typeof(UICookMng),
		typeof(UICraftStandMng), typeof(UILoomManager), typeof(UIKilnManager), typeof(UIQuickSlotManager), typeof(UITrainingManager),
		typeof(CollectManager), typeof(WeaponManager), typeof(FoodManager), typeof(EtcEquipManager), typeof(CostumeManager),
		typeof(LockManager), typeof(UIPhoneManager), typeof(UIResearchMng), typeof(UIArchievementsMng), typeof(UISleepManager),
		typeof(ShopManager), typeof(UITalkManager), typeof(UIBtnMng), typeof(UICraft), typeof(UIPlayerDeadMng),
		typeof(OptionManager), typeof(AttackBTN)
	};

	static void SetupLobby()
	{
		var lobby = Root<LobbyManager>();
		lobby.g_Global = Root<Global>().gameObject;
		Sized(lobby, "_lobbyCharacter", 3);
		for (int i = 0; i < 3; i++)
		{
			var c = lobby._lobbyCharacter[i];
			c._lobbyCharacterIndex = i + 1;
			c.gameObject.tag = "Player";
			c._collider = c.gameObject.AddComponent<BoxCollider>();
			c.name = "Character" + (i + 1);
		}
		Sized(lobby, "_playerContainer", 2);
		foreach (var pc in lobby._playerContainer) { pc.bLobbyState = true; Looks(pc); }
		Sized(lobby, "_characterMeshRender_Skin", 2);
		Sized(lobby, "g_HairDesignSelectImage", 3);
		Sized(lobby, "g_HairColorSelectImage", 6);
		Sized(lobby, "g_SkinColorSelectImage", 6);
		Sized(lobby, "_HairColorMat", 6);
		Sized(lobby, "_SkinColorMat", 6);
		Sized(lobby, "g_GenderIcon", 2);
		Sized(lobby, "sprite_HairDesign_Man01", 3);
		Sized(lobby, "sprite_HairDesign_Woman02", 3);
		var start = lobby._gameStart = Root<GameStart>();
		lobby.g_GameStartButton.SetActive(false);
		lobby.g_UISelectCharacterDetail.SetActive(false);
		lobby.lbl_LoadData.gameObject.SetActive(false);
		start._lobbyManager = lobby;
		start._startCollider = start.gameObject.AddComponent<BoxCollider>();
		// the selection panel's buttons, named by their kind (three hair styles a character), and the exit popup's OK
		foreach (LobbyButton.ButtonKind k in Enum.GetValues(typeof(LobbyButton.ButtonKind)))
			if (k != LobbyButton.ButtonKind.NONE && (k < LobbyButton.ButtonKind.CHAR_CUSTOM_HAIR_04 || k > LobbyButton.ButtonKind.CHAR_CUSTOM_HAIR_06))
			{
				var b = Child(lobby.g_UISelectCharacterDetail, k.ToString(), typeof(LobbyButton), typeof(BoxCollider)).GetComponent<LobbyButton>();
				b._buttonKind = k;
				b._lobbyManager = lobby;
			}
		ExitPopup(lobby.g_GameExitPopup);
	}

	static void SetupGame()
	{
		// the player: a container per character index (1 Robert, 2 Kate), a model per costume (item - 2000)
		var me = Root<MyCharacter>();
		me._playerContainer = new[] { PlayerContainer(), PlayerContainer(), PlayerContainer() };
		me._uiPlayerContainer = new[] { PlayerContainer(), PlayerContainer(), PlayerContainer() };
		var gm = Root<GameManager>();
		foreach (string field in new[] { "g_PlayerObject_MAN01", "g_PlayerObject_WOMAN02", "g_UIPlayerObject_MAN01", "g_UIPlayerObject_WOMAN02" })
		{
			var models = (GameObject[])typeof(GameManager).GetField(field).GetValue(gm);
			for (int i = 0; i < models.Length; i++) models[i] = Host.Prefab(field.Substring(2) + "_" + i, typeof(PlayerParts));
		}
		// buildings 7000-7029 and boats 8000-8011, each carrying its BuildInfo
		var bm = Root<BuildManager>();
		bm.g_Build = new GameObject[30];
		for (int i = 0; i < 30; i++) bm.g_Build[i] = Building(7000 + i);
		bm.Obj_Ship = new GameObject[12];
		for (int i = 0; i < 12; i++) bm.Obj_Ship[i] = Building(8000 + i);
		ExitPopup(Root<UIManager>().g_GameExitPopup);
		// the death popup carries UIPlayerDeadMng and opens on death
		Root<UIManager>().Obj_UIDeadPopup = Root<UIPlayerDeadMng>().gameObject;
		DeadPopup(Root<UIPlayerDeadMng>());
		Root<UIPlayerDeadMng>().gameObject.SetActive(false);
		// the HUD and panels as the boot indexes them
		Sized(Root<PlayerStatus>(), "g_PlayerStatus", 12);
		Sized(Root<UIManager>(), "_statusGauge_HP", 6);
		var inv = Root<UIInventory>();
		Sized(inv, 56, "_itemObj"); Sized(inv, 48, "_DragDropContainer_Inventory"); Sized(inv, 24, "_itemObj_Costume", "_DragDropContainer_CostumeInven");
		Sized(inv, 6, "_itemObj_QuickSlot", "g_QuickSlotInven", "_DragDropContainer_QuickSlot"); Sized(inv, 13, "g_EquipSelect", "_DragDropContainer_MainEquipSlot");
		Sized(UnityEngine.Object.FindObjectOfType<UIPhoneMailMng>(), 13, "g_MailDetailList02", "g_MailDetailList02_Notice", "_tweenScale_List02", "lbl_MailDetail_TutorialDetail02");
		var tr = Root<UITrainingManager>();
		Sized(tr, 20, "sprite_IconImage_Page01", "lbl_TrainingLevel_Page01", "sprite_IconGauge_Page01", "g_TrainingRingEffect_Page01",
			"sprite_IconImage_Page02", "lbl_TrainingLevel_Page02", "sprite_IconGauge_Page02", "g_TrainingRingEffect_Page02",
			"sprite_IconImage_Page03", "lbl_TrainingLevel_Page03", "sprite_IconGauge_Page03", "g_TrainingRingEffect_Page03");
		Sized(tr, 30, "sprite_LineImage");
		Sized(tr, 3, "g_TrainingSlot_Training", "g_TrainingSlot_NotUse", "g_TrainingSlot_Lock", "lbl_TrainingText_Training", "g_TrainingCancel",
			"g_TrainingComplete", "g_CompleteNoticeImage", "lbl_TrainingGaugeTime_Training", "sprite_TrainingGauge_Training", "sprite_TrainingIcon_Training");
		// object pools: five pooled objects each, carrying what the pools' users read (a tweened label, an icon, a "Sprite" child)
		foreach (var pool in UnityEngine.Object.FindObjectsOfType<ObjectPool>())
			if (pool.g_Object.Length == 0)
			{
				pool.g_Object = new GameObject[5];
				for (int i = 0; i < 5; i++)
				{
					var o = pool.g_Object[i] = Child(pool.gameObject, "pooled" + i, typeof(TweenPosition), typeof(TweenAlpha), typeof(TweenScale), typeof(UILabel), typeof(UISprite), typeof(pool_child));
					Host.Fill(o.GetComponent<pool_child>());
					Child(o, "Sprite", typeof(UISprite));
					o.SetActive(false);
				}
			}
		// the stations' slots: cooking one a campfire (5), three making slots at the craft stand and the loom
		Sized(Root<UICookMng>(), 5, "Sprt_CookingItem_START", "Sprt_CookingItem_COMPLETE", "Sprt_CookingGauge", "lbl_CookingGaugeText", "g_CookBTN_EMPTY", "g_CookBTN_START", "g_CookBTN_COMPLETE");
		Sized(Root<UICraftStandMng>(), 3, "CraftStandReceiveInfo");
		Sized(Root<UILoomManager>(), 3, "LoomReceiveInfo");
		// the confirm popups A and B (with a price), closed, each with its confirm button
		var popup = Root<SystempPopup>();
		Sized(popup, 2, "g_SystemPopup", "lbl_Text", "lbl_CurrencyValue", "_systemPopupConfirm");
		for (int i = 0; i < 2; i++) { popup._systemPopupConfirm[i].g_SystemPopup = popup.g_SystemPopup[i]; popup.g_SystemPopup[i].SetActive(false); }
		Phone(Root<UIManager>(), Root<UIPhoneManager>());
		Menu(Root<UIManager>(), Root<UIHideManager>());
		Training(Root<UIManager>(), Root<UITrainingManager>());
		Shop(Root<UIManager>(), Root<ShopManager>());
		Research(Root<UIManager>(), Root<UITalkManager>());
		PhoneButtons(Root<UIManager>(), Root<UIManager>()._uiPhoneManager, Root<TutorialManager>());
	}

	// the exit popup, closed, with its OK button
	static void ExitPopup(GameObject popup)
	{
		Child(popup, "EXIT_GAME", typeof(GameButtonManager)).GetComponent<GameButtonManager>()._buttonKind = GameButtonManager.ButtonKind.EXIT_GAME;
		popup.SetActive(false);
	}

	// the phone window (UIManager.g_SmartPhone), closed at the start: it carries UIPhoneManager and the tween that slides it
	// in and out (On Finished: ComplteHideUI_PHONE); its mail and memo lists carry their managers; mail 1-2, memo pages by research
	static void Phone(UIManager ui, UIPhoneManager phone)
	{
		ui.g_SmartPhone = phone.gameObject;
		ui._tweenPhone = phone.gameObject.AddComponent<TweenPosition>();
		ui._tweenPhone.enabled = false;
		ui._tweenPhone.onFinished.Add(new EventDelegate(ui, "ComplteHideUI_PHONE"));
		Sized(phone, 3, "g_MailTalkList", "g_MailTalkListDetail");
		Sized(phone, "g_MemoListDetail", 42);
		phone.g_PhoneMailList = phone._uiPhoneMailMng.gameObject;
		phone.g_PhoneMemoList = phone._uiPhoneMemoMng.gameObject;
		var mail = phone._uiPhoneMailMng; var memo = phone._uiPhoneMemoMng;
		foreach (var list in new[] { new[] { phone.gameObject, phone.g_PhoneMailList, phone.g_phoneMail, phone.g_PhoneMemoList, phone.g_phoneMemo },
			phone.g_MailTalkList, phone.g_MailTalkListDetail, phone.g_MemoListDetail, mail.g_MailDetailList02, memo.g_MemoSubjectList, memo.g_MemoDetailList_Research11,
			memo.g_MemoDetailList_Research21, memo.g_MemoDetailList_Research31, memo.g_MemoDetailList_Research41, memo.g_Research_Paper41_01 })
			foreach (var g in list) g.SetActive(false);
	}

	// the death popup's buttons: revive after an ad, revive with gems, give up
	static void DeadPopup(UIPlayerDeadMng dead)
	{
		dead.g_ReviveButton_Ads = Common(dead.gameObject, UICommonBtn.BUTTON_TYPE.ADS_REVIVAL).gameObject;
		dead.g_ReviveButton_Pay = Common(dead.gameObject, UICommonBtn.BUTTON_TYPE.PAY_REVIVAL).gameObject;
		Common(dead.gameObject, UICommonBtn.BUTTON_TYPE.GIVE_UP);
	}

	// the HUD (UIManager.g_UIMainMenuBTN, hidden while a panel is open): the menu button, the main buttons (shown by the tutorial), the status
	// button and the menu list, closed, closing when the HUD hides; the list opens the world map, the options and the achievements, each closed
	static void Menu(UIManager ui, UIHideManager hide)
	{
		var hud = ui.g_UIMainMenuBTN;
		var menu = ui.t_MenuScroll.gameObject;
		hide.Obj_HideUI = new[] { hud };
		Widget<GameButtonManager>(hud, "MENULIST", b => { b._buttonKind = GameButtonManager.ButtonKind.MENULIST; b.g_DisableObj = ui.g_NoticeImage_Menu; });
		foreach (var g in new[] { menu, ui.g_MainButton_Training, ui.g_MainButton_Phone }) { g.transform.parent = hud.transform; g.SetActive(false); }
		menu.AddComponent<DisableHide>().iDisableType = 1;
		var detail = Widget<UIStatusDetail>(ui.gameObject, "UIStatusDetail").gameObject;
		detail.SetActive(false);
		Widget<UIStatusButton>(hud, "STATUS", b => b.g_UIStatusDetail = detail);
		Common(menu, UICommonBtn.BUTTON_TYPE.COMINGSOON);
		var map = Child(ui.gameObject, "UIWorldMap");
		Close(map, "WORLD_MAP_CLOSE", "lock");
		map.SetActive(false);
		Common(menu, UICommonBtn.BUTTON_TYPE.WORLD_MAP, map);
		// the options panel (OptionManager stays on, its Start applies the saved flags) with a button of each kind; OPTION_COUPON does nothing
		// itself, a NORMAL button on it opens the coupon panel, whose OK button carries CouponManager (the codes are set as the panel opens)
		var options = Child(Root<OptionManager>().gameObject, "UIOption");
		foreach (var c in options.transform.parent.Cast<Transform>().ToList()) if (c != options.transform) c.parent = options.transform;	// its switches, version
		foreach (OptionBtn.BUTTON_TYPE k in Enum.GetValues(typeof(OptionBtn.BUTTON_TYPE)))
			if (k != OptionBtn.BUTTON_TYPE.NONE) Widget<OptionBtn>(options, k.ToString(), b => b._BUTTON_TYPE = k);
		var coupons = Child(options, "UICoupon");
		Widget<CouponManager>(coupons, "COUPON_OK", c => c.g_Window = coupons);
		Close(coupons, "COUPON_CLOSE", "");
		coupons.SetActive(false);
		var open = options.transform.Find("OPTION_COUPON").gameObject.AddComponent<UICommonBtn>();
		open._BUTTON_TYPE = UICommonBtn.BUTTON_TYPE.NORMAL; open.ObjEnableUI = coupons; Host.Fill(open);
		Close(options, "OPTION_CLOSE", "lock", 1);
		options.SetActive(false);
		Common(menu, UICommonBtn.BUTTON_TYPE.OPTION, options);
		// the achievements panel: a row an achievement with its claim button
		var a = Root<UIArchievementsMng>();
		Sized(a, "UIArchievInfo", 11);
		for (int i = 0; i < 11; i++) { int n = i + 1; Widget<UIArchievementsBtn>(a.UIArchievInfo[i].gameObject, "ACHIEVEMENT_GET" + n, b => b.m_iReceiveIndex = n); }
		Close(a.gameObject, "ACHIEVEMENTS_CLOSE", "");
		a.gameObject.SetActive(false);
		Common(menu, UICommonBtn.BUTTON_TYPE.NORMAL, a.gameObject, "ACHIEVEMENTS");
	}

	// the training panel (UITrainingManager.g_MainUIObject), closed, opened by the TRAINING main button through UIOnEnableManager: an icon a
	// training, the popup (closed) with its start button, three slots (in use: cancel and complete; locked: buy)
	static void Training(UIManager ui, UITrainingManager tr)
	{
		var panel = tr.g_MainUIObject;
		foreach (var c in tr.transform.Cast<Transform>().ToList()) if (c != panel.transform) c.parent = panel.transform;	// its icons, labels, popup and slots
		var on = panel.AddComponent<UIOnEnableManager>();
		on._MANAGER_TYPE = UIOnEnableManager.MANAGER_TYPE.TRAINING;
		Host.Fill(on);
		Func<GameObject, string, UITrainingBTN.ButtonKind, int, GameObject> button = (p, name, k, n) =>
			Widget<UITrainingBTN>(p, name, b => { b._buttonKind = k; b.iTrainingIndex = b.iSlotIndex = n; }).gameObject;
		foreach (int t in UITrainingManager.iTrainingIndexTable) button(panel, "TRAINING_" + t, UITrainingBTN.ButtonKind.TRAINING_ICON, t);
		tr.g_PopupButton = button(tr.g_TrainingPopup, "TRAINING_START", UITrainingBTN.ButtonKind.TRAINING_START, 0);
		foreach (var l in new[] { tr.lbl_TrainingPopupTitle, tr.lbl_TrainingPopupDetail, tr.lbl_TrainingPopupPoint, tr.lbl_TrainingPopupTime, tr.lbl_TrainingPopupButtonText })
			l.transform.parent = tr.g_TrainingPopup.transform;
		tr.g_TrainingPopup.SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			tr.g_TrainingCancel[i] = button(tr.g_TrainingSlot_Training[i], "SLOT_CANCEL" + (i + 1), UITrainingBTN.ButtonKind.SLOT_CANCEL, i + 1);
			tr.g_TrainingComplete[i] = button(tr.g_TrainingSlot_Training[i], "SLOT_COMPLETE" + (i + 1), UITrainingBTN.ButtonKind.SLOT_COMPLETE, i + 1);
			if (i > 0) button(tr.g_TrainingSlot_Lock[i], "SLOT_BUY" + (i + 1), UITrainingBTN.ButtonKind.SLOT_BUY_POPUP, i + 1);
			tr.g_TrainingSlot_Training[i].SetActive(false); tr.g_TrainingSlot_NotUse[i].SetActive(i == 0); tr.g_TrainingSlot_Lock[i].SetActive(i > 0);
		}
		Close(panel, "TRAINING_CLOSE", "lock", 1);
		panel.SetActive(false);
		Common(ui.g_MainButton_Training, UICommonBtn.BUTTON_TYPE.TRAINING, panel);
	}

	// the shop (UIManager.g_UIShop): ShopManager's panel, closed, with its closer, a buy button of each kind, the offer wall and the rewarded
	// video; the menu's SHOP button opens it with the blur
	static void Shop(UIManager ui, ShopManager shop)
	{
		var panel = ui.g_UIShop = shop.gameObject;
		shop._shopWindowHide = Close(panel, "SHOP_CLOSE", "lock");
		foreach (ShopButton.ButtonKind k in Enum.GetValues(typeof(ShopButton.ButtonKind)))
			if (k != ShopButton.ButtonKind.NONE) Widget<ShopButton>(panel, k.ToString(), b => b._buttonKind = k);
		foreach (var k in new[] { UICommonBtn.BUTTON_TYPE.TAPJOY_FREECHARGE, UICommonBtn.BUTTON_TYPE.TAPJOY_GETCRTSTAL, UICommonBtn.BUTTON_TYPE.UNITYADS_REWARDVIDEO })
			Common(panel, k);
		panel.SetActive(false);
		Widget<ShopPopup>(ui.t_MenuScroll.gameObject, "SHOP", b => { b._PopupType = ShopPopup.PopupType.SHOW_UI_TOGETHER_BLUR; b.g_Popup = panel; });
	}

	// research: the reward window (closed) with four rows, each with its get and gem buttons; the hint windows (closed) opened by the video
	// buttons in the phone's memos; the lock panels (closed), each holding its LockManager (31 is the level's) with its dials or item slots;
	// the research button (held while investigating), the boat buttons; the NPC talk button and the talk box (closed) with its buttons
	static void Research(UIManager ui, UITalkManager talk)
	{
		var g = ui._researchManager.g_ResearchList;
		var list = g.AddComponent<UIResearchItemList>();
		for (int i = 0; i < 4; i++)
		{
			var row = list._ItemListInfo[i] = Child(g, "ResearchItem" + (i + 1), typeof(UIResearchItemListInfo)).GetComponent<UIResearchItemListInfo>();
			row._uiResearchItemList = list; row.iListFlowNum = i + 1;
			row.g_GetButton_Normal = Widget<UIResearchGetBTN>(row.gameObject, "RESEARCH_GET" + (i + 1), b => b._uiResearchItemListInfo = row).gameObject;
			row._uiResearchGetBTN_GEM = Widget<UIResearchGetBTN>(row.gameObject, "RESEARCH_GEM" + (i + 1), b => b._uiResearchItemListInfo = row);
			row.g_GetButton_Gem = row._uiResearchGetBTN_GEM.gameObject;
			Host.Fill(row);
		}
		Host.Fill(list);
		Close(g, "RESEARCH_LIST_CLOSE", "");
		g.SetActive(false);
		var hints = new[] { ui.g_UIResearch_Hint_11, ui.g_UIResearch_Hint_21, ui.g_UIResearch_Hint_31 };
		for (int i = 0; i < 3; i++)
		{
			Common(ui._uiPhoneManager.g_MemoListDetail[11 + 10 * i], UICommonBtn.BUTTON_TYPE.RESEARCH_HINT_11 + i);
			Close(hints[i], "HINT_" + (11 + 10 * i) + "_CLOSE", "");
			hints[i].SetActive(false);
		}
		ui.g_Research_Lock31 = ui._lockManager31.gameObject;
		var panels = new[] { ui.g_Research_Lock11, ui.g_Research_Lock21, ui.g_Research_Lock31, ui.g_Research_Lock41 };
		for (int i = 0; i < 4; i++)
		{
			string name = "LOCK" + (11 + 10 * i);
			var m = i == 2 ? ui._lockManager31 : panels[i].AddComponent<LockManager>();
			m.iLockIndex = 11 + 10 * i;
			if (i < 2) Sized(m, "_lockLine", 4);
			Host.Fill(m);
			for (int n = 1; n <= 4 && i < 2; n++)
			{
				m._lockLine[n - 1]._lockManager = m;
				Sized(m._lockLine[n - 1], "lbl_Number", 3);
				Widget<LockLineBTN>(panels[i], name + "_LINE" + n, b => { b.iLineNumber = n; b._lockManager = m; });
			}
			for (int n = 1; n <= 5 && i == 2; n++) Widget<LockItemBTN>(panels[i], name + "_ITEM" + n, b => { b.iButtonIndex = n; b._lockManager = m; });
			if (i == 3) Widget<LockItemBTN>(panels[i], name + "_PAY", b => { b.iButtonIndex = 41; b._lockManager = m; });
			Close(panels[i], name + "_CLOSE", "lock");
			panels[i].SetActive(false);
		}
		Widget<UIResearchBtn>(ui.Obj_UIResearchBtn, "RESEARCH");
		Common(ui.Obj_UIShipBoarding, UICommonBtn.BUTTON_TYPE.SHIP_BOARDING);
		Common(ui.Obj_UIShipDroping, UICommonBtn.BUTTON_TYPE.SHIP_DROPING);
		Func<GameObject, UITalkBTN.TalkButtonType, GameObject> say = (p, k) => Widget<UITalkBTN>(p, k.ToString(), b => b._talkButtonType = k).gameObject;
		say(ui.Obj_UITalkBtn, UITalkBTN.TalkButtonType.TALK_START);
		talk.g_NextBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_NEXT);
		talk.g_ConfirmBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_CONFIRM);
		talk.g_CancelBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_CANCEL);
		talk.g_ExitBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_EXIT);
		talk.g_TalkBox.SetActive(false);
	}

	// the phone's buttons: the main button that opens it; the apps on its main page; back, home and the closer on its body; send in a mail;
	// the mail and memo entries inside their lists, the mails and memos inside their pages; the start guide (closed, two pages) opened
	// from mail 2 and closed on its block image
	static void PhoneButtons(UIManager ui, UIPhoneManager phone, TutorialManager tm)
	{
		Common(ui.g_MainButton_Phone, UICommonBtn.BUTTON_TYPE.NORMAL, phone.gameObject, "PHONE");
		Action<GameObject, GameButtonManager.ButtonKind> button = (p, k) => Widget<GameButtonManager>(p, k.ToString(), b => b._buttonKind = k);
		foreach (var k in new[] { GameButtonManager.ButtonKind.PHONE_CALL, GameButtonManager.ButtonKind.PHONE_ADDRESS, GameButtonManager.ButtonKind.PHONE_MAIL,
			GameButtonManager.ButtonKind.PHONE_MEMO }) button(phone.g_PhoneMain, k);
		button(phone.gameObject, GameButtonManager.ButtonKind.PHONE_BACK); button(phone.gameObject, GameButtonManager.ButtonKind.PHONE_EXIT);
		button(phone.g_phoneMail, GameButtonManager.ButtonKind.PHONE_MAILSEND);
		Close(phone.gameObject, "PHONE_CLOSE", "phone");
		foreach (var (items, page) in new[] { (phone.g_MailTalkList, phone.g_PhoneMailList), (phone.g_MailTalkListDetail, phone.g_phoneMail), (phone.g_MemoListDetail, phone.g_phoneMemo) })
			foreach (var g in items) g.transform.parent = page.transform;
		for (int n = 1; n < 3; n++) Widget<UIPhoneList>(phone.g_MailTalkList[n], "MAIL" + n, b => { b._listType = UIPhoneList.ListType.MAIL; b.iListIndex = n; });
		foreach (int n in new[] { 11, 21, 31, 41 })
			Widget<UIPhoneList>(phone._uiPhoneMemoMng.g_MemoSubjectList[n], "MEMO" + n, b => { b._listType = UIPhoneList.ListType.MEMO; b.iListIndex = n; });
		Sized(tm, 2, "g_StartGuide", "g_StartGuide_ArrowPivot", "g_StartGuideTitle");
		foreach (var g in tm.g_StartGuide.Concat(tm.g_StartGuide_ArrowPivot).Concat(tm.g_StartGuideTitle).Append(tm.g_StartGuideBlockImage)) g.SetActive(false);
		Widget<StartGuideBTN>(phone.g_MailTalkListDetail[2], "START_GUIDE", b => b.iButtonIndex = 1);
		Widget<StartGuideBTN>(tm.g_StartGuideBlockImage, "START_GUIDE_CLOSE", b => b.iButtonIndex = -1);
	}

	static PlayerContainer PlayerContainer()
	{
		var pc = Host.Prefab("PlayerContainer", typeof(PlayerContainer)).GetComponent<PlayerContainer>();
		Sized(pc, "g_Padd", 2); Looks(pc);
		Sized(pc._bagContainer, "g_Bag", 3);
		Sized(pc._HeadContainer, "g_Head", 13);
		// hand-held weapons are named by item number; bows in the left hand
		pc.R_WeaponContainer.g_Weapon = new[] { 1001, 1002, 1003, 1004, 1011, 1012, 1013, 1014, 1022, 1023, 1024, 1101, 1102, 1103, 1104, 1105, 1301, 1302, 1303, 1304, 1401, 1402, 1403, 1404, 5027 }
			.Select(w => PrefabChild(pc.R_WeaponContainer, w.ToString())).ToArray();
		pc.L_WeaponContainer.g_Weapon = new[] { 1201, 1202, 1203, 1204 }.Select(w => PrefabChild(pc.L_WeaponContainer, w.ToString())).ToArray();
		return pc;
	}

	// the hair styles, hair colours and skins a character can wear
	static void Looks(PlayerContainer pc) { Sized(pc, "_HairDesign", 4); Sized(pc, "Mat_Hair", 6); Sized(pc, "Mat_Skin", 6); }

	static GameObject PrefabChild(Component parent, string name)
	{
		var go = Host.Prefab(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// an object of the scene under another
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	// a widget of the scene: a child named so that `click NAME` reaches it, with its script, the collider NGUI touches, and what the scene sets
	static T Widget<T>(GameObject parent, string name, Action<T> set = null) where T : Component
	{
		var w = Child(parent, name, typeof(T), typeof(BoxCollider)).GetComponent<T>();
		set?.Invoke(w);
		Host.Fill(w);
		return w;
	}

	// a UICommonBtn of the scene, named by its kind unless named otherwise, opening `open`
	static UICommonBtn Common(GameObject parent, UICommonBtn.BUTTON_TYPE kind, GameObject open = null, string name = null)
	{
		return Widget<UICommonBtn>(parent, name ?? kind.ToString(), b => { b._BUTTON_TYPE = kind; b.ObjEnableUI = open; });
	}

	// a window's closer (ScreenTouchUIHide): "lock" also shows the HUD again, "" only closes; type 1 gives the joystick back
	static ScreenTouchUIHide Close(GameObject window, string name, string kind, int type = 0)
	{
		return Widget<ScreenTouchUIHide>(window, name, b => { b.str_Name = kind; b.g_Window = window; b.WindowType = type; });
	}

	static GameObject Building(int item)
	{
		var b = Host.Prefab("Build" + item, typeof(BuildInfo)).GetComponent<BuildInfo>();
		b.Itemindex = item;
		b._transform = b.transform;
		UnityEngine.Object.DestroyImmediate(b._BuildInfoBonfire.gameObject); // set when a grill goes on a campfire
		b._BuildInfoBonfire = null;
		return b.gameObject;
	}

	public static T Root<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	public static void Sized(Component c, int n, params string[] fields) { foreach (string f in fields) Sized(c, f, n); }

	// A serialized array as the scene sized it: n elements, each a placeholder.
	public static void Sized(Component c, string field, int n)
	{
		FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), n));
		Host.Fill(c);
	}
}
