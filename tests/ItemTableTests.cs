// Issue 4: the rules the jobs rest on, through the game code that reads ItemTable.
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ItemTableTests
{
	[Fact]
	public void Item_type_decides_the_inventory_tab()
	{
		Play.Continue();
		var reward = Host.Find("ResearchItem1").GetComponent<UIResearchItemListInfo>();	// the reward window's first row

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

		var axe = inv._itemObj[1];
		var arrows = inv._itemObj[2];
		var hat = inv._itemObj_Costume[1];
		inv.SetInventoryIcon(axe, 1);
		inv.SetInventoryIcon(arrows, 2);
		inv.SetInventoryIcon_Costume(hat, 101);

		Assert.Equal(1, WeaponManager.m_iEquipedAxeInvenIndex);
		Assert.Equal(2, WeaponManager.m_iEquipedSubWeaponInvenIndex);
		Assert.Equal(101, WeaponManager.m_iEquipedHatInvenIndex);
		Assert.Equal("100%", axe.lbl_itemCount.text);		// equipment shows durability
		Assert.Equal("8", arrows.lbl_itemCount.text);		// stacks show a count
	}
}
