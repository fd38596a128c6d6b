/*
 * Keeps the game inventory as comma-separated slot strings in two static arrays and saves each
 * slot to EncryptedPlayerPrefs under its own key. Positions 1 to 48 use m_Inventory_Data_ItemData,
 * and positions 101 to 124 use m_Inventory_Data_ItemDataCostume at position minus 100. Within this
 * class, every slot write goes through SetInventoryValue, which updates the array and then the
 * saved key. The parse helpers read field 0 as the item index, field 1 as the count or durability,
 * and field 2 as the used flag. Stack changes first call GetSpareInventoryPosition or
 * GetDeclineInventoryPosition, which leave the found stack's count in a shared static field; the
 * add and decline methods then adjust that count and write it back.
 */
using System;
using UnityEngine;

/// <summary>
/// Every member is static, so callers use the class directly and none of the shown members need an
/// instance.
/// </summary>
public class InventoryData : MonoBehaviour
{
	/// <summary>
	/// Each property below reads or writes EncryptedPlayerPrefs directly under a key equal to its
	/// own name, with no caching, so every get goes to storage and every set saves at once.
	/// </summary>
	public static string INVENTORY_DATA_01
	{
		// A missing key returns whatever EncryptedPlayerPrefs.GetString gives back by default; no
		// default is chosen here.
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_01");
		}
		// In this class only SetInventoryValue calls these setters, and it does so after updating
		// the matching array entry.
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_01", value);
		}
	}

	public static string INVENTORY_DATA_02
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_02");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_02", value);
		}
	}

	public static string INVENTORY_DATA_03
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_03");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_03", value);
		}
	}

	public static string INVENTORY_DATA_04
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_04");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_04", value);
		}
	}

	public static string INVENTORY_DATA_05
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_05");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_05", value);
		}
	}

	public static string INVENTORY_DATA_06
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_06");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_06", value);
		}
	}

	public static string INVENTORY_DATA_07
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_07");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_07", value);
		}
	}

	public static string INVENTORY_DATA_08
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_08");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_08", value);
		}
	}

	public static string INVENTORY_DATA_09
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_09");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_09", value);
		}
	}

	public static string INVENTORY_DATA_10
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_10");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_10", value);
		}
	}

	public static string INVENTORY_DATA_11
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_11");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_11", value);
		}
	}

	public static string INVENTORY_DATA_12
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_12");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_12", value);
		}
	}

	public static string INVENTORY_DATA_13
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_13");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_13", value);
		}
	}

	public static string INVENTORY_DATA_14
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_14");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_14", value);
		}
	}

	public static string INVENTORY_DATA_15
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_15");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_15", value);
		}
	}

	public static string INVENTORY_DATA_16
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_16");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_16", value);
		}
	}

	public static string INVENTORY_DATA_17
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_17");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_17", value);
		}
	}

	public static string INVENTORY_DATA_18
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_18");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_18", value);
		}
	}

	public static string INVENTORY_DATA_19
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_19");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_19", value);
		}
	}

	public static string INVENTORY_DATA_20
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_20");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_20", value);
		}
	}

	public static string INVENTORY_DATA_21
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_21");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_21", value);
		}
	}

	public static string INVENTORY_DATA_22
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_22");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_22", value);
		}
	}

	public static string INVENTORY_DATA_23
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_23");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_23", value);
		}
	}

	public static string INVENTORY_DATA_24
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_24");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_24", value);
		}
	}

	/// <summary>
	/// Positions 25 to 48 form the second area, which the empty, spare and position searches size
	/// from UITrainingManager.m_iTrainingLevel[114].
	/// </summary>
	public static string INVENTORY_DATA_25
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_25");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_25", value);
		}
	}

	public static string INVENTORY_DATA_26
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_26");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_26", value);
		}
	}

	public static string INVENTORY_DATA_27
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_27");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_27", value);
		}
	}

	public static string INVENTORY_DATA_28
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_28");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_28", value);
		}
	}

	public static string INVENTORY_DATA_29
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_29");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_29", value);
		}
	}

	public static string INVENTORY_DATA_30
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_30");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_30", value);
		}
	}

	public static string INVENTORY_DATA_31
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_31");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_31", value);
		}
	}

	public static string INVENTORY_DATA_32
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_32");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_32", value);
		}
	}

	public static string INVENTORY_DATA_33
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_33");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_33", value);
		}
	}

	public static string INVENTORY_DATA_34
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_34");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_34", value);
		}
	}

	public static string INVENTORY_DATA_35
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_35");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_35", value);
		}
	}

	public static string INVENTORY_DATA_36
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_36");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_36", value);
		}
	}

	public static string INVENTORY_DATA_37
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_37");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_37", value);
		}
	}

	public static string INVENTORY_DATA_38
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_38");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_38", value);
		}
	}

	public static string INVENTORY_DATA_39
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_39");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_39", value);
		}
	}

	public static string INVENTORY_DATA_40
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_40");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_40", value);
		}
	}

	public static string INVENTORY_DATA_41
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_41");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_41", value);
		}
	}

	public static string INVENTORY_DATA_42
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_42");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_42", value);
		}
	}

	public static string INVENTORY_DATA_43
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_43");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_43", value);
		}
	}

	public static string INVENTORY_DATA_44
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_44");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_44", value);
		}
	}

	public static string INVENTORY_DATA_45
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_45");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_45", value);
		}
	}

	public static string INVENTORY_DATA_46
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_46");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_46", value);
		}
	}

	public static string INVENTORY_DATA_47
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_47");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_47", value);
		}
	}

	public static string INVENTORY_DATA_48
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_48");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_48", value);
		}
	}

	/// <summary>
	/// Keys 101 to 124 save costume positions; in memory these live at
	/// m_Inventory_Data_ItemDataCostume[position - 100], which is indices 1 to 24.
	/// </summary>
	public static string INVENTORY_DATA_101
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_101");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_101", value);
		}
	}

	public static string INVENTORY_DATA_102
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_102");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_102", value);
		}
	}

	public static string INVENTORY_DATA_103
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_103");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_103", value);
		}
	}

	public static string INVENTORY_DATA_104
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_104");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_104", value);
		}
	}

	public static string INVENTORY_DATA_105
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_105");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_105", value);
		}
	}

	public static string INVENTORY_DATA_106
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_106");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_106", value);
		}
	}

	public static string INVENTORY_DATA_107
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_107");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_107", value);
		}
	}

	public static string INVENTORY_DATA_108
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_108");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_108", value);
		}
	}

	public static string INVENTORY_DATA_109
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_109");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_109", value);
		}
	}

	public static string INVENTORY_DATA_110
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_110");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_110", value);
		}
	}

	public static string INVENTORY_DATA_111
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_111");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_111", value);
		}
	}

	public static string INVENTORY_DATA_112
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_112");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_112", value);
		}
	}

	public static string INVENTORY_DATA_113
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_113");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_113", value);
		}
	}

	public static string INVENTORY_DATA_114
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_114");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_114", value);
		}
	}

	public static string INVENTORY_DATA_115
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_115");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_115", value);
		}
	}

	public static string INVENTORY_DATA_116
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_116");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_116", value);
		}
	}

	public static string INVENTORY_DATA_117
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_117");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_117", value);
		}
	}

	public static string INVENTORY_DATA_118
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_118");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_118", value);
		}
	}

	public static string INVENTORY_DATA_119
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_119");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_119", value);
		}
	}

	public static string INVENTORY_DATA_120
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_120");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_120", value);
		}
	}

	public static string INVENTORY_DATA_121
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_121");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_121", value);
		}
	}

	public static string INVENTORY_DATA_122
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_122");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_122", value);
		}
	}

	public static string INVENTORY_DATA_123
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_123");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_123", value);
		}
	}

	public static string INVENTORY_DATA_124
	{
		get
		{
			return EncryptedPlayerPrefs.GetString("INVENTORY_DATA_124");
		}
		set
		{
			EncryptedPlayerPrefs.SetString("INVENTORY_DATA_124", value);
		}
	}

	/// <summary>
	/// Writes one slot to both the in-memory array and its saved key. Valid positions are 0 to 48
	/// and 100 to 124. A value from 49 to 99, or above 124, runs past the array lengths of 49 and
	/// 25 and throws IndexOutOfRangeException before anything is saved.
	/// </summary>
	public static void SetInventoryValue(int _invenPosition, string _itemData)
	{
		// Zero and negative positions collapse to 0, so they overwrite array entry 0; the switch
		// below has no case 0, so that entry is never saved.
		if (_invenPosition <= 0)
		{
			_invenPosition = 0;
		}
		// A value below 100 indexes the bag array by the position itself, and 100 or above indexes
		// the costume array by the offset; for example, 107 writes
		// m_Inventory_Data_ItemDataCostume[7].
		if (_invenPosition < 100)
		{
			InventoryData.m_Inventory_Data_ItemData[_invenPosition] = _itemData;
		}
		else
		{
			InventoryData.m_Inventory_Data_ItemDataCostume[_invenPosition - 100] = _itemData;
		}
		// The array has already changed before this switch runs, so the cache is updated even for
		// positions 0 and 100, which have no saved key.
		switch (_invenPosition)
		{
		// Each case assigns through the matching property, which saves to storage at once, then
		// returns.
		case 1:
			InventoryData.INVENTORY_DATA_01 = _itemData;
			return;
		case 2:
			InventoryData.INVENTORY_DATA_02 = _itemData;
			return;
		case 3:
			InventoryData.INVENTORY_DATA_03 = _itemData;
			return;
		case 4:
			InventoryData.INVENTORY_DATA_04 = _itemData;
			return;
		case 5:
			InventoryData.INVENTORY_DATA_05 = _itemData;
			return;
		case 6:
			InventoryData.INVENTORY_DATA_06 = _itemData;
			return;
		case 7:
			InventoryData.INVENTORY_DATA_07 = _itemData;
			return;
		case 8:
			InventoryData.INVENTORY_DATA_08 = _itemData;
			return;
		case 9:
			InventoryData.INVENTORY_DATA_09 = _itemData;
			return;
		case 10:
			InventoryData.INVENTORY_DATA_10 = _itemData;
			return;
		case 11:
			InventoryData.INVENTORY_DATA_11 = _itemData;
			return;
		case 12:
			InventoryData.INVENTORY_DATA_12 = _itemData;
			return;
		case 13:
			InventoryData.INVENTORY_DATA_13 = _itemData;
			return;
		case 14:
			InventoryData.INVENTORY_DATA_14 = _itemData;
			return;
		case 15:
			InventoryData.INVENTORY_DATA_15 = _itemData;
			return;
		case 16:
			InventoryData.INVENTORY_DATA_16 = _itemData;
			return;
		case 17:
			InventoryData.INVENTORY_DATA_17 = _itemData;
			return;
		case 18:
			InventoryData.INVENTORY_DATA_18 = _itemData;
			return;
		case 19:
			InventoryData.INVENTORY_DATA_19 = _itemData;
			return;
		case 20:
			InventoryData.INVENTORY_DATA_20 = _itemData;
			return;
		case 21:
			InventoryData.INVENTORY_DATA_21 = _itemData;
			return;
		case 22:
			InventoryData.INVENTORY_DATA_22 = _itemData;
			return;
		case 23:
			InventoryData.INVENTORY_DATA_23 = _itemData;
			return;
		case 24:
			InventoryData.INVENTORY_DATA_24 = _itemData;
			return;
		case 25:
			InventoryData.INVENTORY_DATA_25 = _itemData;
			return;
		case 26:
			InventoryData.INVENTORY_DATA_26 = _itemData;
			return;
		case 27:
			InventoryData.INVENTORY_DATA_27 = _itemData;
			return;
		case 28:
			InventoryData.INVENTORY_DATA_28 = _itemData;
			return;
		case 29:
			InventoryData.INVENTORY_DATA_29 = _itemData;
			return;
		case 30:
			InventoryData.INVENTORY_DATA_30 = _itemData;
			return;
		case 31:
			InventoryData.INVENTORY_DATA_31 = _itemData;
			return;
		case 32:
			InventoryData.INVENTORY_DATA_32 = _itemData;
			return;
		case 33:
			InventoryData.INVENTORY_DATA_33 = _itemData;
			return;
		case 34:
			InventoryData.INVENTORY_DATA_34 = _itemData;
			return;
		case 35:
			InventoryData.INVENTORY_DATA_35 = _itemData;
			return;
		case 36:
			InventoryData.INVENTORY_DATA_36 = _itemData;
			return;
		case 37:
			InventoryData.INVENTORY_DATA_37 = _itemData;
			return;
		case 38:
			InventoryData.INVENTORY_DATA_38 = _itemData;
			return;
		case 39:
			InventoryData.INVENTORY_DATA_39 = _itemData;
			return;
		case 40:
			InventoryData.INVENTORY_DATA_40 = _itemData;
			return;
		case 41:
			InventoryData.INVENTORY_DATA_41 = _itemData;
			return;
		case 42:
			InventoryData.INVENTORY_DATA_42 = _itemData;
			return;
		case 43:
			InventoryData.INVENTORY_DATA_43 = _itemData;
			return;
		case 44:
			InventoryData.INVENTORY_DATA_44 = _itemData;
			return;
		case 45:
			InventoryData.INVENTORY_DATA_45 = _itemData;
			return;
		case 46:
			InventoryData.INVENTORY_DATA_46 = _itemData;
			return;
		case 47:
			InventoryData.INVENTORY_DATA_47 = _itemData;
			return;
		case 48:
			InventoryData.INVENTORY_DATA_48 = _itemData;
			return;
		// The costume cases use the full 101-based position, not the array offset used above.
		case 101:
			InventoryData.INVENTORY_DATA_101 = _itemData;
			return;
		case 102:
			InventoryData.INVENTORY_DATA_102 = _itemData;
			return;
		case 103:
			InventoryData.INVENTORY_DATA_103 = _itemData;
			return;
		case 104:
			InventoryData.INVENTORY_DATA_104 = _itemData;
			return;
		case 105:
			InventoryData.INVENTORY_DATA_105 = _itemData;
			return;
		case 106:
			InventoryData.INVENTORY_DATA_106 = _itemData;
			return;
		case 107:
			InventoryData.INVENTORY_DATA_107 = _itemData;
			return;
		case 108:
			InventoryData.INVENTORY_DATA_108 = _itemData;
			return;
		case 109:
			InventoryData.INVENTORY_DATA_109 = _itemData;
			return;
		case 110:
			InventoryData.INVENTORY_DATA_110 = _itemData;
			return;
		case 111:
			InventoryData.INVENTORY_DATA_111 = _itemData;
			return;
		case 112:
			InventoryData.INVENTORY_DATA_112 = _itemData;
			return;
		case 113:
			InventoryData.INVENTORY_DATA_113 = _itemData;
			return;
		case 114:
			InventoryData.INVENTORY_DATA_114 = _itemData;
			return;
		case 115:
			InventoryData.INVENTORY_DATA_115 = _itemData;
			return;
		case 116:
			InventoryData.INVENTORY_DATA_116 = _itemData;
			return;
		case 117:
			InventoryData.INVENTORY_DATA_117 = _itemData;
			return;
		case 118:
			InventoryData.INVENTORY_DATA_118 = _itemData;
			return;
		case 119:
			InventoryData.INVENTORY_DATA_119 = _itemData;
			return;
		case 120:
			InventoryData.INVENTORY_DATA_120 = _itemData;
			return;
		case 121:
			InventoryData.INVENTORY_DATA_121 = _itemData;
			return;
		case 122:
			InventoryData.INVENTORY_DATA_122 = _itemData;
			return;
		case 123:
			InventoryData.INVENTORY_DATA_123 = _itemData;
			return;
		case 124:
			InventoryData.INVENTORY_DATA_124 = _itemData;
			return;
		// Positions 0 and 100 end up here and are kept in memory only.
		default:
			return;
		}
	}

	/// <summary>
	/// Reads the cached array, not storage, and does no bounds check, so the position must be 0 to
	/// 48. An entry that was never assigned is null.
	/// </summary>
	public static string GetInventoryItemData(int _invenPosition)
	{
		return InventoryData.m_Inventory_Data_ItemData[_invenPosition];
	}

	/// <summary>
	/// Returns the third comma field as an int. It returns 0 when the string is null or empty or
	/// has fewer than three fields: "2001,40,1" gives 1 and "2001,40" gives 0. A non-numeric third
	/// field makes int.Parse throw. The logic is the same as GetItemUsedCheckParse.
	/// </summary>
	public static int GetEquipedInventoryIndex(string _itemData)
	{
		if (string.IsNullOrEmpty(_itemData))
		{
			return 0;
		}
		// Splits on commas only and keeps empty fields, so "2001,,1" still has three fields, with
		// the middle one empty.
		string[] itemFields = _itemData.Split(",".ToCharArray());
		if (itemFields.Length <= 2)
		{
			return 0;
		}
		return int.Parse(itemFields[2]);
	}

	/// <summary>
	/// Returns the item index from field 0 of a bag slot, or 0 for an empty slot, so 0 also means
	/// no item. Field 0 must be numeric.
	/// </summary>
	public static int GetInventoryItemIndex(int _invenPosition)
	{
		if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[_invenPosition]))
		{
			return 0;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemData[_invenPosition].Split(",".ToCharArray());
		return int.Parse(itemFields[0]);
	}

	/// <summary>
	/// Takes the costume array index 0 to 24, not the 101-based position returned by the costume
	/// searches.
	/// </summary>
	public static int GetInventoryItemIndex_COSTUME(int _invenPosition)
	{
		if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemDataCostume[_invenPosition]))
		{
			return 0;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemDataCostume[_invenPosition].Split(",".ToCharArray());
		return int.Parse(itemFields[0]);
	}

	/// <summary>
	/// Returns field 1 of a bag slot, or 0 when the slot is empty. A non-empty slot needs at least
	/// two fields, or reading itemFields[1] throws.
	/// </summary>
	public static int GetInventoryItemDurability(int _invenPosition)
	{
		if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[_invenPosition]))
		{
			return 0;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemData[_invenPosition].Split(",".ToCharArray());
		return int.Parse(itemFields[1]);
	}

	/// <summary>
	/// Works out, without storing it, the slot string after AddDurabillity is added to field 1; a
	/// negative value wears the item down. It returns an empty string when the slot is empty or the
	/// result is 0 or below, and a caller can write that back to clear the slot. For example,
	/// "2001,5,1" with -2 gives "2001,3,1", and with -5 it gives "".
	/// </summary>
	public static string InventoryItemDurability(int _invenPosition, int AddDurabillity)
	{
		if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[_invenPosition]))
		{
			return string.Empty;
		}
		string newItemData = string.Empty;
		string[] itemFields = InventoryData.m_Inventory_Data_ItemData[_invenPosition].Split(",".ToCharArray());
		int durability = int.Parse(itemFields[1]);
		durability += AddDurabillity;
		if (durability <= 0)
		{
			return string.Empty;
		}
		// string.Concat on a single int produces its decimal text, replacing only field 1.
		itemFields[1] = string.Concat(durability);
		// Rejoins every field, including any beyond the third, with commas between them and no
		// trailing comma.
		for (int i = 0; i < itemFields.Length; i++)
		{
			newItemData += itemFields[i];
			if (i < itemFields.Length - 1)
			{
				newItemData += ",";
			}
		}
		return newItemData;
	}

	/// <summary>
	/// Returns the used flag from field 2 of a bag slot. Positions at 49 or above return 0 instead
	/// of throwing, but negative positions still index the array directly.
	/// </summary>
	public static int GetInventoryItemUsedCheck(int _invenPosition)
	{
		if (_invenPosition >= InventoryData.m_Inventory_Data_ItemData.Length)
		{
			return 0;
		}
		if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[_invenPosition]))
		{
			return 0;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemData[_invenPosition].Split(",".ToCharArray());
		if (itemFields.Length <= 2)
		{
			return 0;
		}
		return int.Parse(itemFields[2]);
	}

	/// <summary>
	/// Costume version: it takes the array index 0 to 24 and, unlike the bag version, has no length
	/// check.
	/// </summary>
	public static int GetInventoryItemUsedCheck_COSTUME(int _invenPosition)
	{
		if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemDataCostume[_invenPosition]))
		{
			return 0;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemDataCostume[_invenPosition].Split(",".ToCharArray());
		if (itemFields.Length <= 2)
		{
			return 0;
		}
		return int.Parse(itemFields[2]);
	}

	/// <summary>
	/// Parses field 2 of any slot string, returning 0 for null, empty or two-field input;
	/// "5001,1,2" gives 2.
	/// </summary>
	public static int GetItemUsedCheckParse(string _itemData)
	{
		if (string.IsNullOrEmpty(_itemData))
		{
			return 0;
		}
		string[] itemFields = _itemData.Split(",".ToCharArray());
		if (itemFields.Length <= 2)
		{
			return 0;
		}
		return int.Parse(itemFields[2]);
	}

	/// <summary>
	/// Finds the lowest bag-array position from 1 to 48 whose item type, per ItemTable.GetItemType,
	/// equals _itemType and whose used flag is 1 or more. It returns 0 when none match. It scans
	/// the whole array whatever the bag level, and entries with fewer than three fields never
	/// match.
	/// </summary>
	public static int GetUsedInventoryPosition(int _itemType)
	{
		for (int i = 1; i < InventoryData.m_Inventory_Data_ItemData.Length; i++)
		{
			if (!string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				string[] itemFields = InventoryData.m_Inventory_Data_ItemData[i].Split(",".ToCharArray());
				int itemIndex = 0;
				int usedCheck = 0;
				if (itemFields.Length > 2)
				{
					itemIndex = int.Parse(itemFields[0]);
					usedCheck = int.Parse(itemFields[2]);
					if (ItemTable.GetItemType(itemIndex) == _itemType && usedCheck >= 1)
					{
						return i;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns a 101-based position from 101 to 124, or 0. The other _COSTUME getters and setters
	/// take the array index, so subtract 100 before passing this result to them.
	/// </summary>
	public static int GetUsedInventoryPosition_COSTUME(int _itemType)
	{
		// The upper bound Length + 100 is 125, so i runs from 101 to 124 and i - 100 covers array
		// indices 1 to 24.
		for (int i = 101; i < InventoryData.m_Inventory_Data_ItemDataCostume.Length + 100; i++)
		{
			if (!string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemDataCostume[i - 100]))
			{
				string[] itemFields = InventoryData.m_Inventory_Data_ItemDataCostume[i - 100].Split(",".ToCharArray());
				int itemIndex = 0;
				int usedCheck = 0;
				if (itemFields.Length > 2)
				{
					itemIndex = int.Parse(itemFields[0]);
					usedCheck = int.Parse(itemFields[2]);
					if (ItemTable.GetItemType(itemIndex) == _itemType && usedCheck >= 1)
					{
						return i;
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Rewrites a bag slot as index,count,_usedChk, dropping any field after the third. It sends
	/// the new string to the UI object, if one is given, and to storage. Positions of 0 or below
	/// are ignored. A single-field slot, including an empty string, is left as it is; the slot must
	/// not be null, since Split is called on it directly.
	/// </summary>
	public static void SetInventoryItemUsedCheck(int _invenPosition, int _usedChk, UIItemObj _itemObj)
	{
		if (_invenPosition <= 0)
		{
			return;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemData[_invenPosition].Split(",".ToCharArray());
		if (itemFields.Length <= 1)
		{
			return;
		}
		// Boxes _usedChk and formats it as text; the fields "2001","40","0" with _usedChk 1 become
		// "2001,40,1".
		string newItemData = string.Concat(new object[]
		{
			itemFields[0],
			",",
			itemFields[1],
			",",
			_usedChk
		});
		// Updating the UI object too keeps what it holds identical to what is stored.
		if (_itemObj != null)
		{
			_itemObj.m_ItemData = newItemData;
		}
		InventoryData.SetInventoryValue(_invenPosition, newItemData);
	}

	/// <summary>
	/// Costume version: it takes the array index 1 to 24 and adds 100 before calling
	/// SetInventoryValue, so index 7 is saved under INVENTORY_DATA_107.
	/// </summary>
	public static void SetInventoryItemUsedCheck_COSTUME(int _invenPosition, int _usedChk, UIItemObj _itemObj)
	{
		if (_invenPosition <= 0)
		{
			return;
		}
		string[] itemFields = InventoryData.m_Inventory_Data_ItemDataCostume[_invenPosition].Split(",".ToCharArray());
		if (itemFields.Length <= 1)
		{
			return;
		}
		string newItemData = string.Concat(new object[]
		{
			itemFields[0],
			",",
			itemFields[1],
			",",
			_usedChk
		});
		if (_itemObj != null)
		{
			_itemObj.m_ItemData = newItemData;
		}
		InventoryData.SetInventoryValue(_invenPosition + 100, newItemData);
	}

	/// <summary>
	/// Returns field 0 of any slot string, or 0 for null or empty. GetItemInventoryPosition relies
	/// on empty slots giving 0 here.
	/// </summary>
	public static int GetItemIndexParse(string _itemData)
	{
		if (string.IsNullOrEmpty(_itemData))
		{
			return 0;
		}
		string[] itemFields = _itemData.Split(",".ToCharArray());
		return int.Parse(itemFields[0]);
	}

	/// <summary>
	/// Returns field 1 of any slot string, or 0 for null or empty. The string needs at least two
	/// fields.
	/// </summary>
	public static int GetItemDurabilityParse(string _itemData)
	{
		if (string.IsNullOrEmpty(_itemData))
		{
			return 0;
		}
		string[] itemFields = _itemData.Split(",".ToCharArray());
		return int.Parse(itemFields[1]);
	}

	/// <summary>
	/// Returns the first empty position, searching the bag area first and then the second area, and
	/// returns 0 when both are full. The bag holds 12 slots at bag level 0 or any level other than
	/// 1 or 2, 18 at level 1 and 24 at level 2.
	/// </summary>
	public static int GetEmptyInventoryPosition()
	{
		int slotCount = 12;
		if (UIInventory.m_iInventoryBagLevel == 1)
		{
			slotCount = 18;
		}
		else if (UIInventory.m_iInventoryBagLevel == 2)
		{
			slotCount = 24;
		}
		for (int i = 1; i <= slotCount; i++)
		{
			if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				return i;
			}
		}
		// The second area always starts at 25 and holds 3 slots plus 3 per level of
		// m_iTrainingLevel[114]. Level 2 gives 9 slots, positions 25 to 33; level 7 gives 24
		// slots, reaching position 48, the last array index.
		slotCount = 3 + UITrainingManager.m_iTrainingLevel[114] * 3;
		for (int i = 25; i < 25 + slotCount; i++)
		{
			if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				return i;
			}
		}
		return 0;
	}

	public static int GetEmptyInventoryPosition_COSTUME()
	{
		for (int i = 101; i < InventoryData.m_Inventory_Data_ItemDataCostume.Length + 100; i++)
		{
			if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemDataCostume[i - 100]))
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Searches in the same order and ranges as GetEmptyInventoryPosition but matches on the item
	/// index in field 0. Because empty slots parse to 0, passing 0 returns the first empty slot. A
	/// match returns its position; no match returns 0.
	/// </summary>
	public static int GetItemInventoryPosition(int _ItemIndex)
	{
		int slotCount = 12;
		if (UIInventory.m_iInventoryBagLevel == 1)
		{
			slotCount = 18;
		}
		else if (UIInventory.m_iInventoryBagLevel == 2)
		{
			slotCount = 24;
		}
		for (int i = 1; i <= slotCount; i++)
		{
			if (_ItemIndex == InventoryData.GetItemIndexParse(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				return i;
			}
		}
		slotCount = 3 + UITrainingManager.m_iTrainingLevel[114] * 3;
		for (int i = 25; i < 25 + slotCount; i++)
		{
			if (_ItemIndex == InventoryData.GetItemIndexParse(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns false once the count of filled entries in 1 to 48 reaches UIInventory's bag total
	/// plus its second-area total, and true otherwise. It counts every filled entry, wherever it
	/// lies. With totals of 18 and 6, the 24th filled entry found gives false.
	/// </summary>
	public static bool GetCheckEmptyInventory_NoAmountItem()
	{
		int filledSlotCount = 0;
		for (int i = 1; i < InventoryData.m_Inventory_Data_ItemData.Length; i++)
		{
			if (!string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				filledSlotCount++;
				if (filledSlotCount >= UIInventory.GetBagInventoryTotalSlotCount() + UIInventory.GetTrainingInventoryTotalSlotCount())
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the first empty position in one area: tab 1 searches the bag range sized by bag
	/// level, and tab 2 searches the range starting at 25. Any other tab, or a full area, returns
	/// 0.
	/// </summary>
	public static int GetSpareInventoryTapPosition(int _tapIndex)
	{
		int slotCount = 0;
		if (_tapIndex == 1)
		{
			slotCount = 12;
			if (UIInventory.m_iInventoryBagLevel == 1)
			{
				slotCount = 18;
			}
			else if (UIInventory.m_iInventoryBagLevel == 2)
			{
				slotCount = 24;
			}
			for (int i = 1; i <= slotCount; i++)
			{
				if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
				{
					return i;
				}
			}
		}
		else if (_tapIndex == 2)
		{
			slotCount = 3 + UITrainingManager.m_iTrainingLevel[114] * 3;
			for (int i = 25; i < 25 + slotCount; i++)
			{
				if (string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
				{
					return i;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Finds where _itemIndex can be stacked and leaves that stack's current count in
	/// m_iSpareInventoryItemCount. It returns the position of this item's stack whose count is
	/// below INVENTORY_SLOT_MAX_COUNT, 0 when no such stack exists but room remains, or -1 when the
	/// filled count reaches capacity. Filled slots need two numeric fields, since both are parsed
	/// unconditionally.
	/// </summary>
	public static int GetSpareInventoryPosition(int _itemIndex)
	{
		int filledSlotCount = 0;
		int slotCount = 12;
		if (UIInventory.m_iInventoryBagLevel == 1)
		{
			slotCount = 18;
		}
		else if (UIInventory.m_iInventoryBagLevel == 2)
		{
			slotCount = 24;
		}
		for (int i = 1; i <= slotCount; i++)
		{
			if (!string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				// Reset at every filled slot, so a non-matching slot never leaves a stale count
				// behind.
				InventoryData.m_iSpareInventoryItemCount = 0;
				string[] itemFields = InventoryData.m_Inventory_Data_ItemData[i].Split(",".ToCharArray());
				int slotItemIndex = int.Parse(itemFields[0]);
				int slotItemCount = int.Parse(itemFields[1]);
				// A stack already at the cap (50 by default) is skipped and counted as filled, so
				// the caller starts a new stack instead.
				if (_itemIndex == slotItemIndex && slotItemCount < InventoryData.INVENTORY_SLOT_MAX_COUNT)
				{
					InventoryData.m_iSpareInventoryItemCount = slotItemCount;
					return i;
				}
				filledSlotCount++;
			}
		}
		// When m_iTrainingLevel[104] is 0 or below, only the bag counts: with a bag total of 12
		// and 12 filled non-matching slots, the result is -1. Otherwise the second area is scanned
		// too, and capacity is the bag total plus the second-area total.
		if (UITrainingManager.m_iTrainingLevel[104] <= 0)
		{
			if (filledSlotCount >= UIInventory.GetBagInventoryTotalSlotCount())
			{
				return -1;
			}
		}
		else
		{
			slotCount = 3 + UITrainingManager.m_iTrainingLevel[114] * 3;
			for (int i = 25; i < 25 + slotCount; i++)
			{
				if (!string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
				{
					InventoryData.m_iSpareInventoryItemCount = 0;
					string[] itemFields = InventoryData.m_Inventory_Data_ItemData[i].Split(",".ToCharArray());
					int slotItemIndex = int.Parse(itemFields[0]);
					int slotItemCount = int.Parse(itemFields[1]);
					if (_itemIndex == slotItemIndex && slotItemCount < InventoryData.INVENTORY_SLOT_MAX_COUNT)
					{
						InventoryData.m_iSpareInventoryItemCount = slotItemCount;
						return i;
					}
					filledSlotCount++;
					// The capacity check runs after each filled slot in this area, so -1 can be
					// returned before every slot here has been examined.
					if (filledSlotCount >= UIInventory.GetBagInventoryTotalSlotCount() + UIInventory.GetTrainingInventoryTotalSlotCount())
					{
						return -1;
					}
				}
			}
		}
		// Reset so that, when 0 is returned, the caller starts counting from an empty stack.
		InventoryData.m_iSpareInventoryItemCount = 0;
		return 0;
	}

	/// <summary>
	/// Searches from position 48 down to 1 for a slot holding _itemIndex, so the highest-positioned
	/// stack is drained first. It stores that stack's count in m_iHaveInventoryItemCount and
	/// returns the position, or 0 when none is found. The count is reset to 0 at each filled slot
	/// examined, so after a miss it is 0 unless the array had no filled entries, in which case the
	/// earlier value remains.
	/// </summary>
	public static int GetDeclineInventoryPosition(int _itemIndex)
	{
		for (int i = InventoryData.m_Inventory_Data_ItemData.Length - 1; i > 0; i--)
		{
			if (!string.IsNullOrEmpty(InventoryData.m_Inventory_Data_ItemData[i]))
			{
				InventoryData.m_iHaveInventoryItemCount = 0;
				string[] itemFields = InventoryData.m_Inventory_Data_ItemData[i].Split(",".ToCharArray());
				int slotItemIndex = int.Parse(itemFields[0]);
				int slotItemCount = int.Parse(itemFields[1]);
				if (_itemIndex == slotItemIndex)
				{
					InventoryData.m_iHaveInventoryItemCount = slotItemCount;
					return i;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Adds _itemAddValue of an item. It tops up an unfinished stack first and spills the rest into
	/// new stacks of at most INVENTORY_SLOT_MAX_COUNT. It returns false with nothing changed when
	/// GetSpareInventoryPosition reports -1, and otherwise returns true after rebuilding the quick
	/// slots. With a cap of 50, a stack of 45 plus 120 gives 165: that stack becomes 50, and new
	/// slots get 50, 50 and 15.
	/// </summary>
	public static bool SetItemAmountInventory(int _itemIndex, int _itemAddValue)
	{
		int loopCount = 0;
		// This call must come first, because it sets m_iSpareInventoryItemCount to the existing
		// stack's count, or to 0 when no open stack exists.
		int spareInventoryPosition = InventoryData.GetSpareInventoryPosition(_itemIndex);
		if (spareInventoryPosition == -1)
		{
			return false;
		}
		// From here, m_iSpareInventoryItemCount holds the total still to place: the old stack plus
		// the addition.
		InventoryData.m_iSpareInventoryItemCount += _itemAddValue;
		// ItemData receives the new total for this item index before any slot is written, and
		// later steps never undo it.
		ItemData.SetItemIndex(_itemIndex, ItemData.GetItemIndex(_itemIndex) + _itemAddValue);
		// Above the cap, the target is filled to the cap here and the loop places the rest. The
		// target is the open stack, or a new empty slot when the position is 0.
		if (InventoryData.m_iSpareInventoryItemCount > InventoryData.INVENTORY_SLOT_MAX_COUNT)
		{
			if (spareInventoryPosition == 0)
			{
				// Arrow items and item index 5027 use the three-argument m_sItemValue. For a new
				// slot the third argument is 0; for an existing stack it is that slot's current
				// used flag, so the flag is carried over.
				if (ItemTable.m_bArrowItem(_itemIndex) || _itemIndex == 5027)
				{
					InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.INVENTORY_SLOT_MAX_COUNT, 0));
				}
				else
				{
					InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.INVENTORY_SLOT_MAX_COUNT));
				}
			}
			else if (spareInventoryPosition > 0)
			{
				if (ItemTable.m_bArrowItem(_itemIndex) || _itemIndex == 5027)
				{
					InventoryData.SetInventoryValue(spareInventoryPosition, ItemTable.m_sItemValue(_itemIndex, InventoryData.INVENTORY_SLOT_MAX_COUNT, InventoryData.GetInventoryItemUsedCheck(spareInventoryPosition)));
				}
				else
				{
					InventoryData.SetInventoryValue(spareInventoryPosition, ItemTable.m_sItemValue(_itemIndex, InventoryData.INVENTORY_SLOT_MAX_COUNT));
				}
			}
			// Each pass takes one full stack off the running total and places the next stack. A
			// remainder of 50 or less becomes the last stack and ends the loop. loopCount stops
			// the loop after ten passes, so this loop creates at most ten stacks.
			while (InventoryData.m_iSpareInventoryItemCount > InventoryData.INVENTORY_SLOT_MAX_COUNT && loopCount < 10)
			{
				InventoryData.m_iSpareInventoryItemCount -= InventoryData.INVENTORY_SLOT_MAX_COUNT;
				if (InventoryData.m_iSpareInventoryItemCount > InventoryData.INVENTORY_SLOT_MAX_COUNT)
				{
					if (ItemTable.m_bArrowItem(_itemIndex) || _itemIndex == 5027)
					{
						InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.INVENTORY_SLOT_MAX_COUNT, 0));
					}
					else
					{
						InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.INVENTORY_SLOT_MAX_COUNT));
					}
				}
				else if (ItemTable.m_bArrowItem(_itemIndex) || _itemIndex == 5027)
				{
					InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iSpareInventoryItemCount, 0));
				}
				else
				{
					InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iSpareInventoryItemCount));
				}
				loopCount++;
			}
		}
		else if (spareInventoryPosition == 0)
		{
			// No overflow and no open stack, so the whole amount goes into one new empty slot.
			if (ItemTable.m_bArrowItem(_itemIndex) || _itemIndex == 5027)
			{
				InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iSpareInventoryItemCount, 0));
			}
			else
			{
				InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition(), ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iSpareInventoryItemCount));
			}
		}
		else if (spareInventoryPosition > 0)
		{
			// No overflow with an open stack: that slot is rewritten with the old count plus the
			// addition, so 20 plus 15 gives 35.
			if (ItemTable.m_bArrowItem(_itemIndex) || _itemIndex == 5027)
			{
				InventoryData.SetInventoryValue(spareInventoryPosition, ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iSpareInventoryItemCount, InventoryData.GetInventoryItemUsedCheck(spareInventoryPosition)));
			}
			else
			{
				InventoryData.SetInventoryValue(spareInventoryPosition, ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iSpareInventoryItemCount));
			}
		}
		// Quick slots are rebuilt after every successful add, which requires UIManager._uiManager
		// and its _QuickSlotManager to be set.
		UIManager._uiManager._QuickSlotManager.InitQuickSlot();
		return true;
	}

	/// <summary>
	/// Removes _itemDeclineValue of an item, starting with the highest-positioned stack and
	/// carrying any shortfall to further stacks. Removing 35 when that stack holds 20 gives 20 - 35
	/// = -15; that slot is then written with count 0, and the next stack found absorbs the -15.
	/// </summary>
	public static void SetDeclineItemAmountInventory(int _itemIndex, int _itemDeclineValue)
	{
		int loopCount = 0;
		int invenPosition = InventoryData.GetDeclineInventoryPosition(_itemIndex);
		int remainingCount = 0;
		// m_iHaveInventoryItemCount now holds the found stack's count minus the amount; a negative
		// value is the shortfall still to take.
		InventoryData.m_iHaveInventoryItemCount -= _itemDeclineValue;
		remainingCount = InventoryData.m_iHaveInventoryItemCount;
		if (InventoryData.m_iHaveInventoryItemCount < 0)
		{
			if (invenPosition > 0)
			{
				InventoryData.SetInventoryValue(invenPosition, ItemTable.m_sItemValue(_itemIndex, 0));
			}
			// Each pass runs the lookup again and adds the shortfall to the count it finds. If
			// that stack held 30, 30 - 15 = 15 is written and the loop ends; otherwise the slot is
			// written with 0 and the new shortfall carries on. The loop runs at most ten passes.
			while (remainingCount < 0 && loopCount < 10)
			{
				invenPosition = InventoryData.GetDeclineInventoryPosition(_itemIndex);
				InventoryData.m_iHaveInventoryItemCount += remainingCount;
				if (InventoryData.m_iHaveInventoryItemCount >= 0)
				{
					remainingCount = 0;
					InventoryData.SetInventoryValue(invenPosition, ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iHaveInventoryItemCount));
				}
				else
				{
					remainingCount = InventoryData.m_iHaveInventoryItemCount;
					InventoryData.SetInventoryValue(invenPosition, ItemTable.m_sItemValue(_itemIndex, 0));
				}
				loopCount++;
			}
		}
		else
		{
			// No slot holds the item, so nothing is written.
			if (invenPosition == 0)
			{
				return;
			}
			if (invenPosition > 0)
			{
				InventoryData.SetInventoryValue(invenPosition, ItemTable.m_sItemValue(_itemIndex, InventoryData.m_iHaveInventoryItemCount));
			}
		}
	}

	/// <summary>
	/// Subtracts _itemDeclineValue from the count in the given slot string and writes the result to
	/// _invenPosition, whichever slot the string came from. Fields 0 and 1 must be numeric:
	/// "3001,4" with 1 writes m_sItemValue(3001, 3). Fields after the second are not passed on, and
	/// this method sets no lower bound on the count.
	/// </summary>
	public static void SetDeclineItemAmountInventory_INVENTORY(string _itemData, int _invenPosition, int _itemDeclineValue)
	{
		string[] itemFields = _itemData.Split(",".ToCharArray());
		int itemIndex = int.Parse(itemFields[0]);
		int itemCount = int.Parse(itemFields[1]);
		itemCount -= _itemDeclineValue;
		InventoryData.SetInventoryValue(_invenPosition, ItemTable.m_sItemValue(itemIndex, itemCount));
	}

	/// <summary>
	/// Reads the saved string for a position straight from EncryptedPlayerPrefs through the
	/// properties, bypassing the arrays. Positions without a key, including 0 and 100, return an
	/// empty string. Its cases match the switch in SetInventoryValue, so both need the same set of
	/// positions.
	/// </summary>
	public static string Temp_GetInventoryValue(int _invenPosition)
	{
		switch (_invenPosition)
		{
		case 1:
			return InventoryData.INVENTORY_DATA_01;
		case 2:
			return InventoryData.INVENTORY_DATA_02;
		case 3:
			return InventoryData.INVENTORY_DATA_03;
		case 4:
			return InventoryData.INVENTORY_DATA_04;
		case 5:
			return InventoryData.INVENTORY_DATA_05;
		case 6:
			return InventoryData.INVENTORY_DATA_06;
		case 7:
			return InventoryData.INVENTORY_DATA_07;
		case 8:
			return InventoryData.INVENTORY_DATA_08;
		case 9:
			return InventoryData.INVENTORY_DATA_09;
		case 10:
			return InventoryData.INVENTORY_DATA_10;
		case 11:
			return InventoryData.INVENTORY_DATA_11;
		case 12:
			return InventoryData.INVENTORY_DATA_12;
		case 13:
			return InventoryData.INVENTORY_DATA_13;
		case 14:
			return InventoryData.INVENTORY_DATA_14;
		case 15:
			return InventoryData.INVENTORY_DATA_15;
		case 16:
			return InventoryData.INVENTORY_DATA_16;
		case 17:
			return InventoryData.INVENTORY_DATA_17;
		case 18:
			return InventoryData.INVENTORY_DATA_18;
		case 19:
			return InventoryData.INVENTORY_DATA_19;
		case 20:
			return InventoryData.INVENTORY_DATA_20;
		case 21:
			return InventoryData.INVENTORY_DATA_21;
		case 22:
			return InventoryData.INVENTORY_DATA_22;
		case 23:
			return InventoryData.INVENTORY_DATA_23;
		case 24:
			return InventoryData.INVENTORY_DATA_24;
		case 25:
			return InventoryData.INVENTORY_DATA_25;
		case 26:
			return InventoryData.INVENTORY_DATA_26;
		case 27:
			return InventoryData.INVENTORY_DATA_27;
		case 28:
			return InventoryData.INVENTORY_DATA_28;
		case 29:
			return InventoryData.INVENTORY_DATA_29;
		case 30:
			return InventoryData.INVENTORY_DATA_30;
		case 31:
			return InventoryData.INVENTORY_DATA_31;
		case 32:
			return InventoryData.INVENTORY_DATA_32;
		case 33:
			return InventoryData.INVENTORY_DATA_33;
		case 34:
			return InventoryData.INVENTORY_DATA_34;
		case 35:
			return InventoryData.INVENTORY_DATA_35;
		case 36:
			return InventoryData.INVENTORY_DATA_36;
		case 37:
			return InventoryData.INVENTORY_DATA_37;
		case 38:
			return InventoryData.INVENTORY_DATA_38;
		case 39:
			return InventoryData.INVENTORY_DATA_39;
		case 40:
			return InventoryData.INVENTORY_DATA_40;
		case 41:
			return InventoryData.INVENTORY_DATA_41;
		case 42:
			return InventoryData.INVENTORY_DATA_42;
		case 43:
			return InventoryData.INVENTORY_DATA_43;
		case 44:
			return InventoryData.INVENTORY_DATA_44;
		case 45:
			return InventoryData.INVENTORY_DATA_45;
		case 46:
			return InventoryData.INVENTORY_DATA_46;
		case 47:
			return InventoryData.INVENTORY_DATA_47;
		case 48:
			return InventoryData.INVENTORY_DATA_48;
		case 101:
			return InventoryData.INVENTORY_DATA_101;
		case 102:
			return InventoryData.INVENTORY_DATA_102;
		case 103:
			return InventoryData.INVENTORY_DATA_103;
		case 104:
			return InventoryData.INVENTORY_DATA_104;
		case 105:
			return InventoryData.INVENTORY_DATA_105;
		case 106:
			return InventoryData.INVENTORY_DATA_106;
		case 107:
			return InventoryData.INVENTORY_DATA_107;
		case 108:
			return InventoryData.INVENTORY_DATA_108;
		case 109:
			return InventoryData.INVENTORY_DATA_109;
		case 110:
			return InventoryData.INVENTORY_DATA_110;
		case 111:
			return InventoryData.INVENTORY_DATA_111;
		case 112:
			return InventoryData.INVENTORY_DATA_112;
		case 113:
			return InventoryData.INVENTORY_DATA_113;
		case 114:
			return InventoryData.INVENTORY_DATA_114;
		case 115:
			return InventoryData.INVENTORY_DATA_115;
		case 116:
			return InventoryData.INVENTORY_DATA_116;
		case 117:
			return InventoryData.INVENTORY_DATA_117;
		case 118:
			return InventoryData.INVENTORY_DATA_118;
		case 119:
			return InventoryData.INVENTORY_DATA_119;
		case 120:
			return InventoryData.INVENTORY_DATA_120;
		case 121:
			return InventoryData.INVENTORY_DATA_121;
		case 122:
			return InventoryData.INVENTORY_DATA_122;
		case 123:
			return InventoryData.INVENTORY_DATA_123;
		case 124:
			return InventoryData.INVENTORY_DATA_124;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// The stack cap used by the spare search and the add logic. It is a public static field rather
	/// than a constant, and every comparison reads its current value.
	/// </summary>
	public static int INVENTORY_SLOT_MAX_COUNT = 50;

	/// <summary>
	/// Set by GetSpareInventoryPosition to the found stack's count, then used by
	/// SetItemAmountInventory as the running total to place.
	/// </summary>
	public static int m_iSpareInventoryItemCount = 0;

	/// <summary>
	/// Set by GetDeclineInventoryPosition to the found stack's count, then reduced by
	/// SetDeclineItemAmountInventory to the new count or the shortfall.
	/// </summary>
	public static int m_iHaveInventoryItemCount = 0;

	/// <summary>
	/// Holds 49 entries, indices 0 to 48. Index 0 is never saved, and every scan here starts at 1.
	/// </summary>
	public static string[] m_Inventory_Data_ItemData = new string[49];

	/// <summary>
	/// Holds 25 entries, indices 0 to 24, matching positions 100 to 124. Index 0, position 100, has
	/// no key, and the costume scans start at 101.
	/// </summary>
	public static string[] m_Inventory_Data_ItemDataCostume = new string[25];
}
