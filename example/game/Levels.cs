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
		lobby.g_Global = UnityEngine.Object.FindObjectsOfType<Global>().Last().gameObject; // the level's own, not one kept from an earlier lobby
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
		Toast(UnityEngine.Object.FindObjectsOfType<GlobalToast>().Last());
	}

	// the global toast (closed): its message and background on it; shown, it fades out, and its fade's On Finished hides it
	static void Toast(GlobalToast toast)
	{
		GameObject box = toast.oGlobalToast;
		foreach (Component c in new Component[] { toast.lbl_Msg, toast.sprite_BG }) c.transform.parent = box.transform;
		UnityEngine.Object.DestroyImmediate(toast._tweenAlpha.gameObject);
		Fade(toast._tweenAlpha = box.AddComponent<TweenAlpha>());
		box.SetActive(false);
	}

	// a fade out after 1.5 seconds (TweenAlpha, 1 to 0 in half a second) whose On Finished hides its object (TweenFinished, OBJ_DISABLE)
	static void Fade(TweenAlpha fade)
	{
		fade.from = 1f; fade.to = 0f; fade.delay = 1.5f; fade.duration = 0.5f;
		var end = fade.gameObject.AddComponent<TweenFinished>();
		end._TWEEN_TYPE = TweenFinished.TWEEN_TYPE.OBJ_DISABLE;
		fade.onFinished.Add(new EventDelegate(end, "TweenFinish"));
	}

	static void SetupGame()
	{
		// the player: a container per character index (1 Robert, 2 Kate), a model per costume (item - 2000)
		var me = Root<MyCharacter>();
		var ui = Root<UIManager>();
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
		ExitPopup(ui.g_GameExitPopup);
		Toast(UnityEngine.Object.FindObjectsOfType<GlobalToast>().Last());
		// the death popup carries UIPlayerDeadMng and opens on death
		ui.Obj_UIDeadPopup = Root<UIPlayerDeadMng>().gameObject;
		DeadPopup(Root<UIPlayerDeadMng>());
		Root<UIPlayerDeadMng>().gameObject.SetActive(false);
		// the HUD and panels as the boot indexes them
		Sized(Root<PlayerStatus>(), "g_PlayerStatus", 12);
		Sized(ui, "_statusGauge_HP", 6);
		foreach (var bar in ui._statusGauge_HP) bar.gameObject.SetActive(false); // the HP the player has shows its bars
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
		// object pools: five pooled objects each, carrying what the pools' users read (a tweened label, an icon, a "Sprite" child); a pooled
		// object fades out from the start each time it is shown and hides itself
		foreach (var pool in UnityEngine.Object.FindObjectsOfType<ObjectPool>())
			if (pool.g_Object.Length == 0)
			{
				pool.g_Object = new GameObject[5];
				for (int i = 0; i < 5; i++)
				{
					var o = pool.g_Object[i] = Child(pool.gameObject, "pooled" + i, typeof(TweenPosition), typeof(TweenAlpha), typeof(TweenScale), typeof(UILabel), typeof(UISprite), typeof(pool_child), typeof(FadeOnShow));
					Host.Fill(o.GetComponent<pool_child>());
					Fade(o.GetComponent<TweenAlpha>());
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
		for (int i = 0; i < 2; i++)
		{
			popup._systemPopupConfirm[i].g_SystemPopup = popup.g_SystemPopup[i];
			foreach (var part in new Component[] { popup.lbl_Text[i], popup.lbl_CurrencyValue[i], popup._systemPopupConfirm[i] }) part.transform.parent = popup.g_SystemPopup[i].transform;
			popup.g_SystemPopup[i].SetActive(false);
		}
		Phone(ui, Root<UIPhoneManager>());
		Inventory(ui, inv);
		CraftMenu(ui, Root<UICraft>());
		Stations(ui);
		Menu(ui, Root<UIHideManager>());
		Training(ui, Root<UITrainingManager>());
		Shop(ui, Root<ShopManager>());
		Research(ui, Root<UITalkManager>());
		PhoneButtons(ui, ui._uiPhoneManager, Root<TutorialManager>());
		HudButtons(ui, Root<UISleepManager>());
		Player(me); // a component filled after this finds the player and its status only as roots
		World(me);
	}

	// the world under the world root, as the scene places it: the five islands at their start points, each (tag ISLAND) a trigger
	// (IslandCollider) and its ground (where a boat docks), with its animal, rock and pick-up groups; on island 1 trees of each kind,
	// rocks (a silver ore and a rare one), pick-ups (the tutorial phone, a berry, stones, grass, cotton) and animals (small, medium,
	// large); the research spots that the research and talk code tells apart, each a trigger tagged Research with ResearchObject, and
	// the NPCs (type 2, their body's collider tagged Research under them); the shark off island 1 with its path; the pool the aim stick
	// fires arrows and stones from. Positions are relative to an island's start point.
	static void World(MyCharacter me)
	{
		var world = me.transform.parent.gameObject;
		var start = new[] { new Vector3(-381.4f, -13.275f, -965.2f), new Vector3(-555f, -11.7f, -475f), new Vector3(150f, -12.2f, -263f),
			new Vector3(-300f, -10.7f, 407f), new Vector3(615f, -10.26f, 834f) };
		var islands = new IslandCollider[5];
		for (int i = 0; i < 5; i++)
		{
			var island = islands[i] = Place(world, "Island" + (i + 1), start[i], typeof(IslandCollider), typeof(BoxCollider), typeof(BoxCollider))
				.GetComponent<IslandCollider>();
			island.iMapIndex = i + 1;
			island.tag = "ISLAND";
			island.GetComponent<Collider>().isTrigger = true;
			Host.Fill(island);
			island.g_AnimalGroup.name = "Animals" + (i + 1); island.g_RockGroup.name = "Rocks" + (i + 1); island.g_PickObjectGroup.name = "PickObjects" + (i + 1);
		}
		var tutorial = Place(islands[1].gameObject, "Tutorial_Island02", new Vector3(0f, 0f, 10f), typeof(BoxCollider));
		tutorial.tag = "Tutorial_Island02";
		tutorial.GetComponent<Collider>().isTrigger = true;
		for (int i = 1; i <= 8; i++)
		{
			var t = Place(islands[0].gameObject, "Tree" + i, new Vector3(5f * i - 20f, 0f, 6f), typeof(TreeInfo), typeof(BoxCollider)).GetComponent<TreeInfo>();
			t.tag = "TREE"; t.hp = 12; t._collider = t.GetComponent<Collider>(); t._transform = t.transform;
			t._TREE_TYPE = new[] { TreeInfo.TREE_TYPE.NONE, TreeInfo.TREE_TYPE.BRANCH, TreeInfo.TREE_TYPE.APPLE, TreeInfo.TREE_TYPE.COCONUT,
				TreeInfo.TREE_TYPE.BRANCH, TreeInfo.TREE_TYPE.BIGTREE, TreeInfo.TREE_TYPE.BRANCH, TreeInfo.TREE_TYPE.BRANCH }[i - 1];
			Host.Fill(t);
		}
		foreach (var (name, item, hp, at) in new[] { ("Rock1", 6011, 42, new Vector3(8f, 0f, -4f)), ("Rock2", 6011, 42, new Vector3(12f, 0f, -4f)),
			("Rock3", 6011, 42, new Vector3(16f, 0f, -4f)), ("RockSilver", 6014, 81, new Vector3(20f, 0f, -4f)), ("RockRare", 6015, 12, new Vector3(-8f, 0f, -5f)) })
		{
			var r = Place(islands[0].g_RockGroup, name, at, typeof(RockInfo)).GetComponent<RockInfo>();
			r.ItemIndex = item; r.hp = hp;
			var body = Place(r.gameObject, name + "Body", Vector3.zero, typeof(BoxCollider), typeof(RockCollider));
			body.tag = "ROCK";
			body.GetComponent<RockCollider>()._rockInfo = r;
			r._collider = body.GetComponent<Collider>();
			Host.Fill(r);
		}
		foreach (var (name, item, at) in new[] { ("Phone", 1, new Vector3(2f, 0f, 3f)), ("Berry1", 5012, new Vector3(-3f, 0f, 10f)), ("Stone1", 6011, new Vector3(3f, 0f, -2f)),
			("Stone2", 6011, new Vector3(5f, 0f, -2f)), ("Stone3", 6011, new Vector3(7f, 0f, -2f)), ("Stone4", 6011, new Vector3(9f, 0f, -2f)),
			("Grass1", 6062, new Vector3(-3f, 0f, -2f)), ("Grass2", 6062, new Vector3(-5f, 0f, -2f)), ("Grass3", 6062, new Vector3(-7f, 0f, -2f)),
			("Grass4", 6062, new Vector3(-9f, 0f, -2f)), ("Cotton1", 6061, new Vector3(-3f, 0f, -14f)), ("Cotton2", 6061, new Vector3(-5f, 0f, -14f)),
			("Cotton3", 6061, new Vector3(-7f, 0f, -14f)), ("Cotton4", 6061, new Vector3(-9f, 0f, -14f)) })
		{
			var p = Place(islands[0].g_PickObjectGroup, name, at, typeof(PickInfo), typeof(BoxCollider)).GetComponent<PickInfo>();
			p.tag = "PICK"; p.ItemIndex = item; p.ItemValue = 1; p._collider = p.GetComponent<Collider>();
			Host.Fill(p);
		}
		foreach (var (name, index, size, hp, at) in new[] { ("Rabbit1", 11, AnimalAI.AnimalSize.SMALL, 20, new Vector3(12f, 0f, 10f)),
			("Rabbit2", 11, AnimalAI.AnimalSize.SMALL, 20, new Vector3(14f, 0f, 16f)), ("Deer", 12, AnimalAI.AnimalSize.MEDIUM, 50, new Vector3(-14f, 0f, 12f)),
			("Bear", 3, AnimalAI.AnimalSize.LARGE, 10, new Vector3(20f, 0f, -14f)) })
		{
			var a = Place(islands[0].g_AnimalGroup, name, at, typeof(AnimalInfo), typeof(AnimalAI), typeof(BoxCollider), typeof(Animator)).GetComponent<AnimalInfo>();
			a.tag = "ANIMAL"; a.hp = hp; a._collider = a.GetComponent<Collider>(); a._animalAI = a.GetComponent<AnimalAI>();
			a._animalAI.iAnimalIndex = index; a._animalAI._animalSize = size;
		}
		var rm = Root<ResearchManager>();
		Func<int, GameObject, string, Vector3, int, int, int, ResearchInfo> spot = (island, go, name, at, index, step, type) =>
		{
			go = go ?? new GameObject();
			go.name = name;
			go.transform.parent = islands[island - 1].transform;
			go.transform.localPosition = at;
			var info = go.AddComponent<ResearchInfo>();
			info.iResearchIndex = index; info.iResearchStep = step; info.iResearchType = type;
			Host.Fill(info);
			if (type == 2) Place(go, name + "Body", Vector3.zero, typeof(BoxCollider)).tag = "Research";
			else
			{
				go.tag = "Research";
				go.AddComponent<BoxCollider>().isTrigger = true;
				go.AddComponent<ResearchObject>()._researchInfo = info;
			}
			return info;
		};
		spot(1, null, "Research11_0", new Vector3(-10f, 0f, -10f), 11, 0, 1);
		spot(1, rm.g_ResearchCollider[11], "Research11_1", new Vector3(10f, 0f, -12f), 11, 1, 1);
		spot(2, null, "Research21_0", new Vector3(-10f, 0f, -10f), 21, 0, 1);
		spot(2, rm.g_ResearchCollider[21], "Research21_2", new Vector3(10f, 0f, -12f), 21, 2, 1);
		for (int k = 1; k <= 6; k++) spot(3, rm.g_ResearchCollider[30 + k], "Research31_" + k, new Vector3(4f * k, 0f, -10f), 31, -k, 1);
		spot(3, null, "Npc31", new Vector3(-6f, 0f, 6f), 31, 1, 2);
		spot(4, rm.g_Collider_CabinDoor41, "Research41_3", new Vector3(-10f, 0f, -10f), 41, 3, 1);
		spot(4, null, "Research42_4", new Vector3(10f, 0f, -10f), 42, 4, 1);
		spot(4, null, "Research43_0", new Vector3(12f, 0f, -4f), 43, 0, 1);
		spot(4, null, "Research44_0", new Vector3(14f, 0f, 2f), 44, 0, 1);
		spot(4, null, "Npc41", new Vector3(-6f, 0f, 6f), 41, 1, 2);
		var shark = Place(world, "Shark", new Vector3(start[0].x + 30f, -15.5f, start[0].z), typeof(UnityEngine.AI.NavMeshAgent), typeof(Animator),
			typeof(BoxCollider), typeof(FishAI)).GetComponent<FishAI>();
		shark.iAnimalIndex = 101; shark._transform = shark.transform; shark.t_Player = me.transform;
		for (int k = 1; k <= 2; k++) shark.lst_Path01.Add(Place(world, "SharkPath" + k, shark.transform.position + new Vector3(0f, 0f, 8f * k - 12f)).transform);
		Host.Fill(shark);
		var pool = Place(world, "ArrowPool", Vector3.zero, typeof(ObjectPool)).GetComponent<ObjectPool>();
		pool.g_Object = Enumerable.Range(0, 5).Select(i =>
		{
			var a = Place(pool.gameObject, "Arrow" + i, Vector3.zero, typeof(ArrowInfo), typeof(Rigidbody), typeof(BoxCollider)).GetComponent<ArrowInfo>();
			a._rigidBody = a.GetComponent<Rigidbody>(); a._collider = a.GetComponent<BoxCollider>();
			Host.Fill(a);
			a.gameObject.SetActive(false);
			return a.gameObject;
		}).ToArray();
		Button<ArrowJoystick>(Root<UIManager>().Obj_ArrowJoystick, b => b._arrowPool = pool);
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
		Root<GameManager>().Trs_PlayerParent.parent = me.transform; // the model's parent: the character and its build anchor go with the player
		Root<PlayerStatus>().transform.parent = me.transform; // it takes the player's trigger messages; not a root, DontDestroyOnLoad does not keep it
	}

	// the HUD's action and panel buttons start hidden (a target or the weapon shows one); the touch buttons carry the tag and
	// collider that the touch rays of CollectManager and AttackBTN compare; pick-up, run, jump, sleep and wake-up carry their scripts;
	// the item tooltip, with its labels, starts hidden; the sleep screen fills the HUD's gauges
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
		foreach (var l in new[] { ui.lbl_ItemName_Tooltip, ui.lbl_ItemDetail_Tooltip, ui.lbl_ItemOption_Tooltip }) l.transform.parent = ui.g_ItemTooltip.transform;
		ui.g_ItemTooltip.SetActive(false);
		foreach (var g in new[] { sleep._statusGauge_Temperature, sleep._statusGauge_Hungry, sleep._statusGauge_Fatigue }) UnityEngine.Object.DestroyImmediate(g.gameObject);
		sleep._statusGauge_Temperature = ui._statusGauge_Temperature; sleep._statusGauge_Hungry = ui._statusGauge_Hungry; sleep._statusGauge_Fatigue = ui._statusGauge_Fatigue;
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

	// the bag, closed at the start, opened from the main menu's button, with its closer; its tabs: the bag, the training slots' tab
	// (shown by training 104) and the costumes. The quick-slot frames sit on the HUD; the used-item marks start empty.
	static void Inventory(UIManager ui, UIInventory inv)
	{
		ui.g_Inventory = inv.gameObject;
		Common(ui.g_UIMainMenuBTN, UICommonBtn.BUTTON_TYPE.NORMAL, inv.gameObject, "BagBTN");
		Close(inv.gameObject, "BAG_CLOSE", "lock");
		var windows = new[] { Child(inv.gameObject, "BagWindow"), Child(inv.gameObject, "CostumeWindow") };
		windows[1].SetActive(false);
		Tab(inv.gameObject, "BagTab", 1, windows, inv.gameObject);
		inv.g_AddInventoryTap = new[] { Tab(inv.gameObject, "AddBagTab", 1, windows, inv.gameObject) };
		inv.g_CostumeInventoryTap = new[] { Tab(inv.gameObject, "CostumeTab", 2, windows, inv.gameObject) };
		foreach (var s in inv.g_QuickSlotInven) s.transform.parent = Root<UIQuickSlotManager>().transform;
		inv._UsedChk_ItemObj = new UIItemObj[20];
		foreach (var slot in inv._itemObj.Concat(inv._itemObj_Costume).Concat(inv._itemObj_QuickSlot)) slot.gameObject.AddComponent<BoxCollider>(); // touched
		inv.gameObject.SetActive(false);
	}

	// the craft menu (UICraft), closed, opened from the main menu (its On Click also slides it in) and slid out by its closer's tween
	// (On Finished: ComplteHideUI_CRAFT);
	// its material rows (weapons 3 a recipe, the others 2), a button a recipe (index, its materials' row) and the NEW badges, hidden
	static void CraftMenu(UIManager ui, UICraft craft)
	{
		ui.g_Craft = craft.gameObject;
		ui._tweenCraft = craft.gameObject.AddComponent<TweenPosition>();
		ui._tweenCraft.enabled = false;
		ui._tweenCraft.onFinished.Add(new EventDelegate(ui, "ComplteHideUI_CRAFT"));
		Common(ui.g_UIMainMenuBTN, UICommonBtn.BUTTON_TYPE.NORMAL, craft.gameObject, "CraftBTN").gameObject.AddComponent<UIButton>()
			.onClick.Add(new EventDelegate(ui, "OpenCraftUI"));
		Close(craft.gameObject, "CRAFT_CLOSE", "craft");
		craft.WeaponMatInfo = MatRows(craft.gameObject, "WeaponMat", 18);
		craft.EtcMatInfo = MatRows(craft.gameObject, "EtcMat", 18);
		var recipes = new[] { 1001, 1011, 1101, 1201, 1301, 1401 }.Select((w, i) => (w, i + 1))
			.Concat(new[] { 7001, 7003, 7006, 7007, 7009, 7021, 7023, 7027, 8001, 8003, 8006, 8008 }.Select((b, i) => (b, i + 1)))
			.Concat(new[] { (5001, 1), (5003, 2), (5004, 3), (5027, 4), (6031, 4), (5029, 5), (5081, 6), (6101, 9) });
		foreach (var (item, flow) in recipes) Widget<UICraftListBTN>(craft.gameObject, "Craft" + item, b => { b.index = item; b.iFlowNumber = flow; });
		foreach (var g in craft.g_NewImage02.Concat(craft.g_NewImage03)) g.SetActive(false);
		craft.gameObject.SetActive(false);
	}

	static UICraftMatInfo[] MatRows(GameObject menu, string name, int n)
	{
		return Enumerable.Range(0, n).Select(i => new UICraftMatInfo { Obj_EnableMatList = Child(menu, name + i + "On"), Obj_DisableMatList = Child(menu, name + i + "Off"),
			Lb_Amount = Child(menu, name + i + "Amount", typeof(UILabel)).GetComponent<UILabel>() }).ToArray();
	}

	// the build buttons (make; destroy the targeted building), the cook panel and the craft stand, loom and kiln panels, closed,
	// each opened by its UIOnEnableManager; the HUD's CRAFTING button opens the one UIManager.CraftBtnActive names (2-4)
	static void Stations(UIManager ui)
	{
		Widget<UIBuildBTN>(ui.g_BuildUIBTN, "BUILD_MAKE", b => b._buttonType = 1);
		Common(ui.gameObject, UICommonBtn.BUTTON_TYPE.BUILD_DESTROY);
		// cooking: the list slides in and out (On Finished: ComplteHideUI_GrillCook); a row a dish (campfire rows 0-2, grill all);
		// the cook buttons on the HUD's cook group, and a campfire's "done" button takes the food
		var cook = Root<UICookMng>();
		var cookPanel = Panel(ui.Obj_UIGrillCook, UIOnEnableManager.MANAGER_TYPE.COOK);
		ui.Obj_GrillCook_List.transform.parent = cookPanel.transform;
		ui._tweenCookList = ui.Obj_GrillCook_List.AddComponent<TweenPosition>();
		ui._tweenCookList.enabled = false;
		ui._tweenCookList.onFinished.Add(new EventDelegate(ui, "ComplteHideUI_GrillCook"));
		foreach (var k in new[] { UICommonBtn.BUTTON_TYPE.COOK, UICommonBtn.BUTTON_TYPE.GRILLCOOK })
			Common(ui.Obj_UICookBtnGroup, k, cookPanel);
		Sized(cook, "_UICookInfo", 5);
		int[] dishes = { 5007, 5008, 5009, 5015, 5016 };
		for (int i = 0; i < 5; i++)
		{
			var row = cook._UICookInfo[i];
			int n = i;
			row.iCookItemIndex = dishes[i];
			row.transform.parent = ui.Obj_GrillCook_List.transform;
			Sized(row, "Lb_MatAmount", Count(ItemTable.m_iGrillCookMatIndex, i));
			Widget<UICookBtn>(row.gameObject, "Cook" + dishes[i], b => { b.m_iCookIndex = n; b.m_iItemIndex = dishes[n]; });
			Tips(row.gameObject, "Cook" + dishes[i], ItemTable.m_iGrillCookMatIndex, i);
		}
		foreach (var done in cook.g_CookBTN_COMPLETE) { done.AddComponent<UICookReceiveBtn>()._UICookMng = cook; done.AddComponent<BoxCollider>(); }
		foreach (var b in cook.g_CookBTN_EMPTY.Concat(cook.g_CookBTN_START).Concat(cook.g_CookBTN_COMPLETE)) b.SetActive(false); // a targeted campfire shows one
		// the craft stand (7021): two tabs of recipe rows, each row's craft button; three making slots with receive and cancel
		var stand = Root<UICraftStandMng>();
		var standPanel = Panel(Child(stand.gameObject, "CraftStandPanel"), UIOnEnableManager.MANAGER_TYPE.CRAFT_STAND);
		Sized(stand, "CraftStandInfo_01", 7);
		Sized(stand, "CraftStandInfo_02", 8);
		var standLists = new[] { Child(standPanel, "StandList1", typeof(UICraftStandList)), Child(standPanel, "StandList2", typeof(UICraftStandList)) };
		for (int t = 1; t <= 2; t++)
		{
			standLists[t - 1].GetComponent<UICraftStandList>().TapIndex = t;
			Host.Fill(standLists[t - 1].GetComponent<UICraftStandList>());
			Tab(standPanel, "StandTab" + t, t, standLists);
			var rows = t == 1 ? stand.CraftStandInfo_01 : stand.CraftStandInfo_02;
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i].transform.parent = standLists[t - 1].transform;
				Sized(rows[i], "Lb_MatAmount", Count(t == 1 ? ItemTable.m_iCraftStandMatIndex_01 : ItemTable.m_iCraftStandMatIndex_02, i));
				Sized(rows[i], "lbl_AddMatAmount", Count(t == 1 ? ItemTable.m_iCraftStandSelectMat_01 : ItemTable.m_iCraftStandSelectMat_02, i));
				var btn = rows[i]._craftStandCraftBtn;
				btn.m_iTapIndex = t; btn.m_iCraftIndex = i + 1; btn.name = "Stand" + t + "_" + (i + 1);
				btn.gameObject.AddComponent<BoxCollider>();
				// the material list button, its list (closed) with a select button a material, and the row's fixed material icons
				var row = rows[i]; int flow = i + 1, tap = t;
				var select = t == 1 ? ItemTable.m_iCraftStandSelectMat_01 : ItemTable.m_iCraftStandSelectMat_02;
				var mats = Child(row.gameObject, btn.name + "Mats");
				var icons = Tips(row.gameObject, btn.name, t == 1 ? ItemTable.m_iCraftStandMatIndex_01 : ItemTable.m_iCraftStandMatIndex_02, i);
				Action<GameObject, UICraftStand_MatertialBTN.MaterialBtnType, int> mat = (p, k, n) =>
					Widget<UICraftStand_MatertialBTN>(p, btn.name + (n == 0 ? "List" : "Mat" + n), b =>
				{
					b._materialBtnType = k; b._iTapIndex = tap; b._iCraftFlowIndex = flow; b._iMatFlowIndex = n;
					b._craftStandCraftBtn = btn; b.g_MaterialList = mats; b.g_OtherMatIcon = icons;
					if (n > 0) b.gameObject.AddComponent<UI_Tooltip>()._itemIndex = select[flow - 1, n - 1];
				});
				mat(row.gameObject, UICraftStand_MatertialBTN.MaterialBtnType.MATERIAL_LIST_BTN, 0);
				for (int n = 1; n <= Count(select, i); n++) mat(mats, UICraftStand_MatertialBTN.MaterialBtnType.MATERIAL_LIST_SELECT_BTN, n);
				mats.SetActive(false);
			}
		}
		standLists[1].SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			int n = i;
			stand.CraftStandReceiveInfo[i].transform.parent = standPanel.transform;
			Widget<UICraftStandReceiveBtn>(stand.CraftStandReceiveInfo[i].gameObject, "StandReceive" + (i + 1), b => { b._BUTTON_TYPE = UICraftStandReceiveBtn.BUTTON_TYPE.RECEIVE; b.m_iReceiveIndex = n; });
			Widget<UICraftStandReceiveBtn>(stand.CraftStandReceiveInfo[i].gameObject, "StandCancel" + (i + 1), b => { b._BUTTON_TYPE = UICraftStandReceiveBtn.BUTTON_TYPE.CANCLE; b.m_iReceiveIndex = n; });
		}
		// the loom (7023): three tabs (their grids), a craft button a row; the hats (tab 2) and bags (tab 3, rows 4-5) show once
		// their recipe is had; NEW and made marks hidden; three making slots with receive and cancel
		var loom = Root<UILoomManager>();
		var loomPanel = Panel(Child(loom.gameObject, "LoomPanel"), UIOnEnableManager.MANAGER_TYPE.LOOM);
		Sized(loom, "_loomListGrid", 4);
		Sized(loom, "LoomInfo_01", 6); Sized(loom, "LoomInfo_02", 4); Sized(loom, "LoomInfo_03", 5);
		Sized(loom, 5, "g_CraftList02", "g_NewImage02", "g_CaftComplete02");
		Sized(loom, 6, "g_CraftList03", "g_NewImage03", "g_CaftComplete03");
		var loomLists = loom._loomListGrid.Skip(1).Select(g => g.gameObject).ToArray();
		var loomRows = new[] { loom.LoomInfo_01, loom.LoomInfo_02, loom.LoomInfo_03 };
		var loomMats = new[] { ItemTable.m_iLoomMatIndex_01, ItemTable.m_iLoomMatIndex_02, ItemTable.m_iLoomMatIndex_03 };
		for (int t = 1; t <= 3; t++)
		{
			int tab = t;
			loomLists[t - 1].transform.parent = loomPanel.transform;
			var list = loomLists[t - 1].AddComponent<UILoomList>();
			list._uiLoomManager = loom; list.TapIndex = t;
			Tab(loomPanel, "LoomTab" + t, t, loomLists);
			for (int i = 0; i < loomRows[t - 1].Length; i++)
			{
				int n = i + 1;
				loomRows[t - 1][i].transform.parent = loomLists[t - 1].transform;
				Sized(loomRows[t - 1][i], "Lb_MatAmount", Count(loomMats[t - 1], i));
				Widget<UILoomCraftBtn>(loomRows[t - 1][i].gameObject, "Loom" + t + "_" + n, b => { b.m_iTapIndex = tab; b.m_iCraftIndex = n; });
				Tips(loomRows[t - 1][i].gameObject, "Loom" + t + "_" + n, loomMats[t - 1], i);
			}
		}
		loomLists[1].SetActive(false); loomLists[2].SetActive(false);
		for (int i = 1; i < 6; i++)
		{
			if (i < 5) loom.g_CraftList02[i] = loom.LoomInfo_02[i - 1].gameObject;
			loom.g_CraftList03[i] = loom.LoomInfo_03[i - 1].gameObject;
		}
		foreach (var g in loom.g_CraftList02.Skip(1).Concat(loom.g_CraftList03.Skip(4)).Concat(loom.g_NewImage02).Concat(loom.g_NewImage03)
			.Concat(loom.g_CaftComplete02).Concat(loom.g_CaftComplete03)) g.SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			int n = i;
			loom.LoomReceiveInfo[i].transform.parent = loomPanel.transform;
			Widget<UILoomReceiveBtn>(loom.LoomReceiveInfo[i].gameObject, "LoomReceive" + (i + 1), b => { b._BUTTON_TYPE = UILoomReceiveBtn.BUTTON_TYPE.RECEIVE; b.m_iReceiveIndex = n; });
			Widget<UILoomReceiveBtn>(loom.LoomReceiveInfo[i].gameObject, "LoomCancel" + (i + 1), b => { b._BUTTON_TYPE = UILoomReceiveBtn.BUTTON_TYPE.CANCLE; b.m_iReceiveIndex = n; });
		}
		// the kiln (7027): a processing button an ore (named by its ingot), receive, cancel and add-coal buttons
		var kiln = Root<UIKilnManager>();
		var kilnPanel = Panel(Child(kiln.gameObject, "KilnPanel"), UIOnEnableManager.MANAGER_TYPE.KILN);
		Sized(kiln, "_UIKilnItemInfo", 3);
		Sized(kiln, 1, "Sprt_Mat", "Lb_MatAmount");
		for (int i = 0; i < 3; i++)
		{
			var k = kiln._UIKilnItemInfo[i];
			k._BUTTON_TYPE = UIKilnItemInfo.BUTTON_TYPE.PROCCESING; k.m_iproccesingIndex = i; k.name = "Kiln" + ItemTable.m_iKilnItemIndex[i];
			k.transform.parent = kilnPanel.transform;
			k.gameObject.AddComponent<BoxCollider>();
			Sized(k, "Lb_MatAmount", 1);
		}
		foreach (var t in new[] { UIKilnItemInfo.BUTTON_TYPE.RECEIVE, UIKilnItemInfo.BUTTON_TYPE.CANCLE, UIKilnItemInfo.BUTTON_TYPE.FUELCHARGE })
			Widget<UIKilnItemInfo>(kilnPanel, "Kiln" + t, b => b._BUTTON_TYPE = t);
		// the HUD's craft button carries UIBtnMng (its caption by the station) and starts hidden
		ui.Obj_UICraftBtn = ui.UIBtnMng_Craft.gameObject;
		ui.UIBtnMng_Craft._BUTTONTYPE = UIBtnMng.BUTTON_TYPE.CRAFT;
		Widget<UICommonBtn>(ui.Obj_UICraftBtn, "CRAFTING", b => { b._BUTTON_TYPE = UICommonBtn.BUTTON_TYPE.CRAFTING; b.A_ObjEnable = new[] { ui.g_Craft, standPanel, loomPanel, kilnPanel }; });
		ui.Obj_UICraftBtn.SetActive(false);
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
	// the research button (held while investigating) with its caption, and its gauge (closed); the boat buttons; the NPC talk button and
	// the talk box (closed) with its buttons and its name and text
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
		Widget<UIResearchBtn>(ui.Obj_UIResearchBtn, "RESEARCH").tag = "Research"; // held: the touch ray hits it
		var research = ui._researchManager;
		research.lbl_ResearchText.transform.parent = ui.Obj_UIResearchBtn.transform; // the button's caption
		research.sprite_RSCGaugeTypeA.transform.parent = research.g_RSCGaugeTypeA.transform; // the gauge, shown while investigating
		research.g_RSCGaugeTypeA.SetActive(false);
		Common(ui.Obj_UIShipBoarding, UICommonBtn.BUTTON_TYPE.SHIP_BOARDING);
		Common(ui.Obj_UIShipDroping, UICommonBtn.BUTTON_TYPE.SHIP_DROPING);
		Func<GameObject, UITalkBTN.TalkButtonType, GameObject> say = (p, k) => Widget<UITalkBTN>(p, k.ToString(), b => b._talkButtonType = k).gameObject;
		say(ui.Obj_UITalkBtn, UITalkBTN.TalkButtonType.TALK_START);
		talk.g_NextBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_NEXT);
		talk.g_ConfirmBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_CONFIRM);
		talk.g_CancelBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_CANCEL);
		talk.g_ExitBTN = say(talk.g_TalkBox, UITalkBTN.TalkButtonType.TALK_EXIT);
		foreach (var l in new[] { talk.lbl_TalkName, talk.lbl_TalkDetail }) l.transform.parent = talk.g_TalkBox.transform;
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

	// an object of the scene under another, at a position relative to it
	static GameObject Place(GameObject parent, string name, Vector3 at, params Type[] components)
	{
		var go = Child(parent, name, components);
		go.transform.localPosition = at;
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

	// a station's panel, closed, with its closer: opening it runs its manager's init (UIOnEnableManager)
	static GameObject Panel(GameObject panel, UIOnEnableManager.MANAGER_TYPE type)
	{
		var m = panel.AddComponent<UIOnEnableManager>();
		m._MANAGER_TYPE = type;
		Host.Fill(m);
		Close(panel, type + "_CLOSE", type == UIOnEnableManager.MANAGER_TYPE.COOK ? "cook" : "lock");
		panel.SetActive(false);
		return panel;
	}

	// a tab button (MenuTap): shows window `index` (1-based) of `windows`, and refreshes `inventory` if given
	static GameObject Tab(GameObject parent, string name, int index, GameObject[] windows, GameObject inventory = null)
	{
		return Widget<MenuTap>(parent, name, t => { t.iTapIndex = index; t.g_Window = windows; t.g_inventory = inventory; }).gameObject;
	}

	// a station row's material icons (NAMENeed1..), each showing its item's tooltip while pressed
	static GameObject[] Tips(GameObject row, string name, int[,] table, int i)
	{
		return Enumerable.Range(1, Count(table, i)).Select(n => Widget<UI_Tooltip>(row, name + "Need" + n, b => b._itemIndex = table[i, n - 1]).gameObject).ToArray();
	}

	// how many materials a recipe row of an item table names
	static int Count(int[,] table, int row) { return Enumerable.Range(0, table.GetLength(1)).Count(j => table[row, j] != 0); }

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
		if (item == 7001) Tagged(b._campFireGauge, "Fire").isTrigger = true; // the warmth PlayerStatus feels near a lit fire
		b._CheckCollider.tag = item >= 8000 ? "SHIP" : item == 7001 ? "CAMPFIRE" : "BUILD"; // the collider the player's targeting reads
		if (item >= 8000) b.gameObject.AddComponent<BoxCollider>().isTrigger = true; // the boat's deck: the player who steps on it may board
		return b.gameObject;
	}

	// a root of the level, also while its panel is closed
	public static T Root<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>() ?? Host.Find(typeof(T).Name)?.GetComponent<T>(); }

	public static void Sized(Component c, int n, params string[] fields) { foreach (string f in fields) Sized(c, f, n); }

	// A serialized array as the scene sized it: n elements, each a placeholder.
	public static void Sized(Component c, string field, int n)
	{
		FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), n));
		Host.Fill(c);
	}
}

// a pooled object's fade as its prefab plays it: from the start each time the object is shown
public class FadeOnShow : MonoBehaviour
{
	void OnEnable()
	{
		var fade = GetComponent<TweenAlpha>();
		fade.ResetToBeginning();
		fade.enabled = true;
	}
}
