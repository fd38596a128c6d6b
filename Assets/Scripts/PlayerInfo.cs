/*
 * Turns the equipped items, training levels and buffs into the player's combat and clothing stats.
 * Each getter reads an equipped item string from PlayerEquipManager, parses its item index and
 * looks up values in EquipItemData, adding bonuses from UITrainingManager levels. GetDefence also
 * changes state: every call wears down the worn shirt and pants through SetDurability.
 * SetDurability keeps the equipment and inventory records in step and unequips a piece whose
 * durability reaches zero.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
	public static int m_iTempWeaponIndexChk = 0;

	public static float GetStartHP()
	{
		// Base 60 plus 20 per training level, so level 2 gives 100.
		float HP = 60;
		float TrainingHP = (20 * UITrainingManager.m_iTrainingLevel[101]);
		return HP + TrainingHP;
	}

	/// <summary>
	/// t get damage.
	/// </summary>
	/// <returns>The <see cref="System.Int32"/>.</returns>
	public static int GetDamage()
	{
		int result = 0;
		int equipItem = 0;
		int trainingValue = 0;
		int indexValue = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
		equipItem = EquipItemData.GetItemDamage(indexValue);
		switch (WeaponManager.GetWeaponType(indexValue))
		{
		case WeaponManager.WeaponType.SWORD:
			trainingValue = UITrainingManager.m_iTrainingLevel[106];
			break;
		case WeaponManager.WeaponType.SPEAR:
			trainingValue = UITrainingManager.m_iTrainingLevel[107];
			break;
		case WeaponManager.WeaponType.BOW:
			trainingValue = UITrainingManager.m_iTrainingLevel[108];
			break;
		}
		// Each training level adds 15% of item damage, each muscle point adds 0.028%, and food
		// adds a flat bonus; the sum is truncated. Damage 10, level 2, muscle 1000, food 0: 10 + 3
		// + 2.8 = 15.8, giving 15. Weapon types other than sword, spear and bow get no training
		// bonus.
		result = (int)((equipItem) + (equipItem * (trainingValue * 0.15f)) + (equipItem * (PlayerStatus.Instance.m_iStatus_Muscle * 0.00028f)) + PlayerStatus.Instance.m_iFoodDamageUpValue);
		return result;
	}

	// 인벤토리에 가지고 있는 무기 데미지
	public static int GetDamage(int _itemIndex)
	{
		int result = 0;
		int equipItem = 0;
		equipItem = EquipItemData.GetItemDamage(_itemIndex);
		// Raw item damage only, with no training, muscle or food bonus.
		result = equipItem;
		return result;
	}

	/// <summary>
	/// 나이프 ('0')     창 ('1')     칼('2')
	/// </summary>
	/// <returns>The attack speed.</returns>
	public static float GetAttackSpeed()
	{
		float result = 0;
		float weaponAttackSpeed = 0f;
		int trainingValue = 0;
		int indexValue = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
		weaponAttackSpeed = EquipItemData.GetItemAttackSpeed(indexValue);
		// Keeps the last weapon index read here in the shared static field.
		m_iTempWeaponIndexChk = indexValue;
		switch (WeaponManager.GetWeaponType(indexValue))
		{
		case WeaponManager.WeaponType.SWORD:
			trainingValue = UITrainingManager.m_iTrainingLevel[116];
			break;
		case WeaponManager.WeaponType.SPEAR:
			trainingValue = UITrainingManager.m_iTrainingLevel[117];
			break;
		}
		// The reduction is truncated to a whole number before it is subtracted, so speed 20 at
		// level 2 gives 20 × 0.16 = 3.2, then 17. Only sword and spear training apply.
		result = weaponAttackSpeed -(int)(weaponAttackSpeed * (trainingValue * 0.08f));
		return result;
	}

	// 방어도 획득.
	public static int GetDefence()
	{
		int defenceValue = 0;
		// 런닝셔츠 반바지 이너웨어 ID값
		int shirtsInvenIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetInShirtEquipData());
		int pantsInvenIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetInPantsEquipData());

		// Both indices are read before wear is applied, so a piece that breaks on this call still
		// counts toward this result.
		if( shirtsInvenIndex > 0 )
		{
			SetDurability( ItemTable.GetItemType( shirtsInvenIndex ) );
		}
		if( pantsInvenIndex > 0 )
		{
			SetDurability( ItemTable.GetItemType( pantsInvenIndex ) );
		}

		// 런닝셔츠 반바지만 착용했을때 입게되는 데미지 감소
		defenceValue = EquipItemData.GetItemDefence(shirtsInvenIndex) + EquipItemData.GetItemDefence(pantsInvenIndex);
		return defenceValue;
	}

	// 보온도 획득.
	public static float GetWarm()
	{
		float warmValue = 0.0f;

		int shirtsInvenIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetInShirtEquipData());
		int pantsInvenIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetInPantsEquipData());

		warmValue = EquipItemData.GetItemWarm(shirtsInvenIndex) + EquipItemData.GetItemWarm(pantsInvenIndex);

		return warmValue;
	}

	public static void SetDurability( int ItemType )
	{
		int InvenIndex = 0;
		// Type 3 maps to the worn shirt's inventory slot and type 4 to the pants.
		switch( ItemType )
		{
		case 3:
			InvenIndex =  WeaponManager.m_iEquipedInShirtsInvenIndex ;
			break;
		case 4:
			InvenIndex = WeaponManager.m_iEquipedInPantsInvenIndex ;
			break;
		}

		// The item takes a durability change of -1. The returned item string is written to both
		// the equipment slot and the inventory slot so the two records match.
		string strData = InventoryData.InventoryItemDurability( InvenIndex , -1 );
		// 장비창도 내구도 셋팅.
		switch( ItemType )
		{
		case 3:
			PlayerEquipManager.SetInShirtEquipData( strData );
			break;
		case 4:
			PlayerEquipManager.SetInPantsEquipData( strData );
			break;
		}

		// 무기인벤, 착용0 장비00, 무기인벤수10
		InventoryData.SetInventoryValue( InvenIndex , strData );

		// At zero or below, the player sees a message, the equipment slot is emptied and the
		// inventory slot's used flag is cleared.
		if (InventoryData.GetInventoryItemDurability(InvenIndex) <= 0)
		{
			UIManager._uiManager.PlayerText( "장비가 파손됐어" );
			switch (ItemType)
			{
				case 3:
					PlayerEquipManager.SetInShirtEquipData( string.Empty );
					break;
				case 4:
					PlayerEquipManager.SetInPantsEquipData( string.Empty );
					break;
			}
			int clearedItemIndex = 0;
			switch( ItemType )
			{
				case 3:
					clearedItemIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetInShirtEquipData());
					break;
				case 4:
					clearedItemIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetInPantsEquipData());
					break;
			}
			InventoryData.SetInventoryItemUsedCheck( InvenIndex, 0, null );
		}
		// Inventory slots 1 to 6 also refresh the quick slot bar after the change.
		if (InvenIndex > 0 && InvenIndex < 7)
			UIManager._uiManager._QuickSlotManager.InitQuickSlot();
	}
}
