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
		lobby.g_Global = UnityEngine.Object.FindObjectsOfType<Global>().Last().gameObject; // the level's own, not one kept from an earlier lobby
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
		// PlayerStatus takes the player's trigger messages: it sits under the player, so DontDestroyOnLoad does not keep it (set last, as a root it fills the PlayerStatus fields)
		Root<PlayerStatus>().transform.parent = Root<MyCharacter>().transform;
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
