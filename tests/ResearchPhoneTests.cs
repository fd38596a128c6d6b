// G48-G58: boats, islands, research, NPCs, the phone and the tutorial.
using UnityEngine;
using Xunit;

/// <summary>
/// Joins the Engine collection declared in Play.cs, which has parallel runs turned off, so these
/// tests never overlap with SurvivalTests while both drive the same static Host and game statics.
/// </summary>
[Collection("Engine")]
public class ResearchPhoneTests
{
	// a saved game continued, the log cleared after the boot
	static void NewGame(System.Action save = null)
	{
		// LOGIN_INDEX is written before the caller's keys, so a caller can still override it;
		// Play.Continue then builds a fresh save folder and loads Lobby and then Game, each with
		// its first frame.
		Play.Continue(() => { LobbyManager.LOGIN_INDEX = 1; save?.Invoke(); });
		// Clearing the boot output means Play.Log, Play.Clean and the log count in G53 see only
		// what the test itself caused.
		Host.Log.Clear();
	}

	// where the player left his boat: on the water off island 1 (its save key: x,y,z,rx,ry,rz)
	const string Afloat = "-370,-14.5,-960,0,0,0";

	// a saved game continued with the boat its save key restores, the player at it
	static BuildInfo Boat(int index, System.Action save)
	{
		NewGame(save);
		// Array.Find returns null when no loaded BuildInfo has this Itemindex, and boat.name on
		// the next line then throws, so the save key the caller writes must restore that boat.
		var boat = System.Array.Find(Object.FindObjectsOfType<BuildInfo>(), b => b.Itemindex == index);
		Program.Walk(boat.name);
		return boat;
	}

	[Fact]
	public void G48_board_paddle_dock_and_leave_a_boat()
	{
		// Writing the boat's transform key before anything loads places boat 8001 at Afloat, on
		// the water off island 1.
		var boat = Boat(8001, () => BuildManager.BOAT_TRANSFORM_8001 = Afloat);
		// Walking onto the boat alone makes it the current BuildInfo and shows the boarding
		// button, before any click.
		Assert.Same(boat, BuildInfo.Current_BuildInfo);
		Assert.True(UIManager._uiManager.Obj_UIShipBoarding.activeSelf);

		Play.Click("SHIP_BOARDING");
		Assert.True(MyCharacter.m_bPlayerShipBoarding, Play.Log());
		Assert.Same(boat, MyCharacter.BuildInfo_MyShip);
		// Boarding raises the default speed from 5 by this boat's 3.7, giving 8.7 to three
		// decimals; the motor boat test expects 5 + 9.8 for boat 8008.
		Assert.Equal(5f + 3.7f, MyCharacter.m_fCharacterDefaultSpeed(), 3);
		Assert.True(UIManager._uiManager.Obj_UIShipDroping.activeSelf);

		MyCharacter._myCharacter.PlayBoatPadding();
		Assert.True(MyCharacter._myCharacter.bPaddFlag);
		// Arriving at island 3 both docks the boat and moves the respawn island from 1 to 3.
		Program.Walk("Island3"); // paddles over to island 3 and runs aground
		Assert.True(BuildManager.m_bShipDoking);
		Assert.Equal(3, Global.SAVE_MAP_INDEX);

		Play.Click("SHIP_DROPING");
		Assert.False(MyCharacter.m_bPlayerShipBoarding, Play.Log());
		Assert.False(BuildManager.m_bShipDoking);
		// GetBuildPosition reads the boat's saved spot after leaving it, not its spot in the
		// scene.
		var saved = BuildManager.GetBuildPosition(8001); // left where it landed, on the water
		Assert.Equal(-14.5f, saved.y);
		// The saved y keeps Afloat's -14.5, and the spot lies 0.5 to 5 units from island 3's
		// centre: beside the island, not on it and not back off island 1.
		Assert.InRange(Vector3.Distance(saved, Host.Find("Island3").transform.position), 0.5f, 5f);
		Host.Run(0.2f);
		// The player still stands at the boat, so 0.2 s later its trigger offers boarding again.
		Assert.True(UIManager._uiManager.Obj_UIShipBoarding.activeSelf);
		Play.Clean();
	}

	[Fact]
	public void G49_an_island_sets_the_respawn_island()
	{
		NewGame(() => { Global.SAVE_MAP_INDEX = 1; });
		var island = Host.Find("Island3").GetComponent<IslandCollider>();
		// A trigger from the shark's collider leaves the respawn island at 1, so only the player's
		// collider counts.
		Host.Trigger(island.gameObject, Host.Find("Shark").GetComponent<Collider>()); // not the player
		Assert.Equal(1, Global.SAVE_MAP_INDEX);
		Program.Walk("Island3");
		Assert.Equal(3, Global.SAVE_MAP_INDEX);
		// Entering island 3 wakes its animal, rock and pickup groups.
		Assert.True(island.g_AnimalGroup.activeSelf && island.g_RockGroup.activeSelf && island.g_PickObjectGroup.activeSelf);
		Program.Walk("Island5"); // on to island 5: island 3's groups sleep, and he starts on island 5 next time
		Assert.False(island.g_AnimalGroup.activeSelf || island.g_RockGroup.activeSelf || island.g_PickObjectGroup.activeSelf);
		Assert.Equal(5, Global.SAVE_MAP_INDEX);
		Play.Load("Game");
		// With SAVE_MAP_INDEX now 5, reloading Game puts the player at island 5's start position
		// instead of island 1's.
		Assert.Equal(new Vector3(615f, -10.26f, 834f), MyCharacter._myCharacter.transform.localPosition);
		Play.Clean();
	}

	// what the player last said (the floating text over his head): the label the pool showed last, faded out and hidden since or not
	static string Said()
	{
		var pool = UIManager._uiManager._ObjPool_PlayerText;
		// iObjectCount is private, so it is read by reflection; if the field were renamed,
		// GetField would return null and GetValue would throw.
		int next = (int)typeof(ObjectPool).GetField("iObjectCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pool);
		// The counter points at the next slot to hand out, so the last label shown sits one slot
		// back, wrapping at the end: with 5 labels and the counter at 0, (0 + 5 - 1) % 5 = 4.
		// Adding the length keeps the dividend from going negative.
		return pool.g_Object[(next + pool.g_Object.Length - 1) % pool.g_Object.Length].GetComponent<UILabel>().text;
	}

	// the level's reward list window
	static UIResearchItemList RewardList() { return UIManager._uiManager._researchManager.g_ResearchList.GetComponent<UIResearchItemList>(); }

	// walk onto the level's research spot and hold a finger on the RESEARCH button for a while
	static void Investigate(string spot, float seconds)
	{
		Program.Walk(spot);
		// Press holds the button down until the matching release. The gauge fills only while it is
		// held, and letting go early resets it, as the gauge test below shows.
		Program.Press("RESEARCH", true);
		Host.Run(seconds);
		Program.Press("RESEARCH", false);
	}

	[Fact]
	public void G50_investigate_a_research_spot()
	{
		// Tutorial step 10 comes before the research step, so the first investigation is refused.
		NewGame(() => TutorialManager.TUTORIAL_INDEX = 10);
		var list = RewardList();
		Investigate("Research11_0", 5f); // too early in the tutorial: the player refuses
		Assert.Equal("지금은 이럴 시간이 없어..", Said());
		Assert.False(list.gameObject.activeSelf);
		// The runtime index is raised to 11 while the level is running. After the successful
		// investigation, the saved step reads 12.
		TutorialManager.m_iTutorialIndex = 11;
		Investigate("Research11_0", 5f);
		Assert.True(list.gameObject.activeSelf, Play.Log());
		Assert.Equal(12, TutorialManager.TUTORIAL_INDEX);
		Assert.Equal(11, list._ItemListInfo[0].iItemIndex);
		// The list rows run in reward order; the first row is item 11 and the fourth is item 2101.
		Assert.Equal(2101, list._ItemListInfo[3].iItemIndex);

		// the cabin door opens with the storage key (item 41), which it uses up
		UIResearchMng.m_iResearch_ItemState[41] = 1;
		InventoryData.SetInventoryValue(5, "41,1,0");
		// 2.5 s of holding is enough for this spot; using the key moves research 41 to state 3,
		// empties slot 5 and switches off the door's collider.
		Investigate("Research41_3", 2.5f);
		Assert.Equal(3, UIResearchMng.RSC_STATE_INDEX_41);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[5]);
		Assert.False(GameManager._gameManager._researchManager.g_Collider_CabinDoor41.activeSelf);
		Play.Clean();
	}

	/// <summary>
	/// Each row's claim button is named by its iListFlowNum, not by its position in _ItemListInfo.
	/// </summary>
	static void Claim(UIResearchItemListInfo row) { Play.Click("RESEARCH_GET" + row.iListFlowNum); }

	[Fact]
	public void G51_claim_research_rewards_and_pay_gems()
	{
		NewGame(() => TutorialManager.TUTORIAL_INDEX = 12);
		// Both the runtime gem count and the saved one are set, so a purchase can be checked
		// against either.
		Global.m_iMyGem = Global.MY_GEM = 50;
		var list = RewardList();
		var popup = SystempPopup._systemPopup;
		Investigate("Research11_0", 5f);
		// Claiming the first two rows sets research 11 to state 1 and item states 11 and 12 to 1,
		// and puts 5 of item 5057 in the bag.
		Claim(list._ItemListInfo[0]);
		Claim(list._ItemListInfo[1]);
		Assert.Equal(1, UIResearchMng.RSC_STATE_INDEX_11);
		Assert.Equal(1, UIResearchMng.RSC_ITEM_STATE_11);
		Assert.Equal(1, UIResearchMng.RSC_ITEM_STATE_12);
		Assert.Equal(5, ItemData.GetItemIndex(5057));
		Play.Click("RESEARCH_LIST_CLOSE");

		Investigate("Research21_0", 5f);
		var suit = list._ItemListInfo[2];
		Assert.Equal(2001, suit.iItemIndex);
		Play.Click("RESEARCH_GEM3");
		Assert.True(popup.g_SystemPopup[1].activeSelf);
		// With 50 gems the purchase is refused: the confirm popup switches to SHOP_BUY_GO, and the
		// gems and the suit's item state are unchanged.
		Play.Click("_systemPopupConfirm1"); // 50 gems: refused, offered the shop
		Assert.Equal(SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO, popup._systemPopupConfirm[0]._popupConfirm);
		Assert.Equal(50, Global.MY_GEM);
		Assert.Equal(0, UIResearchMng.RSC_ITEM_STATE_23);

		// After SetGem(50), the same two clicks succeed: the gems end at 20, item state 23 becomes
		// 1, and the 2001 suit appears in the costume inventory.
		UIManager._uiManager.SetGem(50);
		Play.Click("RESEARCH_GEM3");
		Play.Click("_systemPopupConfirm1");
		Assert.Equal(20, Global.MY_GEM);
		Assert.Equal(1, UIResearchMng.RSC_ITEM_STATE_23);
		Assert.Contains(InventoryData.m_Inventory_Data_ItemDataCostume, s => s != null && s.StartsWith("2001,"));
		Play.Clean();
	}

	[Fact]
	public void G52_a_research_hint_after_a_watched_ad()
	{
		// Research 11 and 21 already started is what makes their memo entries and hint buttons
		// reachable from the phone.
		NewGame(() => { TutorialManager.TUTORIAL_INDEX = 14; UIResearchMng.RSC_STATE_INDEX_11 = UIResearchMng.RSC_STATE_INDEX_21 = 1; });
		var ui = UIManager._uiManager;
		Play.Click("PHONE");
		Play.Click("PHONE_MEMO");
		Play.Click("MEMO21");
		// The ad result is set to Skipped for this one click only; the finally block puts Finished
		// back even if the click throws, so later tests see finished ads.
		UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Skipped;
		try { Play.Click("RESEARCH_HINT_21"); }
		finally { UnityEngine.Advertisements.Advertisement.Answer = UnityEngine.Advertisements.ShowResult.Finished; }
		// A skipped ad shows no hint; a finished one on the next click shows hint 21 only, and
		// hint 11 needs its own click from memo 11.
		Assert.False(ui.g_UIResearch_Hint_21.activeSelf);
		Play.Click("RESEARCH_HINT_21");
		Assert.True(ui.g_UIResearch_Hint_21.activeSelf);
		Assert.False(ui.g_UIResearch_Hint_11.activeSelf);
		Play.Click("PHONE_BACK");
		Play.Click("MEMO11");
		Play.Click("RESEARCH_HINT_11");
		Assert.True(ui.g_UIResearch_Hint_11.activeSelf);
		Play.Clean();
	}

	// a lock panel opened as using its research item does (UIItemObj.SetEquip)
	static LockManager Lock(GameObject panel)
	{
		// Activating the panel is what the game does when the research item is used; GetComponent
		// returns null if the panel has no LockManager.
		panel.SetActive(true);
		return panel.GetComponent<LockManager>();
	}

	static void Dial(int line, int times)
	{
		// Each click turns that dial one step; the 0.4 s wait lets one turn finish before the next
		// click.
		for (int i = 0; i < times; i++) { Play.Click("LOCK11_LINE" + line); Host.Run(0.4f); }
	}

	[Fact]
	public void G53_dial_lock_11_opens_on_its_code_only()
	{
		// Research 11 at state 2 is the stage at which item 11 opens this lock.
		NewGame(() => UIResearchMng.RSC_STATE_INDEX_11 = 2);
		var list = RewardList();
		InventoryData.SetInventoryValue(7, "11,1,0");
		// The selected slot index tells the lock which bag slot to empty once it opens; the test
		// checks that slot 7 is empty at the end.
		LockManager.m_iCurrentSelectLockInvenIndex = 7; // the lock opened by using research item 11 in slot 7
		var lock11 = Lock(UIManager._uiManager.g_Research_Lock11);
		Dial(1, 3); // 3000: a wrong code stays locked
		Host.Run(2f);
		Assert.False(lock11.bLockClearState);
		// Three turns plus these nine make 12 turns of the first dial, which leaves it at 2, so a
		// dial wraps after 10 digits.
		Dial(1, 9); // 2000
		Dial(4, 7); // 2007
		Dial(2, 3); // 2307
		Dial(3, 3); // 2637, the last step turning two dials at once
		Assert.True(lock11.bLockClearState);
		// Assert.Single counts the log lines since the boot log was cleared, so a clear reported
		// once per turned dial would fail here.
		Assert.Single(Host.Log, l => l == "Log: matching success!!"); // cleared once, not once a dial
		Host.Run(2f);
		// Two seconds after opening, the lock panel closes and the reward list shows items 12 and
		// 6101, with the lock item's slot emptied.
		Assert.False(lock11.g_LockContainer.activeSelf);
		Assert.True(list.gameObject.activeSelf, Play.Log());
		Assert.Equal(12, list._ItemListInfo[0].iItemIndex);
		Assert.Equal(6101, list._ItemListInfo[1].iItemIndex);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[7]);
		Play.Clean();
	}

	[Fact]
	public void G53_item_lock_31_and_material_lock_41()
	{
		NewGame(() => UIResearchMng.RSC_STATE_INDEX_31 = 3);
		var list = RewardList();
		InventoryData.SetInventoryValue(9, "31,1,0");
		LockManager.m_iCurrentSelectLockInvenIndex = 9;
		// Item states 31 to 33 at 1 mark the three pieces as found; only piece 131 is actually put
		// in the bag, in slot 10.
		for (int i = 31; i <= 33; i++) UIResearchMng.m_iResearch_ItemState[i] = 1; // wolf pieces 131-133 picked up
		InventoryData.SetInventoryValue(10, "131,1,0");
		Lock(UIManager._uiManager.g_Research_Lock31).SetLockItem_31(0);
		Play.Click("LOCK31_ITEM4");
		// Item 4 of the lock needs item 6048. Without it, a toast is shown and item state 34 stays
		// 0.
		Assert.Equal("늑대 이빨이 없습니다", Play.Toast());
		Assert.Equal(0, UIResearchMng.RSC_ITEM_STATE_34);
		// SetItemAmountInventory adds to what is held. Here 2 of 6048 are added, and all of them
		// are used up once the five items are placed.
		InventoryData.SetItemAmountInventory(6048, 2);
		for (int i = 1; i <= 5; i++) Play.Click("LOCK31_ITEM" + i);
		// Placing the five items moves each one's state from 1 to 2 and empties slot 10, which
		// held piece 131.
		Assert.Equal(2, UIResearchMng.RSC_ITEM_STATE_31);
		Assert.Equal(2, UIResearchMng.RSC_ITEM_STATE_35);
		Assert.Equal(0, ItemData.GetItemIndex(6048));
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[10]);
		// Three seconds after the last item, the reward list opens with item 37, and slot 9, which
		// held lock item 31, is emptied.
		Host.Run(3f);
		Assert.True(list.gameObject.activeSelf, Play.Log());
		Assert.Equal(37, list._ItemListInfo[0].iItemIndex);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[9]);
		Play.Click("RESEARCH_LIST_CLOSE");
		Play.Click("LOCK31_CLOSE");

		// lock 41 takes 3 each of 6021, 6022 and 6096
		UIResearchMng.m_iResearch_State_Index[41] = 4;
		// The lock needs 3 of each material, but 6096 gets only 2, so paying is refused.
		InventoryData.SetItemAmountInventory(6021, 3); InventoryData.SetItemAmountInventory(6022, 3); InventoryData.SetItemAmountInventory(6096, 2);
		var lock41 = Lock(UIManager._uiManager.g_Research_Lock41); // as the opened safe does
		Play.Click("LOCK41_PAY");
		Assert.Equal("재료가 부족합니다", Play.Toast());
		// Material row 2 shows held against needed, 2/3, when paying fails.
		Assert.Equal("2/3", lock41.lbl_material41[2].text);
		Play.Click("LOCK41_CLOSE");
		// Adding one more 6096 makes 2 + 1 = 3; the panel is reopened so it counts the bag again.
		InventoryData.SetItemAmountInventory(6096, 1);
		Lock(UIManager._uiManager.g_Research_Lock41);
		Play.Click("LOCK41_PAY");
		// After 1.5 s the materials are used up and the reward list opens with item 46.
		Host.Run(1.5f);
		Assert.Equal(0, ItemData.GetItemIndex(6021));
		Assert.Equal(0, ItemData.GetItemIndex(6096));
		Assert.True(list.gameObject.activeSelf, Play.Log());
		Assert.Equal(46, list._ItemListInfo[0].iItemIndex);
		Play.Clean();
	}

	// the player walks up to the level's NPC and faces its body: the targeting offers the talk
	static ResearchInfo Npc(int index)
	{
		Program.Walk("Npc" + index);
		// One extra frame after the walk lets the targeting pick the NPC, so the talk button is
		// offered.
		Host.Frame();
		return Host.Find("Npc" + index).GetComponent<ResearchInfo>();
	}

	static void Talk(UITalkBTN.TalkButtonType kind, float wait)
	{
		// The talk buttons are named after the TalkButtonType values, and the wait gives the
		// dialogue time to type out.
		Play.Click(kind.ToString());
		Host.Run(wait);
	}

	[Fact]
	public void G54_talk_to_the_npcs_and_do_their_quests()
	{
		NewGame();
		var talk = Levels.Root<UITalkManager>();
		var fireman = Npc(31);
		Assert.Same(fireman, MyCharacter._myCharacter._currectReseachInfo);
		Assert.True(UIManager._uiManager.Obj_UITalkBtn.activeSelf);
		Talk(UITalkBTN.TalkButtonType.TALK_START, 1.8f);
		Assert.Equal("조나단", talk.lbl_TalkName.text);
		// 1.8 s into the text, 10 to 50 characters have been typed; two more seconds finish the
		// line and show Next.
		Assert.InRange(talk.lbl_TalkDetail.text.Length, 10, 50); // typed out halfway
		Host.Run(2f);
		Assert.StartsWith("이게 얼마만에", talk.lbl_TalkDetail.text);
		Assert.True(talk.g_NextBTN.activeSelf);
		Talk(UITalkBTN.TalkButtonType.TALK_NEXT, 4f);
		Assert.True(talk.g_ConfirmBTN.activeSelf);
		Talk(UITalkBTN.TalkButtonType.TALK_CONFIRM, 0f);
		// Confirming accepts the quest, so research 31 moves to state 1.
		Assert.Equal(1, UIResearchMng.RSC_STATE_INDEX_31);
		// Three stings are one short, since the next 3 + 1 = 4 complete the quest.
		InventoryData.SetItemAmountInventory(6052, 3); // one sting short: the quest stays open
		Talk(UITalkBTN.TalkButtonType.TALK_START, 2.5f);
		Assert.StartsWith("아직 독침이", talk.lbl_TalkDetail.text);
		Talk(UITalkBTN.TalkButtonType.TALK_EXIT, 0f);
		Assert.Equal(1, UIResearchMng.RSC_STATE_INDEX_31);
		InventoryData.SetItemAmountInventory(6052, 1);
		Talk(UITalkBTN.TalkButtonType.TALK_START, 2.5f);
		Talk(UITalkBTN.TalkButtonType.TALK_EXIT, 0f);
		// Completing the quest moves research 31 to state 2, uses up all the stings and switches
		// on research collider 36.
		Assert.Equal(2, UIResearchMng.RSC_STATE_INDEX_31);
		Assert.Equal(0, ItemData.GetItemIndex(6052));
		Assert.True(GameManager._gameManager._researchManager.g_ResearchCollider[36].activeSelf);

		Npc(41);
		Talk(UITalkBTN.TalkButtonType.TALK_START, 4f);
		Talk(UITalkBTN.TalkButtonType.TALK_NEXT, 4f);
		Talk(UITalkBTN.TalkButtonType.TALK_CONFIRM, 0f);
		Assert.Equal(1, UIResearchMng.RSC_STATE_INDEX_41);
		// Two of item 5015 complete NPC 41's quest. It moves to state 2, sets item state 41 and
		// puts the key somewhere in the bag.
		InventoryData.SetItemAmountInventory(5015, 2);
		Talk(UITalkBTN.TalkButtonType.TALK_START, 2.5f);
		Talk(UITalkBTN.TalkButtonType.TALK_EXIT, 0f);
		Assert.Equal(2, UIResearchMng.RSC_STATE_INDEX_41);
		Assert.Equal(1, UIResearchMng.RSC_ITEM_STATE_41);
		Assert.True(InventoryData.GetItemInventoryPosition(41) > 0);
		Assert.Equal(0, ItemData.GetItemIndex(5015));
	}

	[Fact]
	public void G55_open_and_close_the_phone()
	{
		NewGame(() => TutorialManager.TUTORIAL_INDEX = 1);
		var ui = UIManager._uiManager;
		var tm = GameManager._gameManager._tutorialManager;
		tm.g_SelectEffect_Phone.SetActive(true);
		Play.Click("PHONE");
		// Opening the phone turns off the joystick and hides the tutorial's highlight on the phone
		// button.
		Assert.False(GameManager.m_bJoystickState);
		Assert.False(tm.g_SelectEffect_Phone.activeSelf);
		Host.Run(1.2f);
		// After 1.2 s the phone has slid in to x = 380, checked to one decimal place.
		Assert.Equal(380f, ui.g_SmartPhone.transform.localPosition.x, 1);
		Play.Click("PHONE_CLOSE");
		Play.Click("PHONE_CLOSE"); // a second tap while it slides out changes nothing
		// The first tap turns the joystick back on. The second tap, while the phone slides out,
		// leaves everything as the first tap set it.
		Assert.True(GameManager.m_bJoystickState);
		Host.Run(2f);
		Assert.False(ui.g_SmartPhone.activeSelf);
		// Closing the phone at tutorial step 1 moves the saved step to 2, turns the phone
		// highlight back on and shows the mail icon's notice.
		Assert.Equal(2, TutorialManager.TUTORIAL_INDEX);
		Assert.True(tm.g_SelectEffect_Phone.activeSelf);
		Assert.True(ui._uiPhoneManager.g_NoticeImage_MailIcon.activeSelf);
		Play.Clean();
	}

	[Fact]
	public void G56_phone_mail_lists_the_missions()
	{
		// Tutorial step 5, with its saved counter at 3, is what the mission mail's progress line
		// reports as 3 of 5.
		NewGame(() => { TutorialManager.TUTORIAL_INDEX = 5; TutorialManager.TUTORIAL_VALUE_04 = 3; });
		var ui = UIManager._uiManager;
		var phone = ui._uiPhoneManager;
		Play.Click("PHONE");
		Play.Click("PHONE_MAIL");
		Assert.True(phone.g_PhoneMailList.activeSelf);
		Assert.False(phone.g_PhoneMain.activeSelf);
		Assert.True(phone.g_MailTalkList[1].activeSelf && phone.g_MailTalkList[2].activeSelf);
		var mails = phone._uiPhoneMailMng;
		// Mission detail rows are revealed up to the current step, so row 4 is shown and row 5 is
		// not.
		Assert.True(mails.g_MailDetailList02[4].activeSelf);
		Assert.False(mails.g_MailDetailList02[5].activeSelf);
		Assert.Equal("- 돌 획득 (3/5)", mails.lbl_MailDetail_TutorialDetail02[4].text);
		Play.Click("MAIL2");
		Assert.True(phone.g_phoneMail.activeSelf && phone.g_MailTalkListDetail[2].activeSelf);
		Play.Click("PHONE_MAILSEND");
		// Sending from the mail is always refused with a toast, and the view stays on the mail.
		Assert.Equal("요금이 미납되어 발신은 불가능합니다", Play.Toast());
		Play.Click("PHONE_BACK");
		Assert.True(phone.g_PhoneMailList.activeSelf);
		Assert.False(phone.g_MailTalkListDetail[2].activeSelf);
		Play.Clean();
	}

	[Fact]
	public void G57_phone_memo_lists_the_research_notes()
	{
		// The research states decide which memo entries appear: 11 at state 2, and 41 at state 4
		// with item state 42 set, while 21 has not started.
		NewGame(() => { TutorialManager.TUTORIAL_INDEX = 14; UIResearchMng.RSC_STATE_INDEX_11 = 2; UIResearchMng.RSC_STATE_INDEX_41 = 4; UIResearchMng.RSC_ITEM_STATE_42 = 1; });
		var ui = UIManager._uiManager;
		var phone = ui._uiPhoneManager;
		var memo = phone._uiPhoneMemoMng;
		Play.Click("PHONE");
		Play.Click("PHONE_MEMO");
		Assert.True(phone.g_PhoneMemoList.activeSelf);
		Assert.True(memo.g_MemoSubjectList[11].activeSelf && memo.g_MemoSubjectList[41].activeSelf);
		Assert.False(memo.g_MemoSubjectList[21].activeSelf);
		// Research 11 at state 2 reveals detail rows up to index 2.
		Assert.True(memo.g_MemoDetailList_Research11[2].activeSelf);
		Assert.False(memo.g_MemoDetailList_Research11[3].activeSelf);
		// With item state 42 at 1, only the first paper row of memo 41 is shown.
		Assert.True(memo.g_Research_Paper41_01[1].activeSelf);
		Assert.False(memo.g_Research_Paper41_01[2].activeSelf);
		Play.Click("MEMO11");
		Assert.True(phone.g_phoneMemo.activeSelf && phone.g_MemoListDetail[11].activeSelf);
		// PHONE_EXIT returns to the phone's main screen and closes the memo and its detail, unlike
		// PHONE_BACK, which returns to the list.
		Play.Click("PHONE_EXIT");
		Assert.True(phone.g_PhoneMain.activeSelf);
		Assert.False(phone.g_phoneMemo.activeSelf || phone.g_MemoListDetail[11].activeSelf);
		Play.Clean();
	}

	[Fact]
	public void G58_tutorial_steps_and_the_start_guide()
	{
		NewGame(() => TutorialManager.TUTORIAL_INDEX = 2);
		var tm = GameManager._gameManager._tutorialManager;
		Play.Click("PHONE");
		Play.Click("PHONE_MAIL");
		Play.Click("MAIL2");
		Play.Click("START_GUIDE");
		Assert.True(tm.g_StartGuideBlockImage.activeSelf);
		// The guide is still showing, so this close is ignored and the step stays at 2; 4 s later
		// the second title is up, and the same button closes it and moves the step to 3.
		Play.Click("START_GUIDE_CLOSE"); // before the guide has finished showing: ignored
		Assert.Equal(2, TutorialManager.TUTORIAL_INDEX);
		Host.Run(4f);
		Assert.True(tm.g_StartGuideTitle[1].activeSelf);
		Play.Click("START_GUIDE_CLOSE");
		Assert.False(tm.g_StartGuideBlockImage.activeSelf);
		Assert.Equal(3, TutorialManager.TUTORIAL_INDEX);

		// at step 5 the sky stands still until the first campfire
		TutorialManager.m_iTutorialIndex = TutorialManager.TUTORIAL_INDEX = 5;
		tm._skyboxManager.Paused = true;
		float clock = DailyManager.m_fSurvivalDateValue;
		var items = GameManager._gameManager._itemManager;
		// Each stone counts toward 5; four leave the label at 4/5 and the step at 5, and the fifth
		// moves the step to 6.
		for (int i = 0; i < 4; i++) items.GetItem(6011, 1);
		Assert.Equal(5, TutorialManager.TUTORIAL_INDEX);
		Assert.Equal(" 돌 획득 (4/5)", tm.lbl_TutorialDetail.text);
		items.GetItem(6011, 1);
		Assert.Equal(6, TutorialManager.TUTORIAL_INDEX);
		items.GetItem(5046, 1); items.GetItem(5046, 1);
		Assert.Equal(7, TutorialManager.TUTORIAL_INDEX);
		Host.Run(1f);
		// While the sky is paused, a second of play leaves the survival clock unchanged.
		Assert.Equal(clock, DailyManager.m_fSurvivalDateValue);
		var fire = Object.Instantiate(BuildManager._buildManager.g_Build[1]).GetComponent<BuildInfo>();
		// Building the campfire moves the step to 8 and unpauses the sky, so the clock runs again.
		fire.MakeBuild(true);
		Assert.Equal(8, TutorialManager.TUTORIAL_INDEX);
		Assert.False(tm._skyboxManager.Paused);
		Host.Run(1f);
		Assert.True(DailyManager.m_fSurvivalDateValue > clock);
		Play.Clean();
	}

	// ---- the rules and branches these jobs rest on ----

	[Fact]
	public void Boats_walking_away_hides_boarding_and_the_motor_boat_runs_on_its_motor()
	{
		var boat = Boat(8008, () => BuildManager.BOAT_TRANSFORM_8008 = Afloat);
		// Walking to the tree leaves the boat's trigger, which hides the boarding button.
		Program.Walk("Tree1"); // and out of its trigger
		Assert.False(UIManager._uiManager.Obj_UIShipBoarding.activeSelf);
		Program.Walk(boat.name);
		Play.Click("SHIP_BOARDING");
		Assert.Equal(5f + 9.8f, MyCharacter.m_fCharacterDefaultSpeed(), 3);
		// The motor boat has no paddle, so paddling leaves bPaddFlag off; PlayBoatMotor turns the
		// motor's z angle instead.
		MyCharacter._myCharacter.PlayBoatPadding(); // a motor boat has no paddle
		Assert.False(MyCharacter._myCharacter.bPaddFlag);
		MyCharacter._myCharacter.PlayBoatMotor(100f);
		Assert.NotEqual(0f, boat.t_Motor.localEulerAngles.z);
		Play.Click("SHIP_DROPING");
		// Leaving the motor boat writes its transform key.
		Assert.False(string.IsNullOrEmpty(BuildManager.BOAT_TRANSFORM_8008));
		Play.Clean();
	}

	[Fact]
	public void Research_letting_go_early_resets_the_gauge_and_the_broken_safe_refuses()
	{
		// Research 11 at state 1 puts the vines at spot 11_1.
		NewGame(() => { TutorialManager.TUTORIAL_INDEX = 12; UIResearchMng.RSC_STATE_INDEX_11 = 1; }); // the vines are there
		var mng = UIManager._uiManager._researchManager;
		Program.Walk("Research11_1");
		Program.Press("RESEARCH", true);
		Host.Run(2f);
		Assert.True(mng.sprite_RSCGaugeTypeA.fillAmount > 0.4f);
		Program.Press("RESEARCH", false);
		// Letting go after 2 s, with the gauge past 0.4, drops it straight back to 0 and leaves
		// collider 11 active.
		Assert.Equal(0f, mng.sprite_RSCGaugeTypeA.fillAmount);
		Assert.True(GameManager._gameManager._researchManager.g_ResearchCollider[11].activeSelf);

		UIResearchMng.m_iResearch_ItemState[42] = 1; // one blueprint piece of four
		Investigate("Research42_4", 5f);
		// One of four blueprint pieces is not enough: the safe refuses with a spoken line, and its
		// gauge stays at 0.
		Assert.Equal("수리가 필요해..", Said());
		Assert.Equal(0f, mng.sprite_RSCGaugeTypeA.fillAmount);
		Play.Clean();
	}

	[Fact]
	public void Research_rewards_and_the_key_wait_for_room_in_the_bag()
	{
		NewGame(() => { TutorialManager.TUTORIAL_INDEX = 12; UIResearchMng.RSC_STATE_INDEX_41 = 1; });
		// All 48 bag slots are filled with 100 of item 1001, so no reward has room.
		for (int i = 1; i <= 48; i++) InventoryData.SetInventoryValue(i, "1001,100,0");
		var list = RewardList();
		Investigate("Research11_0", 5f);
		Claim(list._ItemListInfo[1]);
		// A claim refused for lack of room leaves item state 12 at 0 and adds no 5057.
		Assert.Equal("공간이 부족합니다", Play.Toast());
		Assert.Equal(0, UIResearchMng.RSC_ITEM_STATE_12);
		Assert.Equal(0, ItemData.GetItemIndex(5057));

		// SetItemIndex sets the steak count directly. The quest was accepted at boot, with
		// research 41 at state 1.
		ItemData.SetItemIndex(5015, 2); // two coconut steaks, but no room for the key
		Npc(41);
		Talk(UITalkBTN.TalkButtonType.TALK_START, 2.5f);
		Talk(UITalkBTN.TalkButtonType.TALK_EXIT, 0f);
		// The key has no room, so the quest does not complete: research 41 stays at 1 and both
		// steaks are kept.
		Assert.Equal("가방에 공간이 부족합니다", Play.Toast());
		Assert.Equal(1, UIResearchMng.RSC_STATE_INDEX_41);
		Assert.Equal(2, ItemData.GetItemIndex(5015));
		Play.Clean();
	}
}
