// Issue 4: the rules the jobs rest on, through the game code that reads ItemTable.
using Xunit;

[Collection("Engine")]
public class ItemTableTests
{
	[Fact]
	public void Item_type_decides_the_inventory_tab()
	{
		Play.Continue();
		var reward = Play.Button<UIResearchItemListInfo>();

		reward.iItemIndex = 2108;	// hat: costume inventory
		reward.GetResearchItem();
		reward.iItemIndex = 1201;	// weapon: main inventory, new at full durability
		reward.GetResearchItem();

		Assert.Equal("2108,1", InventoryData.m_Inventory_Data_ItemDataCostume[1]);
		Assert.Equal("1201,100", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[2]);
	}

	[Fact]
	public void Item_type_decides_the_equip_slot()
	{
		Play.Continue();
		var inv = Levels.Root<UIInventory>();
		InventoryData.SetInventoryValue(1, "1301,100,1");	// axe, equipped
		InventoryData.SetInventoryValue(2, "5029,8,2");		// arrows, equipped
		InventoryData.SetInventoryValue(101, "2110,1,1");	// hat, equipped

		var axe = Play.Button<UIItemObj>();
		var arrows = Play.Button<UIItemObj>();
		var hat = Play.Button<UIItemObj>();
		inv.SetInventoryIcon(axe, 1);
		inv.SetInventoryIcon(arrows, 2);
		inv.SetInventoryIcon_Costume(hat, 101);

		Assert.Equal(1, WeaponManager.m_iEquipedAxeInvenIndex);
		Assert.Equal(2, WeaponManager.m_iEquipedSubWeaponInvenIndex);
		Assert.Equal(101, WeaponManager.m_iEquipedHatInvenIndex);
		Assert.Equal("100%", axe.lbl_itemCount.text);		// equipment shows durability
		Assert.Equal("8", arrows.lbl_itemCount.text);		// stacks show a count
	}

	// The hand-craft menu's first weapon row: 1001 from 6031 x2, 6002 x2, 6062 x2.
	static UICraftListBTN Weapon1001(int grass)
	{
		Play.Continue();
		ItemData.SetItemIndex(6031, 2); InventoryData.SetInventoryValue(1, "6031,2");
		ItemData.SetItemIndex(6002, 3); InventoryData.SetInventoryValue(2, "6002,3");
		ItemData.SetItemIndex(6062, grass); InventoryData.SetInventoryValue(3, "6062," + grass);
		var btn = Play.Button<UICraftListBTN>();
		btn._uiCraft = Levels.Root<UICraft>();
		btn.index = 1001;
		btn.iFlowNumber = 1;
		return btn;
	}

	[Fact]
	public void Making_a_recipe_removes_its_materials()
	{
		var btn = Weapon1001(2);
		Play.Send(btn, "OnClick");

		Assert.Equal(0, ItemData.GetItemIndex(6031));
		Assert.Equal(1, ItemData.GetItemIndex(6002));
		Assert.Equal(0, ItemData.GetItemIndex(6062));
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[1]);
		Assert.Equal("6002,1", InventoryData.m_Inventory_Data_ItemData[2]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.Equal("1001,100", InventoryData.m_Inventory_Data_ItemData[4]);
	}

	[Fact]
	public void A_missing_material_refuses()
	{
		var btn = Weapon1001(1);
		var toast = GlobalToast.Instance;
		Play.Send(btn, "OnClick");

		Assert.Equal(2, ItemData.GetItemIndex(6031));
		Assert.Equal(3, ItemData.GetItemIndex(6002));
		Assert.Equal(1, ItemData.GetItemIndex(6062));
		Assert.Equal("6062,1", InventoryData.m_Inventory_Data_ItemData[3]);
		Assert.Equal("", InventoryData.m_Inventory_Data_ItemData[4]);
		Assert.Equal("재료가 부족합니다", toast.lbl_Msg.text);
	}
}
