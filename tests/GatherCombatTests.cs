// G24-G33: gathering and combat.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// In the Engine collection, so it never runs alongside the crafting and boot tests that share the
/// statics.
/// </summary>
[Collection("Engine")]
public class GatherCombatTests
{
	static MyCharacter me => MyCharacter._myCharacter;
	static UIManager ui => UIManager._uiManager;
	/// <summary>
	/// Set by Game after each load, so it always points at the current level's inventory.
	/// </summary>
	static UIInventory inventory;

	// The Game level with an empty inventory; `save` writes keys first; `inv` fills slots (1-based).
	static void Game(Action save = null, params string[] inv)
	{
		// HP starts at 60 so that damage can be seen; the other stats start at 100. The save
		// callback runs last, so a test can override any of these keys.
		Play.NewSave(() =>
		{
			LobbyManager.LOGIN_INDEX = 1;
			PlayerStatus.PLYAER_HP = 60; PlayerStatus.PLYAER_HUNGRY = PlayerStatus.PLYAER_FATIGUE = PlayerStatus.PLYAER_TEMPERATURE = 100;
			save?.Invoke();
		});
		// Slot i gets inv[i - 1] for i from 1 up, and slot 0 and the rest are emptied. The item
		// counts are not rebuilt, which is why tests call SetItemIndex themselves.
		for (int i = 0; i < InventoryData.m_Inventory_Data_ItemData.Length; i++) InventoryData.m_Inventory_Data_ItemData[i] = i > 0 && i <= inv.Length ? inv[i - 1] : "";
		// Counts, training levels, equip indexes and action flags are reset because an earlier
		// test may have left them set.
		Array.Clear(ItemData.m_iItemData_SaveCount_5000); Array.Clear(ItemData.m_iItemData_SaveCount_6000);
		Array.Clear(UITrainingManager.m_iTrainingLevel);
		TutorialManager.m_iTutorialIndex = 10;
		WeaponManager.m_iEquipedWeaponInvenIndex = WeaponManager.m_iEquipedSubWeaponInvenIndex = WeaponManager.m_iEquipedAxeInvenIndex = WeaponManager.m_iEquipedPickAxeInvenIndex = WeaponManager.m_iEquipedInShirtsInvenIndex = 0;
		MyCharacter.m_bCharacterDeadState = MyCharacter.m_bCharacterSleepState = GameManager.m_bAimDrag = GameManager.m_bArrowFireFlag = BuildManager.m_bBuildCraftFlag = false;
		Play.Load("Game");
		inventory = Levels.Root<UIInventory>();
		Host.Log.Clear();
	}

	// The texts a label pool shows (PlayerText, FieldObjectText, item drop texts).
	static string Texts(ObjectPool p) { var s = ""; foreach (var go in p.g_Object) if (go.activeSelf) s += go.GetComponent<UILabel>().text + ";"; return s; }

	static int Active(ObjectPool p) { int n = 0; foreach (var go in p.g_Object) if (go.activeSelf) n++; return n; }

	// The player walks up to the level's object of that name and faces it; the targeting runs a frame.
	static T Walk<T>(string name) where T : Component
	{
		// The walk alone does not retarget; the frame after it runs the targeting.
		Program.Walk(name);
		Host.Frame();
		return Host.Find(name).GetComponent<T>();
	}

	[Fact]
	public void G24_box_cast_sets_the_target_and_its_button()
	{
		// The axe is both in the save's equip key and in slot 1 with its equipped flag.
		Game(() => PlayerEquipManager.COLLECT_AXE_EQUIP_DATA = "1301,100,1", "1301,100,1");
		// Targeting a tree outlines it and shows the axe button in place of the punch button.
		var tree = Walk<TreeInfo>("Tree1");
		Assert.Same(tree, me._currectTargetTreeInfo);
		Assert.True(tree._outLine.enabled);
		Assert.True(ui.g_AxeBTN.activeSelf);
		Assert.False(ui.g_PunchBTN.activeSelf);

		// A new target replaces the old one: the tree is cleared and its outline turned off.
		var pick = Walk<PickInfo>("Stone1");
		Assert.Same(pick, me._currectTargetPickInfo);
		Assert.Null(me._currectTargetTreeInfo);
		Assert.False(tree._outLine.enabled);
		Assert.True(ui.g_PickUpBTN.activeSelf);

		var rock = Walk<RockInfo>("Rock1");
		Assert.Same(rock, me._currectTargetRockInfo);
		me._transform.position += (me._transform.position - rock.transform.position) * 4f; // steps back out of reach, still facing it: no target, back to the weapon's button
		Host.Frame();
		Assert.Null(me._currectTargetRockInfo);
		Assert.Null(me._currectTargetPickInfo);
		Assert.True(ui.g_PunchBTN.activeSelf);
		Play.Clean();
	}

	[Fact]
	public void G25_chop_a_tree_with_the_axe_button()
	{
		Game(() => PlayerEquipManager.COLLECT_AXE_EQUIP_DATA = "1301,100,1", "1301,100,1");
		var tree = Walk<TreeInfo>("Tree1");
		var axe = ui.g_AxeBTN;
		// The tree achievement and the muscle stat are recorded so the gain can be checked
		// afterwards.
		float trees = ui._ArchieveMng.ArchievementsInfo[5].CurrentCondition; int muscle = PlayerStatus.Instance.m_iStatus_Muscle;
		Host.Tap(axe); Host.Frame();
		Assert.Equal(6, tree.hp); // axe 1301: 6 a hit
		Host.Tap(axe); Host.Frame(); // during the swing: refused
		Assert.Equal(6, tree.hp);
		// Waiting 1.1 seconds lets the swing end so the next tap is taken: 6 becomes 0.
		Host.Run(1.1f);
		Host.Tap(axe); Host.Frame();
		Assert.Equal(0, tree.hp);
		// Two seconds let the fall finish: the achievement and muscle each go up by one, and at
		// least two logs drop.
		Host.Run(2f);
		Assert.Equal(trees + 1, ui._ArchieveMng.ArchievementsInfo[5].CurrentCondition);
		Assert.True(Active(ItemManager._itemManager._poolDropItem_Tree01) >= 2);
		Assert.Equal(muscle + 1, PlayerStatus.Instance.m_iStatus_Muscle);
		// Each hit takes 1 durability, 100 to 98, in both the slot and the equip key. The fallen
		// tree's collider is off.
		Assert.Equal("1301,98,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("1301,98,1", PlayerEquipManager.COLLECT_AXE_EQUIP_DATA);
		Assert.False(tree._collider.enabled);
		Play.Clean();
	}

	[Fact]
	public void G26_mine_a_rare_rock_with_the_pickaxe_button()
	{
		Game(() => PlayerEquipManager.COLLECT_PICKAXE_EQUIP_DATA = "1401,100,1", "1401,100,1");
		// A rare rock shows the pickaxe button.
		var rock = Walk<RockInfo>("RockRare");
		Assert.True(ui.g_PickAxeBTN.activeSelf);
		var pickaxe = ui.g_PickAxeBTN;
		var a = ui._ArchieveMng.ArchievementsInfo;
		float rocks = a[6].CurrentCondition, rare = a[7].CurrentCondition;
		Host.Tap(pickaxe); Host.Frame();
		Assert.Equal(6, rock.hp);
		Host.Run(1.1f);
		Host.Tap(pickaxe); Host.Frame();
		Host.Run(2f);
		// Two hits take it to 0. This counts toward both the rock achievement 6 and the rare one
		// 7, drops items from rock pool 4, and hides the rock.
		Assert.Equal(0, rock.hp);
		Assert.Equal(rocks + 1, a[6].CurrentCondition);
		Assert.Equal(rare + 1, a[7].CurrentCondition);
		Assert.True(Active(ItemManager._itemManager.Pool_DropItem_Rock[4]) >= 2);
		Assert.False(rock._meshRenderer.enabled);
		Assert.Equal("1401,98,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Play.Clean();
	}

	/// <summary>
	/// Asserts that the pick-up button is shown, then returns its click handler.
	/// </summary>
	static CollectBTN PickUpButton() { Assert.True(ui.g_PickUpBTN.activeSelf); return ui.g_PickUpBTN.GetComponent<CollectBTN>(); }

	[Fact]
	public void G27_pick_up_a_world_object_and_the_phone()
	{
		Game();
		// At tutorial step 0, picking up the phone moves the saved tutorial index to 1 and shows
		// the phone button.
		TutorialManager.m_iTutorialIndex = 0;
		var pm = ui._uiPhoneManager;
		var phone = Walk<PickInfo>("Phone");
		Play.Send(PickUpButton(), "OnClick");
		Assert.False(phone.gameObject.activeSelf);
		Assert.Equal(1, TutorialManager.TUTORIAL_INDEX);
		Assert.True(ui.g_MainButton_Phone.activeSelf);
		Host.Run(1f);

		var berry = Walk<PickInfo>("Berry1");
		Play.Send(PickUpButton(), "OnClick");
		Assert.False(berry.gameObject.activeSelf);
		// The berry goes into slot 1 with a count of 1.
		Assert.Equal("5012,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal(1, ItemData.GetItemIndex(5012));
		Host.Run(121f, 0.5f); // PickInfo brings it back
		Assert.True(berry.gameObject.activeSelf);
		Assert.True(berry._collider.enabled);
		Assert.False(phone.gameObject.activeSelf); // the phone never comes back
		Play.Clean();
	}

	[Fact]
	public void G28_walk_over_dropped_loot()
	{
		Game();
		// Tutorial step 3 counts logs in value 2; the starting value is kept to check the gain.
		TutorialManager.m_iTutorialIndex = 3;
		int logs = TutorialManager.m_iTutorialValue[2];
		var pool = ItemManager._itemManager._poolDropItem_Tree01;
		// Two logs are spawned at the player's feet. Half a second passes before walking over
		// them.
		pool.ObjectMake(me.transform.position, false);
		pool.ObjectMake(me.transform.position, false);
		Host.Run(0.5f);
		Program.Walk(pool.g_Object[0].name);
		Program.Walk(pool.g_Object[1].name);
		Assert.False(pool.g_Object[0].activeSelf);
		// Both logs stack in slot 1, and the saved count and tutorial value each gain 2.
		Assert.Equal("6001,2", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal(2, ItemData.ITEM_DATA_6001);
		Assert.Equal(logs + 2, TutorialManager.TUTORIAL_VALUE_02);
		// A research box sets research state 11 to 2 and puts item "11,1" in the next slot.
		var box = ItemManager._itemManager._poolDropItem_ResearchBox11;
		box.ObjectMake(me.transform.position, false);
		Host.Run(0.5f);
		Program.Walk(box.g_Object[0].name);
		Assert.Equal(2, UIResearchMng.RSC_STATE_INDEX_11);
		Assert.Equal("11,1", InventoryData.m_Inventory_Data_ItemData[2]);
		Host.Run(1f);
		Play.Clean();
	}

	[Fact]
	public void G29_sword_combo_on_an_animal()
	{
		Game(() => PlayerEquipManager.WEAPON_EQUIP_DATA = "1001,100,1", "1001,100,1");
		var deer = Walk<AnimalInfo>("Deer");
		AnimalAI.m_fAnimalStunDuration = 9f; deer._animalAI.Animal_Stun(); // stunned: it does not run away
		Assert.True(ui.g_WeaponBTN.activeSelf);
		var sword = ui.g_WeaponBTN;
		float hunger = PlayerStatus.Instance.PlayerHungryValue;
		// The tap starts the attack, and the hit lands within 0.3 seconds: 50 - 7 = 43.
		Host.Tap(sword); Host.Frame();
		Host.Run(0.3f);
		Assert.Equal(43, deer.hp); // sword 1001: 7
		Assert.Equal(1, Active(me._effectManager._poolEffect_Punch));
		Assert.Equal(1, Active(me._effectManager._poolEffect_AnimalMediumHit));
		// One hit wears 1 durability off the sword and lowers hunger.
		Assert.Equal("1001,99,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("1001,99,1", PlayerEquipManager.WEAPON_EQUIP_DATA);
		Assert.True(PlayerStatus.Instance.PlayerHungryValue < hunger);
		Host.Tap(sword); Host.Frame(); // within the attack speed (0.91 s): dropped
		Host.Run(0.3f);
		Assert.Equal(43, deer.hp);
		// The third tap comes 1.0 seconds after the first, past 0.91, so it is taken and plays the
		// second combo step; 0.95 seconds later the third step plays.
		Host.Run(0.4f);
		Host.Tap(sword); Host.Frame();
		Assert.Equal("Sword-Attack-R2", Host.LastPlayedState(me._playerAnim));
		Host.Run(0.95f);
		Host.Tap(sword); Host.Frame();
		Assert.Equal("Sword-Attack-R3", Host.LastPlayedState(me._playerAnim));
		Host.Run(0.3f);
		// Two more hits of 7: 43 - 14 = 29.
		Assert.Equal(29, deer.hp);
		Play.Clean();
	}

	[Fact]
	public void G30_hunt_a_bear_and_loot_it()
	{
		Game(); // bare hands: 4 a hit
		UITrainingManager.m_iTrainingLevel[203] = 9; // leather: 30% + 8% a level
		var bear = Walk<AnimalInfo>("Bear");
		// The test calls the damage method directly instead of tapping, and it returns true when a
		// hit lands: 10 - 4 = 6.
		Assert.Same(bear, me._currectTargetAnimalInfo);
		float hp = PlayerStatus.Instance.PlayerHpValue;
		Assert.True(me.SetAnimalDamage(WeaponManager._WeaponType));
		Assert.Equal(6, bear.hp);
		Host.Run(2f); // alive and a carnivore: it comes and bites
		Assert.True(PlayerStatus.Instance.PlayerHpValue < hp);
		// A third hit takes 2 to dead, after which the bear's collider is off.
		me.SetAnimalDamage(WeaponManager._WeaponType);
		Assert.True(me.SetAnimalDamage(WeaponManager._WeaponType));
		Assert.False(bear._collider.enabled);
		Assert.False(me.SetAnimalDamage(WeaponManager._WeaponType)); // dead: no more hits
		Host.Run(0.5f);
		// Half a second later the bear has dropped two large meats and at least one leather.
		Assert.Equal(2, Active(ItemManager._itemManager.Pool_DropItem_MeatLarge));
		Assert.True(Active(ItemManager._itemManager.Pool_DropItem_Leather02) >= 1);
		Play.Clean();
	}

	// Aims with the aim stick and lets go: the level's pool fires the equipped arrow or stone; it reaches what the player faces.
	static ArrowInfo Shoot()
	{
		// Pressing the aim stick starts the aim drag, and releasing it fires.
		Program.Press("Obj_ArrowJoystick", true);
		Assert.True(GameManager.m_bAimDrag);
		Program.Press("Obj_ArrowJoystick", false);
		Assert.False(GameManager.m_bAimDrag);
		// Arrive brings the shot to whatever the player faces, and the pool's current arrow is the
		// one just fired.
		Program.Arrive();
		return Host.Find("ArrowPool").GetComponent<ObjectPool>()._currentArrowInfo;
	}

	[Fact]
	public void G31_arrows_hit_poison_and_count_down()
	{
		// The bow in slot 1, 8 arrows in slot 2 as the sub-weapon, and 2 poison arrows in slot 3.
		Game(() => { PlayerEquipManager.WEAPON_EQUIP_DATA = "1201,100,1"; PlayerEquipManager.SUB_WEAPON_EQUIP_DATA = "5029,8,1"; }, "1201,100,1", "5029,8,1", "5042,2");
		ItemData.SetItemIndex(5029, 8); ItemData.SetItemIndex(5042, 2);
		UITrainingManager.m_iTrainingLevel[118] = 7; // no misses
		Assert.Equal(WeaponManager.WeaponType.BOW, WeaponManager._WeaponType);
		Program.Walk("Tree1");
		Assert.Equal(5029, Shoot().ItemIndex); // into a tree: not an animal, nothing
		// One arrow is spent: 8 to 7 in the count, in slot 2 and in the sub-weapon key.
		Assert.Equal(7, ItemData.GetItemIndex(5029));
		Assert.Equal("5029,7,1", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.Equal("5029,7,1", PlayerEquipManager.SUB_WEAPON_EQUIP_DATA);
		Host.Run(1f);
		var deer = Walk<AnimalInfo>("Deer");
		Shoot();
		// 50 - 9 = 41. The bow loses 1 durability, and the hit clears the animal target.
		Assert.Equal(41, deer.hp); // bow 7 + arrow 2
		Assert.Equal("1201,99,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Null(me._currectTargetAnimalInfo);
		Host.Run(1f);
		Assert.Equal(WeaponManager.WeaponType.BOW, WeaponManager._WeaponType);
		Play.Send(inventory._itemObj_QuickSlot[2], "OnClick"); // the poison arrows: bow 7 + arrow 3, then 5 a second
		// Only the poison arrows are spent (2 to 1), while the plain arrows stay at 6: 41 - 10 =
		// 31.
		Assert.Equal(5042, Shoot().ItemIndex);
		Assert.Equal(1, ItemData.GetItemIndex(5042));
		Assert.Equal(6, ItemData.GetItemIndex(5029));
		Assert.Equal(31, deer.hp);
		// Three poison ticks of 5 in 3.1 seconds: 31 - 15 = 16.
		Host.Run(3.1f);
		Assert.Equal(16, deer.hp);
		Play.Clean();
	}

	[Fact]
	public void G32_set_a_trap_and_catch_an_animal()
	{
		// Two traps in slot 1; the count is set by hand since Game does not count.
		Game(null, "5081,2");
		ItemData.SetItemIndex(5081, 2);
		var slot = inventory._itemObj_QuickSlot[0];
		Assert.Equal("5081,2", slot.m_ItemData);
		// Using a trap kneels the player and spends one (2 to 1).
		Play.Send(slot, "OnClick");
		Assert.Equal("Gather-Kneeling", Host.LastPlayedState(me._playerAnim));
		Assert.Equal(1, ItemData.GetItemIndex(5081));
		Assert.Equal("5081,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Play.Send(slot, "OnClick"); // still kneeling: refused
		Assert.Equal(1, ItemData.GetItemIndex(5081));
		// After 1.6 seconds exactly one trap stands within 1.5 units of the player.
		Host.Run(1.6f);
		var traps = UnityEngine.Object.FindObjectsOfType<TrapInfo>();
		Assert.Single(traps);
		var trap = traps[0];
		Assert.True(Vector3.Distance(me.transform.position, trap.transform.position) < 1.5f);
		var rabbit = Host.Find("Rabbit1").GetComponent<AnimalInfo>();
		// A rabbit running into it takes 7 (20 to 13), springs the trap's tween, and is held by
		// it.
		Host.Collide(trap.gameObject, rabbit._collider);
		Assert.Equal(13, rabbit.hp); // trap 5081: 7
		Assert.True(trap._tweenRotation[0].enabled);
		Assert.Same(trap.gameObject, rabbit._animalAI.g_CatchTrap);
		Host.Run(4f); // 3.6 s in the trap, then it is gone
		Assert.True(trap == null);
		Play.Clean();
	}

	[Fact]
	public void G33_a_shark_bites_and_wears_the_shirt()
	{
		// A shirt worn and in slot 1.
		Game(() => PlayerEquipManager.INSHIRT_EQUIP_DATA = "2201,100,1", "2201,100,1");
		var shark = Host.Find("Shark").GetComponent<FishAI>();
		Program.Walk("Shark"); // swims up beside it
		float hp = PlayerStatus.Instance.PlayerHpValue;
		Host.Run(0.5f);
		Assert.Equal("Attack", Host.LastPlayedState(shark.mAnimator));
		Assert.True(PlayerStatus.Instance.PlayerHpValue < hp);
		// The bite lowers the live HP and the saved HP key alike, and it wears the shirt 100 to
		// 99.
		Assert.Equal(PlayerStatus.Instance.PlayerHpValue, PlayerStatus.PLYAER_HP);
		Assert.Equal("2201,99,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("2201,99,1", PlayerEquipManager.INSHIRT_EQUIP_DATA);
		Program.Walk("Island1"); // out of its reach: no more bites
		hp = PlayerStatus.Instance.PlayerHpValue;
		Host.Run(3f);
		Assert.Equal(hp, PlayerStatus.Instance.PlayerHpValue);
		Play.Clean();
	}

	// ---- rules and branches ----

	[Fact]
	public void Targets_a_campfire_and_its_cook_buttons()
	{
		// A saved campfire transform makes the level build it as campfire 0.
		Game(() => BuildManager.BUILD_TRANSFORM_7001_01 = "-380,-13.3,-963,0,0,0");
		var fire = Walk<BuildInfo>(BuildManager._CompleteBuildObject_Campfire[0].name); // the saved campfire
		Assert.Same(fire, me._currectTargetBuildInfo);
		// Targeting a campfire shows the cook buttons and its gauge.
		Assert.True(ui.Obj_UICookBtnGroup.activeSelf);
		Assert.True(fire._campFireGauge.g_Guage.activeSelf);
		Host.BoxCastHit = null; // nothing ahead: target dropped, the weapon's button back
		Host.Frame();
		Assert.Null(me._currectTargetBuildInfo);
		Assert.False(fire._outLine.enabled);
		Assert.True(ui.g_PunchBTN.activeSelf);
		Play.Clean();
	}

	[Fact]
	public void Melee_punch_needs_the_phone_chops_a_tree_and_a_rock_needs_a_pickaxe()
	{
		Game();
		// At tutorial step 0 punching is refused and the tree stays at 12.
		TutorialManager.m_iTutorialIndex = 0;
		var punch = ui.g_PunchBTN;
		var tree = Walk<TreeInfo>("Tree1");
		Host.Tap(punch); Host.Frame();
		Assert.Equal("스마트폰을 주워주세요", GlobalToast.Instance.lbl_Msg.text);
		Assert.Equal(12, tree.hp);
		TutorialManager.m_iTutorialIndex = 1;
		// At step 1 the punch plays the first unarmed attack and lands: 12 - 4 = 8.
		Host.Tap(punch); Host.Frame();
		Host.Run(0.1f);
		Assert.Equal("Unarmed-Attack-L1", Host.LastPlayedState(me._playerAnim));
		Assert.Equal(8, tree.hp); // bare hands: 4
		var rock = Walk<RockInfo>("Rock1");
		// One second lets the punch end. Punching a rock is refused without a pickaxe, and the
		// rock keeps 42.
		Host.Run(1f);
		Host.Tap(punch); Host.Frame();
		Host.Run(0.3f);
		Assert.Equal("곡괭이가 필요합니다", GlobalToast.Instance.lbl_Msg.text);
		Assert.Equal(42, rock.hp);
		Play.Clean();
	}

	[Fact]
	public void Melee_swing_collider_targets_an_animal_the_box_cast_missed()
	{
		Game();
		var punch = ui.g_PunchBTN;
		// A punch turns on the swing collider. Its trigger with the rabbit makes the rabbit the
		// target and turns the collider off again.
		Host.Tap(punch); Host.Frame();
		Assert.True(me.g_TargetCollider.activeSelf);
		var rabbit = Host.Find("Rabbit1").GetComponent<AnimalInfo>(); // off the box cast's line, in the swing
		Host.Trigger(me.g_TargetCollider, rabbit._collider);
		Assert.Same(rabbit, me._currectTargetAnimalInfo);
		Assert.False(me.g_TargetCollider.activeSelf);
		Play.Clean();
	}

	[Fact]
	public void A_tool_at_its_last_use_breaks_and_is_unequipped()
	{
		// The axe has 1 durability left, so its only hit breaks it.
		Game(() => PlayerEquipManager.COLLECT_AXE_EQUIP_DATA = "1301,1,1", "1301,1,1");
		var tree = Walk<TreeInfo>("Tree1");
		Host.Tap(ui.g_AxeBTN); Host.Frame();
		Host.Run(1f);
		// The hit still lands (12 - 6 = 6) before the axe is removed from the slot and from the
		// equip key, and the player text reports it.
		Assert.Equal(6, tree.hp);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("", PlayerEquipManager.COLLECT_AXE_EQUIP_DATA);
		Assert.Contains("장비가 파손됐어", Texts(ui._ObjPool_PlayerText));
		Play.Clean();
	}

	[Fact]
	public void A_full_bag_refuses_pick_ups_and_loot_and_only_the_player_collects()
	{
		// Twelve full stacks fill every slot of bag level 0.
		Game(null, "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50", "6011,50");
		var berry = Walk<PickInfo>("Berry1");
		Play.Send(PickUpButton(), "OnClick");
		// The pick-up is refused and the berry stays.
		Assert.True(berry.gameObject.activeSelf);
		Assert.Contains("공간이 부족해..", Texts(ui._ObjPool_PlayerText));
		var pool = ItemManager._itemManager._poolDropItem_Tree01;
		pool.ObjectMake(me.transform.position, false);
		Host.Run(0.5f);
		// Walking onto the log does nothing while the bag is full.
		string log = pool.g_Object[0].name;
		Program.Walk(log);
		Assert.True(pool.g_Object[0].activeSelf);
		// Slot 12 is freed. A deer touching the log still does not collect it.
		InventoryData.SetInventoryValue(12, "");
		Host.Collide(pool.g_Object[0], Host.Find("Deer").GetComponent<Collider>()); // not the player
		Assert.True(pool.g_Object[0].activeSelf);
		Program.Walk("Berry1"); Program.Walk(log); // off it and back
		Assert.False(pool.g_Object[0].activeSelf);
		// The log goes into slot 12, the one freed.
		Assert.Equal("6001,1", InventoryData.m_Inventory_Data_ItemData[12]);
		Play.Clean();
	}

	[Fact]
	public void A_thrown_stone_stuns_and_the_last_one_is_unequipped()
	{
		// Two stones as the weapon.
		Game(() => PlayerEquipManager.WEAPON_EQUIP_DATA = "5027,2,1", "5027,2,1");
		ItemData.SetItemIndex(5027, 2);
		UITrainingManager.m_iTrainingLevel[118] = 7;
		// A throwing weapon shows the object attack button and the aim stick.
		Assert.True(ui.g_ObjectAttackBTN.activeSelf);
		Assert.True(ui.Obj_ArrowJoystick.activeSelf);
		var deer = Walk<AnimalInfo>("Deer");
		// A throw spends one stone (2 to 1) and damages the deer.
		Assert.Equal(5027, Shoot().ItemIndex);
		Assert.Equal("5027,1,1", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal(1, ItemData.GetItemIndex(5027));
		Assert.True(deer.hp < 50);
		Vector3 at = deer.transform.position;
		Host.Run(2f);
		Assert.Equal(at, deer.transform.position); // stunned: it does not run
		Assert.Equal("5027,1,1", PlayerEquipManager.WEAPON_EQUIP_DATA); // a hit does not use up a stone
		// Throwing the last stone empties the slot. Within 0.6 seconds the count is 0 and the
		// hands are empty, so the punch button comes back.
		Shoot();
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[1]);
		Host.Run(0.6f);
		Assert.Equal(0, ItemData.GetItemIndex(5027));
		Assert.Equal(WeaponManager.WeaponType.NONE, WeaponManager._WeaponType);
		Assert.True(ui.g_PunchBTN.activeSelf);
		Play.Clean();
	}

	[Fact]
	public void A_shark_out_of_reach_patrols_and_a_dead_player_is_not_bitten()
	{
		Game();
		var shark = Host.Find("Shark").GetComponent<FishAI>(); // off the island, out of reach
		Host.Run(0.5f);
		// The shark plays no attack, and HP stays at 60.
		Assert.Null(Host.LastPlayedState(shark.mAnimator));
		Assert.Equal(60, PlayerStatus.Instance.PlayerHpValue);
		// With the player dead, even beside the shark it plays nothing. The flag is reset for
		// later tests.
		MyCharacter.m_bCharacterDeadState = true;
		Program.Walk("Shark");
		Host.Run(0.5f);
		Assert.Null(Host.LastPlayedState(shark.mAnimator));
		MyCharacter.m_bCharacterDeadState = false;
		Play.Clean();
	}

	[Fact]
	public void Untrained_archers_miss_sometimes()
	{
		Game(() => { PlayerEquipManager.WEAPON_EQUIP_DATA = "1201,100,1"; PlayerEquipManager.SUB_WEAPON_EQUIP_DATA = "5029,50,1"; }, "1201,100,1", "5029,50,1");
		var deer = Walk<AnimalInfo>("Deer");
		deer.hp = 1000; // lives through every arrow
		// After the shot, the same arrow is triggered on the deer 20 times. A trigger that leaves
		// HP unchanged counts as a miss, and 1 to 10 misses are expected.
		var arrow = Shoot();
		int misses = 0;
		for (int i = 0; i < 20; i++) { int hp = deer.hp; Host.Trigger(arrow.gameObject, deer._collider); if (deer.hp == hp) misses++; }
		Assert.InRange(misses, 1, 10);
		// A miss shows the miss label in the field text pool.
		Assert.Contains("빗나감", Texts(ui._ObjPool_FieldObjectText));
		Play.Clean();
	}

	[Fact]
	public void Spear_and_held_stone_attacks()
	{
		// The spear is equipped from slot 1, and three stones sit unequipped in slot 2.
		Game(() => PlayerEquipManager.WEAPON_EQUIP_DATA = "1101,100,1", "1101,100,1", "5027,3,0");
		var deer = Walk<AnimalInfo>("Deer");
		AnimalAI.m_fAnimalStunDuration = 9f; deer._animalAI.Animal_Stun();
		Assert.True(ui.g_SpearBTN.activeSelf);
		Host.Tap(ui.g_SpearBTN); Host.Frame();
		Host.Run(0.3f);
		Assert.Equal("2Hand-Spear-Attack1", Host.LastPlayedState(me._playerAnim));
		Assert.Equal(38, deer.hp); // spear 1101: 12
		// Switching to the stones takes three steps: the equip key, the equipped index, and
		// SetEquip on the hand.
		PlayerEquipManager.SetWeaponEquipData("5027,3,1"); WeaponManager.m_iEquipedWeaponInvenIndex = 2;
		me._weaponManager.SetEquip(5027, 1);
		Assert.True(ui.g_ObjectAttackBTN.activeSelf);
		// Waiting one second lets the spear attack end before the stone attack.
		Host.Run(1f);
		Host.Tap(ui.g_ObjectAttackBTN); Host.Frame();
		Host.Run(0.4f);
		Assert.Equal("1HAttack", Host.LastPlayedState(me._playerAnim));
		// 38 - 6 = 32.
		Assert.Equal(32, deer.hp); // stone 5027: 6
		Assert.Equal("5027,3,1", PlayerEquipManager.WEAPON_EQUIP_DATA); // hitting with a stone keeps it
		Play.Clean();
	}
}
