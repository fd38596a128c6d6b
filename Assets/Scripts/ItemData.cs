/*
 * Keeps an integer count per numeric item ID in two places: two static in-memory arrays for IDs
 * between 5000 and 7000, and one EncryptedPlayerPrefs entry per listed ID, each reached through a
 * static property whose key string is the property's own name. SetItemIndex writes both, clamping
 * negatives to zero and filling the array slot before the switch saves the value. GetItemIndex
 * reads only the arrays and TempGetItemIndex reads only the stored entries, so the two readers can
 * disagree. Every member is static, so callers need no instance of the component.
 */
using UnityEngine;

public class ItemData : MonoBehaviour
{
	/// <summary>
	/// Stores _value for item ID _itemIndex. Because of the clamp, neither the array nor the
	/// encrypted store receives a negative number from this method. For example, SetItemIndex(5013,
	/// -3) writes 0 to m_iItemData_SaveCount_5000[13] and saves 0 under the key "ITEM_DATA_5013".
	/// </summary>
	public static void SetItemIndex(int _itemIndex, int _value)
	{
		if (_value <= 0)
		{
			_value = 0;
		}

		// The strict bounds leave 5000 and 6000 out of both arrays, and neither has a switch case,
		// so a call with either ID changes nothing. The offset _itemIndex - 5000 must fall within
		// the array's 100 slots, so only IDs 5001 through 5099 map to an element. Every listed
		// 5000-series case, the highest being 5084, lies in that span.
		if (_itemIndex > 5000 && _itemIndex < 6000)
		{
			m_iItemData_SaveCount_5000[(_itemIndex - 5000)] = _value;
		}
		else if (_itemIndex > 6000 && _itemIndex < 7000)
		{
			// The 6000 array has 150 slots, so IDs 6001 to 6149 map to an element. For example,
			// 6021 lands at index 21, and the highest listed case, 6103, lands at index 103.
			m_iItemData_SaveCount_6000[(_itemIndex - 6000)] = _value;
		}

		// Saves the clamped value only for the IDs listed here. Any other ID in range, such as
		// 5010, still updates its array slot above but is not saved. In that case
		// GetItemIndex(5010) returns the new value during this run, while TempGetItemIndex(5010)
		// returns 0. Each case assigns the property with the same number, and that property writes
		// straight through to EncryptedPlayerPrefs.
		switch (_itemIndex)
		{
			// The same set of IDs appears here, as properties, and in TempGetItemIndex's switch.
			// If an ID is added to only some of them, its value is written but never read back, or
			// read but never written.
			case 5001: ITEM_DATA_5001 = _value; break;
			case 5003: ITEM_DATA_5003 = _value; break;
			case 5004: ITEM_DATA_5004 = _value; break;

			case 5007: ITEM_DATA_5007 = _value; break;
			case 5008: ITEM_DATA_5008 = _value; break;
			case 5009: ITEM_DATA_5009 = _value; break;

			case 5012: ITEM_DATA_5012 = _value; break;
			case 5013: ITEM_DATA_5013 = _value; break;
			case 5014: ITEM_DATA_5014 = _value; break;
			case 5015: ITEM_DATA_5015 = _value; break;
			case 5016: ITEM_DATA_5016 = _value; break;

			case 5027: ITEM_DATA_5027 = _value; break;

			case 5029: ITEM_DATA_5029 = _value; break;
			case 5030: ITEM_DATA_5030 = _value; break;
			case 5031: ITEM_DATA_5031 = _value; break;
			case 5032: ITEM_DATA_5032 = _value; break;

			case 5042: ITEM_DATA_5042 = _value; break;
			case 5044: ITEM_DATA_5044 = _value; break;
			case 5046: ITEM_DATA_5046 = _value; break;
			case 5047: ITEM_DATA_5047 = _value; break;
			case 5048: ITEM_DATA_5048 = _value; break;
			case 5051: ITEM_DATA_5051 = _value; break;
			case 5052: ITEM_DATA_5052 = _value; break;

			case 5057: ITEM_DATA_5057 = _value; break;
			case 5058: ITEM_DATA_5058 = _value; break;
			case 5062: ITEM_DATA_5062 = _value; break;
			case 5064: ITEM_DATA_5064 = _value; break;
			case 5066: ITEM_DATA_5066 = _value; break;

			case 5081: ITEM_DATA_5081 = _value; break;
			case 5082: ITEM_DATA_5082 = _value; break;
			case 5083: ITEM_DATA_5083 = _value; break;
			case 5084: ITEM_DATA_5084 = _value; break;

			// These are the 6000-series cases; the 6000 branch above has already written their
			// array slots before this switch runs.
			case 6001: ITEM_DATA_6001 = _value; break;
			case 6002: ITEM_DATA_6002 = _value; break;
			case 6003: ITEM_DATA_6003 = _value; break;
			case 6004: ITEM_DATA_6004 = _value; break;
			case 6006: ITEM_DATA_6006 = _value; break;
			case 6008: ITEM_DATA_6008 = _value; break;

			case 6011: ITEM_DATA_6011 = _value; break;
			case 6012: ITEM_DATA_6012 = _value; break;
			case 6013: ITEM_DATA_6013 = _value; break;
			case 6014: ITEM_DATA_6014 = _value; break;
			case 6015: ITEM_DATA_6015 = _value; break;

			case 6021: ITEM_DATA_6021 = _value; break;
			case 6022: ITEM_DATA_6022 = _value; break;
			case 6023: ITEM_DATA_6023 = _value; break;

			case 6031: ITEM_DATA_6031 = _value; break;
			case 6032: ITEM_DATA_6032 = _value; break;
			case 6033: ITEM_DATA_6033 = _value; break;
			case 6034: ITEM_DATA_6034 = _value; break;

			case 6041: ITEM_DATA_6041 = _value; break;
			case 6042: ITEM_DATA_6042 = _value; break;
			case 6044: ITEM_DATA_6044 = _value; break;
			case 6048: ITEM_DATA_6048 = _value; break;
			case 6049: ITEM_DATA_6049 = _value; break;
			case 6052: ITEM_DATA_6052 = _value; break;

			case 6061: ITEM_DATA_6061 = _value; break;
			case 6062: ITEM_DATA_6062 = _value; break;
			case 6064: ITEM_DATA_6064 = _value; break;
			case 6066: ITEM_DATA_6066 = _value; break;

			case 6070: ITEM_DATA_6070 = _value; break;
			case 6071: ITEM_DATA_6071 = _value; break;
			case 6072: ITEM_DATA_6072 = _value; break;
			case 6091: ITEM_DATA_6091 = _value; break;
			case 6093: ITEM_DATA_6093 = _value; break;
			case 6096: ITEM_DATA_6096 = _value; break;

			case 6101: ITEM_DATA_6101 = _value; break;
			case 6103: ITEM_DATA_6103 = _value; break;
		}
	}

	/// <summary>
	/// Returns the in-memory count for an item ID without touching the encrypted store. The arrays
	/// are static fields that begin as all zeros. So this method returns 0 for an ID until
	/// SetItemIndex, or a direct write to the public arrays, sets its slot during the current run.
	/// </summary>
	public static int GetItemIndex(int _itemIndex)
    {
        // IDs up to 200 return 0 at once. IDs 201 through 5000, the value 6000 itself, and 7000
        // and above also return 0, through the final return.
        if (_itemIndex <= 200)
        {
            return 0;
        }
        else if (_itemIndex > 5000 && _itemIndex < 6000)
        {
            // Uses the same offset as SetItemIndex, so reads and writes agree on slot positions;
            // for example, 5042 reads slot 42.
            return m_iItemData_SaveCount_5000[(_itemIndex - 5000)];
        }
        else if (_itemIndex > 6000 && _itemIndex < 7000)
        {
            return m_iItemData_SaveCount_6000[(_itemIndex - 6000)];
        }

        // Reached for every ID outside both open ranges, including the exact values 5000, 6000 and
        // 7000.
        return 0;
    }

	/// <summary>
	/// Indexed by ID minus 5000, so slot 0 would be ID 5000, which the bounds checks exclude. Each
	/// element holds the clamped count last written for that ID.
	/// </summary>
	public static int[] m_iItemData_SaveCount_5000 = new int[100];
	/// <summary>
	/// Indexed by ID minus 6000. Its 150 slots cover more offsets than the listed 6000-series
	/// cases, whose highest offset is 103, need.
	/// </summary>
	public static int[] m_iItemData_SaveCount_6000 = new int[150];

	/// <summary>
	/// Each ITEM_DATA_ property below passes straight through to EncryptedPlayerPrefs under a key
	/// string identical to the property name. The setter writes on every assignment and the getter
	/// reads on every access, with nothing cached. If a key string changes, the getter looks up a
	/// different entry and values saved under the old key are no longer read. The setter does not
	/// clamp; only SetItemIndex does.
	/// </summary>
	public static int ITEM_DATA_5001
	{
		// What the getter returns for a key that was never set is decided by
		// EncryptedPlayerPrefs.GetInt, not here.
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5001", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5001"); }
	}

	public static int ITEM_DATA_5003
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5003", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5003"); }
	}

	public static int ITEM_DATA_5004
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5004", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5004"); }
	}

	public static int ITEM_DATA_5007
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5007", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5007"); }
	}

	public static int ITEM_DATA_5008
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5008", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5008"); }
	}

	public static int ITEM_DATA_5009
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5009", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5009"); }
	}

	public static int ITEM_DATA_5012
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5012", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5012"); }
	}

	public static int ITEM_DATA_5013
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5013", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5013"); }
	}

	public static int ITEM_DATA_5014
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5014", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5014"); }
	}

	public static int ITEM_DATA_5015
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5015", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5015"); }
	}

	public static int ITEM_DATA_5016
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5016", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5016"); }
	}

	public static int ITEM_DATA_5027
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5027", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5027"); }
	}

	public static int ITEM_DATA_5029
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5029", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5029"); }
	}

	public static int ITEM_DATA_5030
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5030", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5030"); }
	}

	public static int ITEM_DATA_5031
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5031", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5031"); }
	}

	public static int ITEM_DATA_5032
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5032", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5032"); }
	}

	public static int ITEM_DATA_5042
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5042", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5042"); }
	}

	public static int ITEM_DATA_5044
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5044", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5044"); }
	}

	public static int ITEM_DATA_5046
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5046", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5046"); }
	}

	public static int ITEM_DATA_5047
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5047", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5047"); }
	}

	public static int ITEM_DATA_5048
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5048", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5048"); }
	}

	public static int ITEM_DATA_5051
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5051", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5051"); }
	}

	public static int ITEM_DATA_5052
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5052", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5052"); }
	}

	public static int ITEM_DATA_5057
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5057", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5057"); }
	}

	public static int ITEM_DATA_5058
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5058", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5058"); }
	}

	public static int ITEM_DATA_5062
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5062", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5062"); }
	}

	public static int ITEM_DATA_5064
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5064", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5064"); }
	}

	public static int ITEM_DATA_5066
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5066", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5066"); }
	}

	public static int ITEM_DATA_5081
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5081", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5081"); }
	}

	public static int ITEM_DATA_5082
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5082", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5082"); }
	}

	public static int ITEM_DATA_5083
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5083", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5083"); }
	}

	public static int ITEM_DATA_5084
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_5084", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_5084"); }
	}

	/// <summary>
	/// The 6000-series properties follow the same pattern, and each key equals the property name,
	/// for example "ITEM_DATA_6001".
	/// </summary>
	public static int ITEM_DATA_6001
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6001", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6001"); }
	}

	public static int ITEM_DATA_6002
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6002", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6002"); }
	}

	public static int ITEM_DATA_6003
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6003", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6003"); }
	}

	public static int ITEM_DATA_6004
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6004", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6004"); }
	}

	public static int ITEM_DATA_6006
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6006", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6006"); }
	}

	public static int ITEM_DATA_6008
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6008", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6008"); }
	}

	public static int ITEM_DATA_6011
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6011", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6011"); }
	}

	public static int ITEM_DATA_6012
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6012", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6012"); }
	}

	public static int ITEM_DATA_6013
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6013", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6013"); }
	}

	public static int ITEM_DATA_6014
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6014", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6014"); }
	}

	public static int ITEM_DATA_6015
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6015", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6015"); }
	}

	public static int ITEM_DATA_6021
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6021", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6021"); }
	}

	public static int ITEM_DATA_6022
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6022", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6022"); }
	}

	public static int ITEM_DATA_6023
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6023", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6023"); }
	}

	public static int ITEM_DATA_6031
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6031", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6031"); }
	}

	public static int ITEM_DATA_6032
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6032", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6032"); }
	}

	public static int ITEM_DATA_6033
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6033", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6033"); }
	}

	public static int ITEM_DATA_6034
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6034", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6034"); }
	}

	public static int ITEM_DATA_6041
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6041", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6041"); }
	}

	public static int ITEM_DATA_6042
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6042", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6042"); }
	}

	public static int ITEM_DATA_6044
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6044", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6044"); }
	}

	public static int ITEM_DATA_6048
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6048", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6048"); }
	}

	public static int ITEM_DATA_6049
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6049", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6049"); }
	}

	public static int ITEM_DATA_6052
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6052", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6052"); }
	}

	public static int ITEM_DATA_6061
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6061", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6061"); }
	}

	public static int ITEM_DATA_6062
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6062", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6062"); }
	}

	public static int ITEM_DATA_6064
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6064", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6064"); }
	}

	public static int ITEM_DATA_6066
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6066", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6066"); }
	}

	public static int ITEM_DATA_6070
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6070", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6070"); }
	}

	public static int ITEM_DATA_6071
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6071", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6071"); }
	}

	public static int ITEM_DATA_6072
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6072", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6072"); }
	}

	public static int ITEM_DATA_6091
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6091", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6091"); }
	}

	public static int ITEM_DATA_6093
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6093", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6093"); }
	}

	public static int ITEM_DATA_6096
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6096", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6096"); }
	}

	public static int ITEM_DATA_6101
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6101", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6101"); }
	}

	/// <summary>
	/// This is the last property. A new item ID needs a property like this plus matching cases in
	/// both SetItemIndex and TempGetItemIndex.
	/// </summary>
	public static int ITEM_DATA_6103
	{
		set { EncryptedPlayerPrefs.SetInt("ITEM_DATA_6103", value); }
		get { return EncryptedPlayerPrefs.GetInt("ITEM_DATA_6103"); }
	}

	/// <summary>
	/// Returns the saved value for an ID by reading its property, so each call goes to
	/// EncryptedPlayerPrefs rather than to the arrays that GetItemIndex uses. Because the stored
	/// entries are kept apart from the arrays, this method can report a saved count during a run in
	/// which GetItemIndex still reports 0 for the same ID.
	/// </summary>
	public static int TempGetItemIndex(int _itemIndex)
    {
        // Each case mirrors one case in SetItemIndex's switch. For example, TempGetItemIndex(6033)
        // returns ITEM_DATA_6033, the value last saved under the key "ITEM_DATA_6033".
        switch (_itemIndex)
        {
            case 5001: return ITEM_DATA_5001;
            case 5003: return ITEM_DATA_5003;
            case 5004: return ITEM_DATA_5004;
            case 5007: return ITEM_DATA_5007;
            case 5008: return ITEM_DATA_5008;
            case 5009: return ITEM_DATA_5009;
            case 5012: return ITEM_DATA_5012;
            case 5013: return ITEM_DATA_5013;
            case 5014: return ITEM_DATA_5014;
            case 5015: return ITEM_DATA_5015;
            case 5016: return ITEM_DATA_5016;
            case 5027: return ITEM_DATA_5027;
            case 5029: return ITEM_DATA_5029;
            case 5030: return ITEM_DATA_5030;
            case 5031: return ITEM_DATA_5031;
            case 5032: return ITEM_DATA_5032;
            case 5042: return ITEM_DATA_5042;
            case 5044: return ITEM_DATA_5044;
            case 5046: return ITEM_DATA_5046;
            case 5047: return ITEM_DATA_5047;
            case 5048: return ITEM_DATA_5048;
            case 5051: return ITEM_DATA_5051;
            case 5052: return ITEM_DATA_5052;
            case 5057: return ITEM_DATA_5057;
            case 5058: return ITEM_DATA_5058;
            case 5062: return ITEM_DATA_5062;
            case 5064: return ITEM_DATA_5064;
            case 5066: return ITEM_DATA_5066;
            case 5081: return ITEM_DATA_5081;
            case 5082: return ITEM_DATA_5082;
            case 5083: return ITEM_DATA_5083;
            case 5084: return ITEM_DATA_5084;
            // The 6000-series IDs start here, in the same order as the property declarations,
            // although the switch's result does not depend on case order.
            case 6001: return ITEM_DATA_6001;
            case 6002: return ITEM_DATA_6002;
            case 6003: return ITEM_DATA_6003;
            case 6004: return ITEM_DATA_6004;
            case 6006: return ITEM_DATA_6006;
            case 6008: return ITEM_DATA_6008;
            case 6011: return ITEM_DATA_6011;
            case 6012: return ITEM_DATA_6012;
            case 6013: return ITEM_DATA_6013;
            case 6014: return ITEM_DATA_6014;
            case 6015: return ITEM_DATA_6015;
            case 6021: return ITEM_DATA_6021;
            case 6022: return ITEM_DATA_6022;
            case 6023: return ITEM_DATA_6023;
            case 6031: return ITEM_DATA_6031;
            case 6032: return ITEM_DATA_6032;
            case 6033: return ITEM_DATA_6033;
            case 6034: return ITEM_DATA_6034;
            case 6041: return ITEM_DATA_6041;
            case 6042: return ITEM_DATA_6042;
            case 6044: return ITEM_DATA_6044;
            case 6048: return ITEM_DATA_6048;
            case 6049: return ITEM_DATA_6049;
            case 6052: return ITEM_DATA_6052;
            case 6061: return ITEM_DATA_6061;
            case 6062: return ITEM_DATA_6062;
            case 6064: return ITEM_DATA_6064;
            case 6066: return ITEM_DATA_6066;
            case 6070: return ITEM_DATA_6070;
            case 6071: return ITEM_DATA_6071;
            case 6072: return ITEM_DATA_6072;
            case 6091: return ITEM_DATA_6091;
            case 6093: return ITEM_DATA_6093;
            case 6096: return ITEM_DATA_6096;
            case 6101: return ITEM_DATA_6101;
            case 6103: return ITEM_DATA_6103;
        }

        // Any ID without a case returns 0 here, even one such as 5010 or 6005 that has an array
        // slot and was passed to SetItemIndex.
        return 0;
    }
}
