// G3-G9: from the lobby into the game (continue, pick and customise a character, cancel, new game, quit),
// and the Game level's boot restoring the world from the save.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the lobby and the Game level through the shared engine host. Each test seeds a save with
/// Play.NewSave or Play.Continue, loads a level, and feeds taps, clicks, keys and game time through
/// Host. It then checks static save fields and UI objects. Picked builds on Lobby(0) plus a tap on
/// Character1, and Click pairs a press with one frame. The managers keep their state in statics, so
/// each test sets the save fields it relies on before loading. The Engine collection keeps xUnit
/// from running these tests alongside others that share the host.
/// </summary>
[Collection("Engine")]
public class LobbyToGameTests
{
	/// <summary>
	/// Seeds a save with no game over and no character chosen, loads the lobby and runs four
	/// seconds before handing back its root manager. In these tests LOGIN_INDEX 1 behaves as an
	/// existing save (G3) and 0 as none.
	/// </summary>
	static LobbyManager Lobby(int login)
	{
		Play.NewSave(() => { Global.GAME_OVER = 0; LobbyManager.LOGIN_INDEX = login; LobbyManager.PLAYER_CHAR_INDEX = 0; });
		Play.Load("Lobby");
		Host.Run(4f);
		return Levels.Root<LobbyManager>();
	}

	/// <summary>
	/// The frame after the click lets the handler's effects show before the caller asserts.
	/// </summary>
	static void Click(string button)
	{
		Play.Click(button);
		Host.Frame();
	}

	/// <summary>
	/// Starts from no save, because over a save a tap picks nothing, as the locked-character test
	/// shows.
	/// </summary>
	static LobbyManager Picked()
	{
		var lobby = Lobby(0);
		Host.Tap(Host.Find("Character1"));
		Host.Frame();
		return lobby;
	}

	[Fact]
	public void G3_title_tap_loads_the_saved_game()
	{
		var lobby = Lobby(1);
		Play.Send(Levels.Root<GameStart>(), "OnClick");
		// By 3.5 s the loading label is up; the switch to Game then comes within ten more seconds.
		Host.Run(3.5f);
		Assert.StartsWith("저장된 데이터를 불러오는중", lobby.lbl_LoadData.text);
		Assert.True(Host.RunUntil(() => Host.CurrentLevel == "Game", 10f));
	}

	[Fact]
	public void G4_touching_a_character_picks_him()
	{
		var lobby = Picked();
		Assert.Equal(LobbyCharacter.CharacterName.Length, lobby._lobbyCharacter.Length); // one a character the game has data for
		// Picking the first character moves all four indexes from the 0 that Lobby seeded to 1.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { LobbyManager.PLAYER_CHAR_INDEX, LobbyManager.PLAYER_HAIR_INDEX, LobbyManager.PLAYER_HAIRCOLOR_INDEX, LobbyManager.PLAYER_SKIN_INDEX });
		Assert.Equal("로버트", lobby.lbl_CharacterName.text);
		Assert.True(lobby.g_UISelectCharacterDetail.activeSelf);
	}

	[Fact]
	public void G5_customise_hair_style_hair_colour_and_skin()
	{
		var lobby = Picked();
		Click("CHAR_CUSTOM_HAIR_03");
		Click("CHAR_CUSTOM_HAIRCOLOR_04");
		Click("CHAR_CUSTOM_SKINCOLOR_06");
		Assert.Equal(new[] { 3, 4, 6 }, new[] { LobbyManager.PLAYER_HAIR_INDEX, LobbyManager.PLAYER_HAIRCOLOR_INDEX, LobbyManager.PLAYER_SKIN_INDEX });
		// Colour 4 lands on _HairColorMat[3] and skin 6 on g_SkinColorSelectImage[5], because
		// those arrays count from zero while the indexes start at 1.
		Assert.Same(lobby._HairColorMat[3], lobby._playerContainer[0]._HairDesign[3].sharedMaterial);
		Assert.True(lobby.g_SkinColorSelectImage[5].activeSelf);
	}

	[Fact]
	public void G6_cancel_resets_the_selection()
	{
		var lobby = Picked();
		Click("CHACACTER_CANCEL");
		Assert.False(lobby.g_HairDesignSelectImage[0].activeSelf);
		Assert.True(lobby._lobbyCharacter[0]._collider.enabled);
		// Cancel clears the hair highlight, makes the character tappable again and fades the
		// detail panel to alpha 0.
		Assert.Equal(0f, lobby._tweenAlphaCharacterDetail.to);
	}

	[Fact]
	public void G7_select_starts_a_new_game()
	{
		Picked();
		Click("CHACACTER_SELECT");
		// Selecting with no save sets LOGIN_INDEX to 1 before the Game level loads.
		Assert.Equal(1, LobbyManager.LOGIN_INDEX);
		Assert.True(Host.RunUntil(() => Host.CurrentLevel == "Game", 3f));
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void G8_escape_then_OK_quits()
	{
		var lobby = Lobby(0);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(lobby.g_GameExitPopup.activeSelf);
		Click("EXIT_GAME");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void G9_the_game_restores_a_campfire_a_running_craft_and_a_worn_shirt()
	{
		Play.Continue(() =>
		{
			// Seeds a continued run on map 3 with a campfire, a craft stand running two of item
			// 1002, and a worn inner shirt. A transform string's first three numbers are the
			// position read back below, (3,0,4).
			Global.GAME_OVER = 0; LobbyManager.LOGIN_INDEX = 1; LobbyManager.PLAYER_CHAR_INDEX = 1; Global.SAVE_DATA = 1; Global.SAVE_MAP_INDEX = 3;
			BuildManager.BUILD_TRANSFORM_7001_01 = "3,0,4,0,90,0";
			BuildManager.BUILD_TRANSFORM_7021 = "-5,0,2,0,0,0";
			UICraftStandMng.CRAFTING_INDEX_7021_01 = 1002;
			UICraftStandMng.CRAFTING_AMOUNT_7021_01 = 2;
			PlayerEquipManager.INSHIRT_EQUIP_DATA = "2201,80,1";
		});
		BuildInfo fire = BuildManager._CompleteBuildObject_Campfire[0];
		Assert.Equal(7001, fire.Itemindex);
		Assert.Equal(new Vector3(3, 0, 4), fire.transform.localPosition);
		// The stand saved as 7021 is restored at index 21 of the completed-build array.
		Assert.Equal(7021, BuildManager._CompleteBuildObject[21].Itemindex);
		Assert.Equal("2201,80,1", PlayerEquipManager.m_InShirtEquipData);
		// Just after the boot the craft is unfinished; after 10.5 s it reads complete.
		Assert.Equal(0, UICraftStandMng.CRAFTING_COMPLETE_7021_01);
		Host.Run(10.5f);
		Assert.Equal("75, -131", MyCharacter._myCharacter.lbl_CharacterCoordinates.text); // map 3's start, halved
		Assert.Equal(1, UICraftStandMng.CRAFTING_COMPLETE_7021_01);
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void Title_tap_without_a_save_waits_for_a_character()
	{
		var lobby = Lobby(0);
		Play.Send(Levels.Root<GameStart>(), "OnClick");
		// Eight seconds is well past the 3.5 s at which G3's loading text shows, so a hidden label
		// means no load began.
		Host.Run(8f);
		Assert.Equal("Lobby", Host.CurrentLevel);
		Assert.False(lobby.lbl_LoadData.gameObject.activeSelf);
	}

	[Fact]
	public void The_locked_character_is_refused_and_none_is_picked_over_a_save()
	{
		var lobby = Lobby(0);
		Host.Tap(Host.Find("Character2"));
		Host.Frame();
		Assert.Equal(0, LobbyManager.PLAYER_CHAR_INDEX);
		Assert.Equal("[로버트]의 엔딩 후 선택가능합니다", GlobalToast.Instance.lbl_Msg.text);
		Assert.True(GlobalToast.Instance.oGlobalToast.activeSelf);

		// Reloading with LOGIN_INDEX 1 means the same tap that G4 accepts now leaves the index at
		// 0.
		Lobby(1);
		Host.Tap(Host.Find("Character1"));
		Host.Frame();
		Assert.Equal(0, LobbyManager.PLAYER_CHAR_INDEX);
	}

	[Fact]
	public void Escape_toggles_the_exit_popup_in_the_game_too()
	{
		Play.NewSave();
		Play.Load("Game");
		// The Game level has its own exit popup under UIManager, and a second Escape closes it
		// without quitting.
		var popup = Levels.Root<UIManager>().g_GameExitPopup;
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(popup.activeSelf);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(popup.activeSelf);
		Assert.False(Host.QuitRequested);
	}

	[Fact]
	public void The_game_dresses_the_chosen_character_and_costume_and_restores_a_finished_craft()
	{
		Play.NewSave(() =>
		{
			// Character index 2 loads the WOMAN02 player prefab under Trs_PlayerParent.
			LobbyManager.PLAYER_CHAR_INDEX = 2;
			PlayerEquipManager.COSTUME_EQUIP_DATA = "2001,1,1";
			BuildManager.BUILD_TRANSFORM_7021 = "-5,0,2,0,0,0";
			UICraftStandMng.CRAFTING_INDEX_7021_01 = 1002;
			UICraftStandMng.CRAFTING_AMOUNT_7021_01 = 1;
			// A craft saved as complete shows a full 1/1 gauge within a second of the load.
			UICraftStandMng.CRAFTING_COMPLETE_7021_01 = 1;
		});
		Play.Load("Game");
		var gm = GameManager._gameManager;
		Assert.Equal("PlayerObject_WOMAN02_1(Clone)", gm.g_TempPlayerObject.name);
		Assert.Equal(gm.Trs_PlayerParent, gm.g_TempPlayerObject.transform.parent);
		var slot = Levels.Root<UICraftStandMng>().CraftStandReceiveInfo[0];
		Host.Run(1f);
		Assert.Equal("1/1", slot.Lb_ReceiveGauge.text);
		Assert.Contains("제작완료", slot.Lb_CraftItemName.text);
	}

	[Fact]
	public void A_new_game_after_giving_up_starts_from_the_new_save()
	{
		Play.Continue(() => { Global.GAME_OVER = 0; LobbyManager.LOGIN_INDEX = 1; LobbyManager.PLAYER_CHAR_INDEX = 1; LobbyManager.m_bStartFlag = false; }); // the run's first lobby
		// A drop of 1000 HP kills the player and opens the dead popup.
		PlayerStatus.Instance.SetHP(-1000, "굶주림", 0);
		Assert.True(Host.RunUntil(() => Levels.Root<UIManager>().Obj_UIDeadPopup.activeSelf, 3f));
		Click("GIVE_UP");
		// Giving up asks for confirmation, and the confirm sends the game back to the lobby.
		Play.Click("_systemPopupConfirm0");
		Assert.True(Host.RunUntil(() => Host.CurrentLevel == "Lobby", 1f));
		Host.Run(4f);
		Host.Tap(Host.Find("Character1"));
		Host.Frame();
		Click("CHACACTER_SELECT");
		Assert.True(Host.RunUntil(() => Host.CurrentLevel == "Game", 3f));
		Host.Frame();
		var ps = PlayerStatus.Instance;
		var ui = Levels.Root<UIManager>();
		Assert.Same(ps, Levels.Root<MyCharacter>()._playerStatus);
		Assert.Equal(PlayerInfo.GetStartHP(), ps.fCurrentHP);
		// Every status, and the hunger gauge's fill times 100, start between 99.9 and 100, so the
		// new game reads the new save and not the run that died.
		Assert.All(new[] { ps.m_fStatus_Hungry, ps.m_fStatus_Temperature, ps.m_fStatus_Fatigue, ui._statusGauge_Hungry.sprite_Gauge.fillAmount * 100 }, v => Assert.InRange(v, 99.9f, 100f));
		Assert.Equal(1f, ui._statusGauge_HP[2].sprite_Gauge.fillAmount);
		Host.Run(10f);
		// Ten seconds on, hunger, its saved copy and the temperature gauge have all fallen below
		// full, which shows the status ticks run again.
		Assert.True(ps.m_fStatus_Hungry < 100f && PlayerStatus.PLYAER_HUNGRY < 100f && ui._statusGauge_Temperature.sprite_Gauge.fillAmount < 1f);
		Play.Clean();
	}
}
