// G1-G2: the intro, and the lobby's boot from the save.
using UnityEngine;
using Xunit;

/// <summary>
/// The Engine collection makes xUnit run these tests one after another rather than in parallel,
/// because every test works on shared static game state and a single loaded level.
/// </summary>
[Collection("Engine")]
public class BootTests
{
	[Fact]
	public void G1_intro_counts_the_notice_and_loads_the_lobby()
	{
		Play.NewSave(() => IntroManager.NoticeCnt = 2);
		Play.Load("Intro");
		var intro = Levels.Root<IntroManager>();
		// One second into the intro the company title is up, and the notice text has not appeared.
		Host.Run(1f);
		Assert.True(intro.g_ConpanyTitle.activeSelf);
		Assert.False(intro.g_NoticeText.activeSelf); // the third launch: no notice
		// RunUntil returns false if the Lobby level is not current within 5 seconds, so the assert
		// fails on a hang instead of waiting forever.
		Assert.True(Host.RunUntil(() => Host.CurrentLevel == "Lobby", 5f));
		Assert.Equal(3, IntroManager.NoticeCnt);
	}

	[Fact]
	public void G2_lobby_loads_the_save_into_the_statics()
	{
		// A returning save with no game over: the lobby copies the save keys into the statics,
		// TUTORIAL_INDEX into m_iTutorialIndex and INVENTORY_DATA_03 into inventory slot 3.
		Play.NewSave(() => { Global.GAME_OVER = 0; LobbyManager.LOGIN_INDEX = 1; TutorialManager.TUTORIAL_INDEX = 5; InventoryData.INVENTORY_DATA_03 = "5001,7"; });
		Play.Load("Lobby");
		Assert.Equal(5, TutorialManager.m_iTutorialIndex);
		Assert.Equal("5001,7", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.False(Levels.Root<LobbyManager>().bCharacterSelectEnable);
	}

	[Fact]
	public void G2_lobby_after_a_game_over_wipes_the_save()
	{
		// With GAME_OVER at 1 the lobby wipes progress. The map index goes back to 1, the login
		// index to 0, slot 3 is emptied and character select is allowed again.
		Play.NewSave(() => { Global.GAME_OVER = 1; LobbyManager.LOGIN_INDEX = 1; InventoryData.INVENTORY_DATA_03 = "5001,7"; });
		Play.Load("Lobby");
		// The wipe is not finished when Load returns; it needs a second of running.
		Host.Run(1f);
		// The host log is the failure message, so a broken wipe shows what the lobby did.
		Assert.True(0 == Global.GAME_OVER, string.Join("\n", Host.Log));
		Assert.Equal(1, Global.SAVE_MAP_INDEX);
		Assert.Equal(0, LobbyManager.LOGIN_INDEX);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.True(Levels.Root<LobbyManager>().bCharacterSelectEnable);
	}
}
