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
		Host.DefineLevel("Intro", new[] { typeof(IntroManager) }, SetupIntro);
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

	// the studio title and the notice start hidden: the intro shows them (the notice on the first two launches only)
	static void SetupIntro()
	{
		var intro = Root<IntroManager>();
		intro.g_ConpanyTitle.SetActive(false);
		intro.g_NoticeText.SetActive(false);
	}

	static void SetupLobby()
	{
		var lobby = Root<LobbyManager>();
		lobby.g_Global = Root<Global>().gameObject;
		Sized(lobby, "_lobbyCharacter", LobbyCharacter.CharacterName.Length);
		for (int i = 0; i < lobby._lobbyCharacter.Length; i++)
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
		Pools(me, Root<ItemManager>());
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
		HudButtons(Root<UIManager>(), Root<UISleepManager>());
		Player(me); // last: a component filled after this finds the player only as a root
	}

	// the player: MyCharacter's object is the one that moves and is placed (its own transform), it carries the capsule tagged
	// "Player" that loot, boats, islands and research spots compare, and it sits under the world root as in a scene, so that
	// a boat left behind goes back to the world; the swing's target collider starts hidden
	static void Player(MyCharacter me)
	{
		UnityEngine.Object.DestroyImmediate(me._transform.gameObject);
		UnityEngine.Object.DestroyImmediate(me._collider.gameObject);
		me._transform = me.transform;
		me._collider = me.gameObject.AddComponent<CapsuleCollider>();
		me.gameObject.tag = "Player";
		me.g_TargetCollider.AddComponent<TargetCollider>()._myCharacter = me;
		me.g_TargetCollider.SetActive(false);
		me.transform.parent = new GameObject("World").transform;
	}

	// the HUD's action and panel buttons start hidden (a target or the weapon shows one); the touch buttons carry the tag and
	// collider that the touch rays of CollectManager and AttackBTN compare; pick-up, run, jump, sleep and wake-up carry their scripts
	static void HudButtons(UIManager ui, UISleepManager sleep)
	{
		foreach (var b in new[] { ui.g_PunchBTN, ui.g_WeaponBTN, ui.g_SpearBTN, ui.g_ObjectAttackBTN, ui.g_AxeBTN, ui.g_PickAxeBTN, ui.g_PickUpBTN,
			ui.Obj_ArrowJoystick, ui.Obj_UICookBtnGroup, ui.Obj_UICraftBtn, ui.g_BuildUIBTN, ui.Obj_UISleepingBtn, ui.Obj_UIShipBoarding,
			ui.Obj_UIShipDroping, ui.Obj_UIResearchBtn, ui.Obj_UITalkBtn })
			b.SetActive(false);
		foreach (var (b, tag) in new[] { (ui.g_AxeBTN, "Collect_Tree"), (ui.g_PickAxeBTN, "Collect_Rock"), (ui.g_WeaponBTN, "AttackBTN"),
			(ui.g_SpearBTN, "SpearBTN"), (ui.g_PunchBTN, "PunchBTN"), (ui.g_ObjectAttackBTN, "ObjectAttackBTN") })
		{
			b.tag = tag;
			b.AddComponent<BoxCollider>();
		}
		Button<CollectBTN>(ui.g_PickUpBTN, b => b._collectType = CollectBTN.CollectType.PICKUP);
		Button<GameButtonManager>(ui.g_RunButton, b => b._buttonKind = GameButtonManager.ButtonKind.RUN);
		Button<GameButtonManager>(ui.g_JumpBTN, b => b._buttonKind = GameButtonManager.ButtonKind.JUMP);
		Button<UICommonBtn>(ui.Obj_UISleepingBtn, b => b._BUTTON_TYPE = UICommonBtn.BUTTON_TYPE.PLAYER_SLEEPING);
		Widget<UISleep_WakeUpBTN>(sleep.g_SleepLoading, "UISleep_WakeUpBTN");
		sleep.g_SleepLoading.SetActive(false);
	}

	// the pools and prefabs the code takes objects from: each character container's punch hits, the loot that drops (each piece
	// carrying GetItemObject with the item it gives; apple and horns [guess]) and the four traps
	static void Pools(MyCharacter me, ItemManager im)
	{
		foreach (var pc in me._playerContainer.Concat(me._uiPlayerContainer))
			pc._PunchHitEffectPool.g_Object = Enumerable.Range(0, 5).Select(i =>
			{
				var hit = PrefabChild(pc._PunchHitEffectPool, "PunchHit" + i);
				hit.SetActive(false);
				return hit;
			}).ToArray();
		Sized(im, "Pool_DropItem_Rock", 5);
		Sized(im, "_poolDropItem_ResearchItem31", 3);
		var loot = new[] { (im._poolDropItem_Tree01, 6001), (im.Pool_DropItem_Branch01, 6002), (im.Pool_DropItem_Leaf01, 6003), (im.Pool_DropItem_Rosin01, 6004),
			(im.Pool_DropItem_Apple, 5013), (im.Pool_DropItem_Coconut, 5062), (im.Pool_DropItem_MeatSmall, 5046), (im.Pool_DropItem_MeatMedium, 5047),
			(im.Pool_DropItem_MeatLarge, 5048), (im.Pool_DropItem_Leather01, 6041), (im.Pool_DropItem_Leather02, 6042), (im.Pool_DropItem_Horn01, 6048),
			(im.Pool_DropItem_Horn02, 6049), (im.Pool_DropItem_Niddle01, 6052), (im._poolDropItem_ResearchBox11, 11), (im._poolDropItem_ResearchBox21, 21),
			(im._poolDropItem_ResearchBox31, 31) }
			.Concat(im.Pool_DropItem_Rock.Select((p, i) => (p, 6011 + i))).Concat(im._poolDropItem_ResearchItem31.Select((p, i) => (p, 131 + i)));
		foreach (var (pool, item) in loot)
			pool.g_Object = Enumerable.Range(0, 5).Select(i =>
			{
				var g = Child(pool.gameObject, pool.name + i, typeof(GetItemObject), typeof(Rigidbody), typeof(BoxCollider)).GetComponent<GetItemObject>();
				g.ItemIndex = item;
				g._rigidBody = g.GetComponent<Rigidbody>();
				g._collider = g.GetComponent<Collider>();
				g._collider.enabled = false; // OnEnable turns it on after the drop
				Host.Fill(g);
				g.gameObject.SetActive(false);
				return g.gameObject;
			}).ToArray();
		me.g_Trap = Enumerable.Range(1, 4).Select(i =>
		{
			var t = Host.Prefab("Trap" + i, typeof(TrapInfo), typeof(BoxCollider));
			t.GetComponent<TrapInfo>().Index = i;
			return t;
		}).ToArray();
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
			phone.g_MailTalkList, phone.g_MemoListDetail, mail.g_MailDetailList02, memo.g_MemoSubjectList, memo.g_MemoDetailList_Research11,
			memo.g_MemoDetailList_Research21, memo.g_MemoDetailList_Research31, memo.g_MemoDetailList_Research41, memo.g_Research_Paper41_01 })
			foreach (var g in list) g.SetActive(false);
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

	// a script the scene put on a widget that a field holds: with the collider NGUI touches and what the scene sets
	static T Button<T>(GameObject go, Action<T> set) where T : Component
	{
		var w = go.AddComponent<T>();
		go.AddComponent<BoxCollider>();
		set(w);
		Host.Fill(w);
		return w;
	}

	// a prefab's child collider, named and tagged as the code compares it
	static Collider Tagged(Component parent, string tag)
	{
		var go = PrefabChild(parent, tag);
		go.tag = tag;
		return go.AddComponent<BoxCollider>();
	}

	static GameObject Building(int item)
	{
		var b = Host.Prefab("Build" + item, typeof(BuildInfo)).GetComponent<BuildInfo>();
		b.Itemindex = item;
		b._transform = b.transform;
		UnityEngine.Object.DestroyImmediate(b._BuildInfoBonfire.gameObject); // set when a grill goes on a campfire
		b._BuildInfoBonfire = null;
		if (item == 7001) Tagged(b._campFireGauge, "Fire").isTrigger = true; // the warmth PlayerStatus feels near a lit fire
		if (item == 7006 || item == 7009) Tagged(b, "BUILD"); // the shelter the box cast finds (sleep)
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
