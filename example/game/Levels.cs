// The scenes of the game, told to the engine stand-in's level loader: which of the game's components
// are each level's roots, and the values the scene files would have set that the boot needs.
using System;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Define()
	{
		Host.DefineLevel("Intro", new[] { typeof(IntroManager) });
		Host.DefineLevel("Lobby", new[] { typeof(Sound_EffectManager), typeof(BGM_Sound), typeof(Global), typeof(LobbyManager),
			typeof(GameStart), typeof(OptionManager) }, SetupLobby);
		Host.DefineLevel("Game", GameRoots, SetupGame);
	}

	public static readonly Type[] GameRoots = {
		typeof(Sound_EffectManager), typeof(BGM_Sound), typeof(ps_EffectManager), typeof(PlayerStatus), typeof(UIInventory),
		typeof(MyCharacter), typeof(GameManager), typeof(UIManager), typeof(ItemManager), typeof(BuildManager), typeof(UIHideManager),
		typeof(SystempPopup), typeof(DailyManager), typeof(TutorialManager), typeof(ResearchManager), typeof(UICookMng),
		typeof(UICraftStandMng), typeof(UILoomManager), typeof(UIKilnManager), typeof(UIQuickSlotManager), typeof(UITrainingManager),
		typeof(CollectManager), typeof(WeaponManager), typeof(FoodManager), typeof(EtcEquipManager), typeof(CostumeManager),
		typeof(LockManager), typeof(UIPhoneManager), typeof(UIResearchMng), typeof(UIArchievementsMng), typeof(UISleepManager),
		typeof(ShopManager), typeof(UITalkManager), typeof(UIBtnMng), typeof(UICraft), typeof(UIPlayerDeadMng)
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
		foreach (var pc in lobby._playerContainer) { pc.bLobbyState = true; Sized(pc, "_HairDesign", 4); Sized(pc, "Mat_Hair", 6); Sized(pc, "Mat_Skin", 6); }
		Sized(lobby, "_characterMeshRender_Skin", 2);
		Sized(lobby, "g_HairDesignSelectImage", 3);
		Sized(lobby, "g_HairColorSelectImage", 6);
		Sized(lobby, "g_SkinColorSelectImage", 6);
		Sized(lobby, "_HairColorMat", 6);
		Sized(lobby, "_SkinColorMat", 6);
		Sized(lobby, "g_GenderIcon", 2);
		Sized(lobby, "sprite_HairDesign_Man01", 3);
		Sized(lobby, "sprite_HairDesign_Woman02", 3);
		lobby._gameStart = Root<GameStart>();
		lobby.g_GameStartButton.SetActive(false);
		lobby.g_GameExitPopup.SetActive(false);
		lobby.g_UISelectCharacterDetail.SetActive(false);
		var start = Root<GameStart>();
		start._lobbyManager = lobby;
		start._startCollider = start.gameObject.AddComponent<BoxCollider>();
	}

	static void SetupGame()
	{
	}

	public static T Root<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	// A serialized array as the scene sized it: n elements, each a placeholder.
	public static void Sized(Component c, string field, int n)
	{
		FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), n));
		Host.Fill(c);
	}
}
