// G34-G47: the inventory, crafting and the stations.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Shares the Engine collection so these tests never overlap with the other engine tests on the
/// static state.
/// </summary>
[Collection("Engine")]
public class CraftingTests
{
	// The Game level with items in the bag; `slots` are "position=item data".
	static UIInventory Game(params string[] slots)
	{
		// The save only sets HP; the statics below are reset by hand because static state from an
		// earlier test would otherwise carry into this one.
		Play.NewSave(() => PlayerStatus.PLYAER_HP = 100f);
		MyCharacter.m_bCharacterDeadState = false;
		TutorialManager.m_iTutorialIndex = 14;
		UIInventory.m_iInventoryBagLevel = 0;
		System.Array.Clear(UITrainingManager.m_iTrainingLevel);
		// Fresh arrays replace whatever an earlier test left behind: 49 bag entries and 25 costume
		// entries.
		InventoryData.m_Inventory_Data_ItemData = new string[49];
		InventoryData.m_Inventory_Data_ItemDataCostume = new string[25];
		// Each slot string is split at '='. For "2=5001,3", position 2 gets the data "5001,3".
		foreach (var s in slots)
		{
			var kv = s.Split('=');
			InventoryData.SetInventoryValue(int.Parse(kv[0]), kv[1]);
		}
		// The saved item counts are zeroed so the counts rebuilt after the load start from
		// nothing.
		for (int i = 0; i < ItemData.m_iItemData_SaveCount_5000.Length; i++) ItemData.m_iItemData_SaveCount_5000[i] = 0;
		for (int i = 0; i < ItemData.m_iItemData_SaveCount_6000.Length; i++) ItemData.m_iItemData_SaveCount_6000[i] = 0;
		Play.Load("Game");
		var inv = Levels.Root<UIInventory>();
		foreach (var data in slots.Select(s => s.Split('=')[1]))	// the ITEM_DATA_* counts, as the lobby loads them
		{
			// Only items of types 13 and 2 get a count. Each adds the amount parsed from its data;
			// for "6006,4" the count of 6006 goes up by 4.
			int item = InventoryData.GetItemIndexParse(data), type = ItemTable.GetItemType(item);
			if (type == 13 || type == 2) ItemData.SetItemIndex(item, ItemData.GetItemIndex(item) + InventoryData.GetItemDurabilityParse(data));
		}
		// Half a second lets the level's start-up run; the log is then cleared so Play.Log shows
		// only what the test itself caused.
		Host.Run(0.5f);
		Host.Log.Clear();
		return inv;
	}

	[Fact]
	public void G34_inventory_shows_icons_per_tab_and_the_equip_panel()
	{
		// Slot 1 holds an equipped weapon at 80 durability (trailing 1), slot 2 a stack of 3, and
		// slot 101 lands in the first costume slot.
		var inv = Game("1=1001,80,1", "2=5001,3", "101=2001,1");
		// The inventory window starts hidden, and the bag button opens it and fills its icons.
		Assert.False(inv.gameObject.activeSelf);
		Play.Click("BagBTN");
		Assert.True(inv._itemObj[1].gameObject.activeSelf, Play.Log());
		Assert.Equal("1001", inv._itemObj[1].sprite_itemImage.spriteName);
		// A weapon's label shows its durability as a percent, while a stack shows a plain count.
		Assert.Equal("80%", inv._itemObj[1].lbl_itemCount.text);
		Assert.Equal("3", inv._itemObj[2].lbl_itemCount.text);
		Assert.True(inv._itemObj_Costume[0].gameObject.activeSelf);
		// The equipped flag in slot 1 makes slot 1 the equipped weapon's index, and slot 48
		// carries a copy of its data.
		Assert.Equal(1, WeaponManager.m_iEquipedWeaponInvenIndex);
		Assert.Equal("1001,80,1", inv._itemObj[48].m_ItemData);
		Assert.False(inv._itemObj[3].gameObject.activeSelf);

		// Switching to the costume tab swaps the two windows, but the bag icons stay active.
		Play.Click("CostumeTab");
		Assert.False(Host.Find("BagWindow").activeSelf);
		Assert.True(Host.Find("CostumeWindow").activeSelf);
		Assert.True(inv._itemObj[1].gameObject.activeSelf, Play.Log());
		Play.Clean();
	}

	[Fact]
	public void G35_equip_from_the_quick_slot_and_by_double_tap_in_the_bag()
	{
		// Slot 2 starts as the equipped weapon, so equipping slot 1 must also move the flag away
		// from it.
		var inv = Game("1=1001,80", "2=1011,100,1", "3=2201,50");
		var hand = MyCharacter._myCharacter._weaponManager;
		GameObject Held(string item) => System.Array.Find(hand.g_WeaponRight, w => w.name == item);	// the hand's weapons, named by item
		// The inventory is opened and closed once so its slots are set up before the quick slot is
		// clicked.
		inv.gameObject.SetActive(true);
		inv.gameObject.SetActive(false);
		// Quick slot 0 mirrors slot 1. The click stores the data without the flag as the equipped
		// weapon, sets the flag on slot 1, clears it on slot 2 to "1011,100,0" and swaps the
		// weapon held in the hand.
		Play.Send(inv._itemObj_QuickSlot[0], "OnClick");
		Assert.Equal("1001,80", PlayerEquipManager.WEAPON_EQUIP_DATA);
		Assert.Equal("1001,80,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("1011,100,0", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.True(Held("1001").activeSelf, Play.Log());
		Assert.False(Held("1011").activeSelf);

		inv.gameObject.SetActive(true);
		// Two clicks 0.1 seconds apart count as a double tap in the bag and equip the shirt from
		// slot 3.
		Play.Send(inv._itemObj[3], "OnClick");
		Host.Run(0.1f);
		Play.Send(inv._itemObj[3], "OnClick");
		Host.Run(0.1f);
		Assert.Equal("2201,50", PlayerEquipManager.INSHIRT_EQUIP_DATA);
		Assert.Equal(3, InventoryData.GetInventoryItemUsedCheck(3));
		Assert.Equal(3, WeaponManager.m_iEquipedInShirtsInvenIndex);
	}

	[Fact]
	public void G35_on_a_boat_nothing_is_equipped()
	{
		var inv = Game("1=1001,80");
		// The finally block puts the boarding flag back even if the click throws, so the flag
		// cannot leak into later tests.
		MyCharacter.m_bPlayerShipBoarding = true;
		try { Play.Send(inv._itemObj_QuickSlot[0], "OnClick"); }
		finally { MyCharacter.m_bPlayerShipBoarding = false; }
		// While boarding, the click changes neither the equip data nor the slot, and only the
		// refusal toast appears.
		Assert.Equal("", PlayerEquipManager.WEAPON_EQUIP_DATA);
		Assert.Equal("1001,80", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("배에 탑승 중일 때는 불가능합니다", GlobalToast.Instance.lbl_Msg.text);
	}

	[Fact]
	public void G36_a_long_press_shows_the_item_tooltip()
	{
		var inv = Game("2=1001,80");
		inv.gameObject.SetActive(true);
		var ui = UIManager._uiManager;
		// Pressing slot 2 shows selection frame 1 at once, but the tooltip needs the press held
		// for a moment.
		Play.Send(inv._itemObj[2], "OnPress", true);
		Assert.True(inv.g_EquipSelect[1].activeSelf);
		Host.Run(0.5f);
		Assert.True(ui.g_ItemTooltip.activeSelf, Play.Log());
		Assert.Equal(ItemTable.GetItemName(1001), ui.lbl_ItemName_Tooltip.text);
		Assert.Contains("80%", ui.lbl_ItemOption_Tooltip.text);
		// Releasing the press hides both the tooltip and the selection frame.
		Play.Send(inv._itemObj[2], "OnPress", false);
		Assert.False(ui.g_ItemTooltip.activeSelf);
		Assert.False(inv.g_EquipSelect[1].activeSelf);
	}

	[Fact]
	public void G36_a_station_material_icon_shows_its_tooltip_while_pressed()
	{
		// These are the materials the stand 7021 build needs; the test then presses the first
		// material icon of row 1 at the stand.
		Game("1=6001,5", "2=6002,5");
		Aim(Place(7021));
		Play.Click("CRAFTING");
		var ui = UIManager._uiManager;
		// The tooltip names the material that ItemTable lists first for that row,
		// m_iCraftStandMatIndex_01[0, 0].
		Program.Press("Stand1_1Need1", true);
		Assert.True(ui.g_ItemTooltip.activeSelf, Play.Log());
		Assert.Equal(ItemTable.GetItemName(ItemTable.m_iCraftStandMatIndex_01[0, 0]), ui.lbl_ItemName_Tooltip.text);
		Program.Press("Stand1_1Need1", false);
		Assert.False(ui.g_ItemTooltip.activeSelf);
	}

	[Fact]
	public void G37_the_quick_slot_bar_mirrors_the_first_slots()
	{
		// Quick slot i mirrors bag slot i + 1. Slot 2 is empty, slot 3 holds an equipped weapon,
		// and slot 7 lies beyond the quick slot bar.
		var inv = Game("1=5001,4", "3=1001,80,1", "7=1011,100");
		// InitQuickSlot rebuilds the bar from the bag data as it stands.
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		Assert.Equal("4", inv._itemObj_QuickSlot[0].lbl_itemCount.text);
		Assert.False(inv._itemObj_QuickSlot[1].gameObject.activeSelf);
		Assert.Equal("80%", inv._itemObj_QuickSlot[2].lbl_itemCount.text);
		Assert.Equal(3, inv._itemObj_QuickSlot[2].iQuickSlotInvenIndex);
		Assert.True(inv._itemObj_QuickSlot[2].g_UsedChk.activeSelf);
		// The quick slot records its bag index 3 and also the drag index -101 asserted here.
		Assert.Equal(-101, inv._itemObj_QuickSlot[2].iDragItemInvenIndex);
		Assert.DoesNotContain(inv._itemObj_QuickSlot, o => o.m_ItemData.StartsWith("1011"));
	}

	[Fact]
	public void G38_clothes_wear_on_each_hit_and_break_at_zero()
	{
		// The shirt has 2 durability, so two hits are enough to take it down to 0.
		var inv = Game("2=2201,2,1");
		// The equip index and equip data are written directly, without going through the inventory
		// window.
		WeaponManager.m_iEquipedInShirtsInvenIndex = 2;
		PlayerEquipManager.SetInShirtEquipData("2201,2,1");
		// Each call to SetHP takes one point off the shirt, in both the bag slot and the equip
		// data: 2 becomes 1, and then 1 clears both.
		PlayerStatus.Instance.SetHP(-10, "", 1);
		Assert.Equal("2201,1,1", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.Equal("2201,1,1", PlayerEquipManager.INSHIRT_EQUIP_DATA);
		PlayerStatus.Instance.SetHP(-10, "", 1);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.Equal("", PlayerEquipManager.INSHIRT_EQUIP_DATA);
		// Once the shirt breaks, quick slot 1, which mirrors the emptied slot 2, hides.
		Assert.False(inv._itemObj_QuickSlot[1].gameObject.activeSelf);
	}

	[Fact]
	public void G47_a_new_recipe_shows_the_banner_and_marks_it_new()
	{
		// No items are needed here, since a recipe notice only changes the recipe state and the
		// banner.
		Game();
		var ui = UIManager._uiManager;
		Assert.False(ui._uiCraft.g_NewImage02[7].activeSelf);
		// Recipe 2103 is a loom recipe. Its state key becomes 1, and entry 3 of the 2100 state
		// array and loom marker 3 light up (2103 - 2100 = 3).
		ui.ShowGetRecipeNotice(2103);
		Assert.Equal(1, UILoomManager.RECIPE_STATE_INDEX_2103);
		Assert.Equal(1, UILoomManager.m_iRecipeStateItemIndex_2100[3]);
		Assert.True(ui._uiLoomManager.g_NewImage02[3].activeSelf);
		Assert.Contains(ItemTable.GetItemName(2103), ui.lbl_GetRecipeText.text);
		Assert.True(ui._alphaGetRecipeNotice.gameObject.activeSelf);
		// Recipe 7027 marks the craft menu's new image 7 instead, and the banner text carries the
		// craft tag.
		ui.ShowGetRecipeNotice(7027);
		Assert.True(ui._uiCraft.g_NewImage02[7].activeSelf, Play.Log());
		Assert.Contains("[ 제작 ]", ui.lbl_GetRecipeText.text);
		// Three seconds later the banner's fade is heading to alpha 0.
		Host.Run(3f);
		Assert.Equal(0f, ui._alphaGetRecipeNotice.to);
	}

	[Fact]
	public void G39_hand_craft_adds_the_item_and_takes_the_materials()
	{
		// The materials for the 1101 recipe and the 5001 recipe.
		Game("1=6006,4", "2=6062,2", "3=6070,3", "4=6003,2");
		Play.Click("CraftBTN");
		Play.Click("Craft1101");
		// The spear lands in slot 5, the first free slot. 6006 drops from 4 to 1, and the 2 of
		// 6062 are used up, so slot 2 empties.
		Assert.Equal("1101,100", InventoryData.m_Inventory_Data_ItemData[5]);
		Assert.Equal("6006,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.Equal(1, ItemData.GetItemIndex(6006));
		// 5001 takes slot 2, which the first craft emptied: the first free slot wins. Its
		// materials in slots 3 and 4 are used up completely.
		Play.Click("Craft5001");
		Assert.Equal("5001,1", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[3] + InventoryData.m_Inventory_Data_ItemData[4]);
		// Two seconds let the craft effects finish before Clean.
		Host.Run(2f);
		Play.Clean();
	}

	[Fact]
	public void G39_without_materials_nothing_is_made()
	{
		// Only 2 of 6006 while the recipe takes 3, so the craft is refused.
		Game("1=6006,2", "2=6062,2");
		Play.Click("CraftBTN");
		Play.Click("Craft1101");
		Assert.Equal("재료가 부족합니다", GlobalToast.Instance.lbl_Msg.text);
		// Nothing is consumed, and no item appears in slot 3.
		Assert.Equal("6006,2", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.True(string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[3]));
	}

	[Fact]
	public void G40_G41_build_a_stand_and_a_boat_then_destroy_the_stand()
	{
		// Enough wood and stone for two stands and a boat.
		Game("1=6001,30", "2=6002,10", "3=6101,2", "4=6062,6");
		Play.Click("CraftBTN");
		// Crafting 7021 does not place it yet: it enters build mode with the stand as the current
		// build info.
		Play.Click("Craft7021");
		var stand = BuildManager._currentBuildInfo;
		Assert.Equal(7021, stand.Itemindex);
		Assert.True(BuildManager.m_bBuildCraftFlag);
		// BUILD_MAKE confirms the placement. Stand count 21 becomes 1, the stand is kept as
		// completed object 21, and 5 of each material are taken (30 to 25, 10 to 5).
		Play.Click("BUILD_MAKE");
		Assert.False(BuildManager.m_bBuildCraftFlag);
		Assert.Equal(1, BuildManager.m_icurrentBuildMakeCount[21]);
		Assert.Same(stand, BuildManager._CompleteBuildObject[21]);
		Assert.Equal("6001,25", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("6002,5", InventoryData.m_Inventory_Data_ItemData[2]);
		// The stand's body is given a small velocity and one frame is run; after that the saved
		// transform key for 7021 holds a value.
		stand._rigidBody.velocity = new Vector3(0f, 0.05f, 0f);
		Host.Frame();
		Assert.NotEqual("", BuildManager.BUILD_TRANSFORM_7021);

		// A second 7021 reuses the standing building and asks through system popup 0 before
		// rebuilding.
		Play.Click("Craft7021");
		Assert.Same(stand, BuildManager._currentBuildInfo);
		Assert.True(SystempPopup._systemPopup.g_SystemPopup[0].activeSelf);
		Play.Click("_systemPopupConfirm0");
		Play.Click("BUILD_MAKE");
		Host.Frame();
		// After confirming and making, the old stand is destroyed (a Unity object compares equal
		// to null once destroyed). The new one takes slot 21, the count stays 1, and the last 5 of
		// 6002 are used.
		Assert.True(stand == null);
		stand = BuildManager._CompleteBuildObject[21];
		Assert.Equal(1, BuildManager.m_icurrentBuildMakeCount[21]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[2]);

		Play.Click("Craft8001");
		Assert.Equal(8001, BuildManager._currentBuildInfo.Itemindex);
		Play.Click("BUILD_MAKE");
		// The boat's saved transform begins with the x and z where the player stood.
		Assert.Equal(new[] { "-381.4", "-14.5" }, BuildManager.BOAT_TRANSFORM_8001.Split(',')[..2]);	// on the water where the player made it
		// Wood went 30 to 25 to 20 for the two stands, then to 8, so the boat took 12.
		Assert.Equal("6001,8", InventoryData.m_Inventory_Data_ItemData[1]);

		// The test aims at the rebuilt stand, since the first one no longer exists.
		Aim(stand);
		Play.Click("BUILD_DESTROY");
		Host.Frame();
		Assert.True(stand == null);
		Play.Clean();
	}

	// Crafts and places a building from the craft menu and the make button.
	static BuildInfo Place(int index)
	{
		// Goes through the same clicks as a player: the craft menu, the recipe, and the make
		// button.
		Play.Click("CraftBTN");
		Play.Click("Craft" + index);
		// The build info has to be taken before BUILD_MAKE, while it is still the current one.
		var placed = BuildManager._currentBuildInfo;
		Play.Click("BUILD_MAKE");
		return placed;
	}

	// The player walks up to a building and faces it; the targeting runs a frame.
	static void Aim(BuildInfo b)
	{
		// Targeting runs in a frame update, so the frame after the walk is what sets the current
		// target.
		Program.Walk(b.name);
		Host.Frame();
	}

	[Fact]
	public void G42_fuel_items_feed_the_targeted_campfire()
	{
		// Material for a campfire plus the fuel in slot 3.
		var inv = Game("1=6001,7", "2=6011,3", "3=6006,2");
		var fire = Place(7001);
		Assert.Equal(1, fire.buildNumberCount);
		// The gauge is emptied so the fill from feeding can be measured from zero.
		fire._campFireGauge.sprite_Gauge.fillAmount = 0f;
		// No fire is targeted yet, so using the fuel does nothing and slot 3 keeps both pieces.
		Play.Send(inv._itemObj_QuickSlot[2], "OnClick");
		Assert.Equal("6006,2", InventoryData.m_Inventory_Data_ItemData[3]);
		Aim(fire);
		// With the fire targeted, one item from slot 1 and one from slot 3 together fill the gauge
		// to 0.3. Each stack drops by one: 6001 ends at 1 and 6006 at 1.
		Play.Send(inv._itemObj_QuickSlot[0], "OnClick");
		Play.Send(inv._itemObj_QuickSlot[2], "OnClick");
		Assert.Equal(0.3f, fire._campFireGauge.sprite_Gauge.fillAmount, 3);
		Assert.Equal("6001,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("6006,1", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.Equal(1, ItemData.GetItemIndex(6006));
	}

	[Fact]
	public void G43_cook_on_the_campfire_while_it_burns_then_take_the_food()
	{
		// Campfire materials, two of ingredient 5046 in slot 3, and one fuel item in slot 4.
		var inv = Game("1=6001,5", "2=6011,3", "3=5046,2", "4=6006,1");
		var fire = Place(7001);
		fire._campFireGauge.sprite_Gauge.fillAmount = 0f;
		Aim(fire);
		Assert.Same(fire, MyCharacter._myCharacter._currectTargetBuildInfo);
		var cook = Levels.Root<UICookMng>();
		Play.Click("COOK");
		// The cook window shows recipe row 2 and hides row 3, and the first material label reads
		// "2/1".
		Assert.True(cook._UICookInfo[2].gameObject.activeSelf);
		Assert.False(cook._UICookInfo[3].gameObject.activeSelf);
		Assert.Equal("2/1", cook._UICookInfo[0].Lb_MatAmount[0].text);

		// Starting 5007 records it in cooking slot 1 and takes one 5046 (2 to 1).
		Play.Click("Cook5007");
		Assert.Equal(5007, UICookMng.COOKING_INDEX_01);
		Assert.Equal("5046,1", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.True(cook.g_CookBTN_START[0].activeSelf);
		// The gauge was emptied, so after 12 seconds the food is still not done.
		Host.Run(12f);
		Assert.Equal(0, UICookMng.COOKING_COMPLETE_01);
		// Quick slot 3 mirrors slot 4, the fuel. Once the fire is fed, another 12 seconds finish
		// the cooking.
		Play.Send(inv._itemObj_QuickSlot[3], "OnClick");
		Host.Run(12f);
		Assert.Equal(1, UICookMng.COOKING_COMPLETE_01);
		Assert.True(cook.g_CookBTN_COMPLETE[0].activeSelf);
		// Collecting clears cooking slot 1 and adds one 5007 to both the count and the bag.
		Play.Click("g_CookBTN_COMPLETE0");
		Assert.Equal(0, UICookMng.COOKING_INDEX_01);
		Assert.Equal(1, ItemData.GetItemIndex(5007));
		Assert.Contains("5007,1", InventoryData.m_Inventory_Data_ItemData);
	}

	[Fact]
	public void G44_the_craft_stand_makes_a_knife_arrows_and_a_knife_of_a_chosen_metal()
	{
		// Materials for the knife, the arrows and the second-metal knife, plus wood and stone for
		// the stand.
		Game("1=6032,5", "2=6008,2", "3=6064,2", "4=6001,5", "5=6002,5", "6=6033,2");
		Aim(Place(7021));
		Play.Click("CRAFTING");
		// The first recipe takes stand slot 1 with 1002 x1. It uses 2 of 6032 (5 to 3) and empties
		// slot 3.
		Play.Click("Stand1_1");
		Assert.Equal(1002, UICraftStandMng.CRAFTING_INDEX_7021_01);
		Assert.Equal(1, UICraftStandMng.CRAFTING_AMOUNT_7021_01);
		Assert.Equal("6032,3", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[3]);
		Play.Click("StandTab2");
		// A second recipe is refused while the stand's only slot is busy.
		Play.Click("Stand2_1");
		Assert.Equal("제작 가능한 슬롯이 없습니다", GlobalToast.Instance.lbl_Msg.text);
		Host.Run(11f);
		Assert.Equal(1, UICraftStandMng.CRAFTING_COMPLETE_7021_01);
		// After 11 seconds the knife is done. Receiving puts it into slot 3, the first free one,
		// and frees the stand slot.
		Play.Click("StandReceive1");
		Assert.Equal("1002,100", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.Equal(0, UICraftStandMng.CRAFTING_INDEX_7021_01);

		Play.Click("Stand2_1");
		Assert.Equal(5030, UICraftStandMng.CRAFTING_INDEX_7021_01);
		// 5030 now occupies the slot, so the second click is refused for lack of materials.
		Play.Click("Stand2_1");
		Assert.Equal("재료가 부족합니다", GlobalToast.Instance.lbl_Msg.text);
		Host.Run(11f);
		Play.Click("StandReceive1");
		// Receiving gives 8 of 5030, stored as "5030,8,0".
		Assert.Equal(8, ItemData.GetItemIndex(5030));
		Assert.Contains("5030,8,0", InventoryData.m_Inventory_Data_ItemData);

		// the row's material list: the second metal (6033) makes the second knife
		InventoryData.SetItemAmountInventory(6008, 1); InventoryData.SetItemAmountInventory(6064, 2);
		Play.Click("StandTab1");
		// The test opens the row's material list and picks the second metal before crafting, so
		// the table's second entry for that row, [0, 1], is made.
		Play.Click("Stand1_1List");
		Play.Click("Stand1_1Mat2");
		Play.Click("Stand1_1");
		Assert.Equal(ItemTable.m_iCraftStandItemIndex_01[0, 1], UICraftStandMng.CRAFTING_INDEX_7021_01);
		// The second metal is used up (2 to 0), while 6032 stays at 2.
		Assert.Equal(0, ItemData.GetItemIndex(6033));
		Assert.Equal(2, ItemData.GetItemIndex(6032));
	}

	[Fact]
	public void G45_the_loom_weaves_a_shirt_and_the_bag_upgrade()
	{
		// Loom materials for the shirt, the bag and the cloth bag.
		Game("1=6066,3", "2=6064,4", "3=6041,8", "4=6006,3", "5=6008,3", "6=6061,4");
		var loom = Levels.Root<UILoomManager>();
		var bags = GameManager._gameManager._etcEquipManager;
		UIManager._uiManager.ShowGetRecipeNotice(9002);	// the bag's recipe, a research reward
		UIManager._uiManager.ShowGetRecipeNotice(9003);	// and the cloth bag's
		Aim(Place(7023));
		Play.Click("CRAFTING");
		// The shirt 2201 takes 2 of 6064 (4 to 2).
		Play.Click("Loom1_1");
		Assert.Equal(2201, UILoomManager.CRAFTING_INDEX_7023_01);
		Assert.Equal("6064,2", InventoryData.m_Inventory_Data_ItemData[2]);
		Host.Run(11f);
		Assert.Equal(1, UILoomManager.CRAFTING_COMPLETE_7023_01);
		// It is received into slot 1, which the weaving emptied.
		Play.Click("LoomReceive1");
		Assert.Equal("2201,100", InventoryData.m_Inventory_Data_ItemData[1]);

		Play.Click("LoomTab3");
		// Row 4 of tab 3 is the bag, 9002. Receiving it raises the bag level to 1 in both the
		// saved key and the static, shows bag model 1, and marks row 4 complete.
		Play.Click("Loom3_4");
		Assert.Equal(9002, UILoomManager.CRAFTING_INDEX_7023_01);
		Host.Run(11f);
		Play.Click("LoomReceive1");
		Assert.Equal(1, UIInventory.INVENTORY_BAG_LEVEL);
		Assert.Equal(1, UIInventory.m_iInventoryBagLevel);
		Assert.True(bags.g_Bag[1].activeSelf);
		Assert.True(loom.g_CaftComplete03[4].activeSelf);
		Assert.Equal(0, UILoomManager.CRAFTING_INDEX_7023_01);

		// A bag already made is refused with a toast, and no crafting starts.
		Play.Click("Loom3_4");
		Assert.Equal("이미 제작한 아이템입니다", GlobalToast.Instance.lbl_Msg.text);
		Assert.Equal(0, UILoomManager.CRAFTING_INDEX_7023_01);

		// The materials for the cloth bag, Loom3_5.
		InventoryData.SetItemAmountInventory(6042, 5); InventoryData.SetItemAmountInventory(6044, 2); InventoryData.SetItemAmountInventory(6064, 2);
		Play.Click("Loom3_5");	// the cloth bag; then the leather bag is refused too
		Host.Run(11f);
		Play.Click("LoomReceive1");
		Assert.Equal(2, UIInventory.m_iInventoryBagLevel);
		// At bag level 2 the first bag is refused too, so no crafting starts.
		Play.Click("Loom3_4");
		Assert.Equal(0, UILoomManager.CRAFTING_INDEX_7023_01);
	}

	[Fact]
	public void G46_the_kiln_burns_coal_to_turn_ore_into_ingots()
	{
		// Kiln materials, coal in slot 2 and two kinds of ore in slots 4 and 5.
		Game("1=6011,15", "2=6012,14", "3=6001,12", "4=6013,2", "5=6014,1");
		var kiln = Place(7027);
		Aim(kiln);
		// Aiming at the kiln hands its own fire object to the kiln UI.
		Assert.Same(kiln.Obj_KilnProccesingFire, Levels.Root<UIKilnManager>().Obj_ProccesingFire);
		Play.Click("CRAFTING");

		// Starting 6021 records it in the kiln save key and takes one 6013 (2 to 1).
		Play.Click("Kiln6021");
		Assert.Equal(6021, UIKilnManager.KILN_INDEX_SAVE_7027);
		Assert.Equal("6013,1", InventoryData.m_Inventory_Data_ItemData[4]);
		// The kiln runs one job at a time.
		Play.Click("Kiln6022");
		Assert.Equal("이미 용광로를 사용 중입니다", GlobalToast.Instance.lbl_Msg.text);
		// Without fuel, 31 seconds pass and nothing is done.
		Host.Run(31f);
		Assert.Equal(0, UIKilnManager.KILN_COMPLETE_SAVE_7027);

		// Four charges bring CHARGE_FUEL to 4 and empty coal slot 2, so a fifth charge is refused.
		for (int i = 0; i < 4; i++) Play.Click("KilnFUELCHARGE");	// the 2 + 2 coal two iron ores ask for
		Assert.Equal(4, UIKilnManager.CHARGE_FUEL);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[2]);
		Play.Click("KilnFUELCHARGE");
		Assert.Equal("보유한 석탄이 부족합니다", GlobalToast.Instance.lbl_Msg.text);
		// Clicking 6021 again while it is queued raises the amount to 2.
		Play.Click("Kiln6021");
		Assert.Equal(2, UIKilnManager.KILN_AMOUNT_SAVE_7027);
		// With the fuel in, 21 seconds finish both. The fuel drops back to 0.
		Host.Run(21f);
		Assert.Equal(2, UIKilnManager.KILN_COMPLETE_SAVE_7027);
		Assert.Equal(0, UIKilnManager.CHARGE_FUEL);
		// Receiving adds both ingots and clears the kiln's index.
		Play.Click("KilnRECEIVE");
		Assert.Equal(2, ItemData.GetItemIndex(6021));
		Assert.Contains("6021,2", InventoryData.m_Inventory_Data_ItemData);
		Assert.Equal(0, UIKilnManager.KILN_INDEX_SAVE_7027);
	}

	[Fact]
	public void Cooking_again_on_a_busy_fire_restarts_its_timer_once()
	{
		var inv = Game("1=6001,5", "2=6011,3", "3=5046,2", "4=6006,1");
		Aim(Place(7001));
		// The fire is fed first so that the cooking runs.
		Play.Send(inv._itemObj_QuickSlot[3], "OnClick");
		Play.Click("COOK");
		Play.Click("Cook5007");
		Host.Run(5f);
		// Cooking the same recipe again at 5 seconds starts its timer over: 6 seconds later (11
		// since the first start) it is not done, and 5 seconds after that it is.
		Play.Click("COOK");
		Play.Click("Cook5007");
		Host.Run(6f);
		Assert.Equal(0, UICookMng.COOKING_COMPLETE_01);
		Host.Run(5f);
		Assert.Equal(1, UICookMng.COOKING_COMPLETE_01);
	}

	[Fact]
	public void Crafting_needs_a_free_slot_and_the_bag_adds_six()
	{
		// Slots 3 to 12 hold ten weapons, so with the materials in 1 and 2 all twelve slots of bag
		// level 0 are taken.
		var full = Enumerable.Range(3, 10).Select(p => p + "=1001,100").ToArray();
		Game(new[] { "1=6006,6", "2=6062,4" }.Concat(full).ToArray());
		Play.Click("CraftBTN");
		// A full bag refuses the craft before any materials are taken.
		Play.Click("Craft1101");
		Assert.Equal("공간이 부족합니다", GlobalToast.Instance.lbl_Msg.text);
		Assert.Equal("6006,6", InventoryData.m_Inventory_Data_ItemData[1]);
		// Bag level 1 adds six slots, and the spear lands in 13, the first of them.
		UIInventory.m_iInventoryBagLevel = 1;
		Play.Click("Craft1101");
		Assert.Equal("1101,100", InventoryData.m_Inventory_Data_ItemData[13]);
		// The window is opened and closed so its containers are rebuilt at the new bag level.
		var bag = Levels.Root<UIInventory>(); bag.gameObject.SetActive(true); bag.gameObject.SetActive(false);
		UIInventory.m_iInventoryBagLevel = 2; UITrainingManager.m_iTrainingLevel[104] = 1; // the cloth bag and the first training slots: 27 in all
		bag.gameObject.SetActive(true);
		// Container 26 is the 27th slot and is shown; container 27 stays hidden.
		Assert.True(bag._DragDropContainer_Inventory[26].gameObject.activeSelf);
		Assert.False(bag._DragDropContainer_Inventory[27].gameObject.activeSelf);
	}

	[Fact]
	public void A_full_stack_spills_into_a_new_slot()
	{
		// Slot 1 already holds 50 of 5001, a full stack.
		Game("1=5001,50", "2=6070,3", "3=6003,2");
		Play.Click("CraftBTN");
		Play.Click("Craft5001");
		// The crafted one does not top up slot 1; it lands in slot 4 as a new stack, while the
		// count totals 51.
		Assert.Equal("5001,50", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("5001,1", InventoryData.m_Inventory_Data_ItemData[4]);
		Assert.Equal(51, ItemData.GetItemIndex(5001));
	}

	[Fact]
	public void The_workbench_waits_for_the_tutorial()
	{
		Game("1=6001,8", "2=6011,5");
		// At tutorial step 7 the workbench 7006 is refused, and build mode never starts.
		TutorialManager.m_iTutorialIndex = 7;
		Play.Click("CraftBTN");
		Play.Click("Craft7006");
		Assert.Equal("아직은 불가능합니다", GlobalToast.Instance.lbl_Msg.text);
		Assert.False(BuildManager.m_bBuildCraftFlag);
		// From step 8 on it can be placed. Count 6 becomes 1, and both material slots are used up.
		TutorialManager.m_iTutorialIndex = 8;
		Place(7006);
		Assert.Equal(1, BuildManager.m_icurrentBuildMakeCount[6]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[1] + InventoryData.m_Inventory_Data_ItemData[2]);
	}
}
