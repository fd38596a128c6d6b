/*
 * Static lookup tables map item indexes to damage, attack speed, defence and warmth. Each method
 * switches on the index and falls back to a default for any index it doesn't list. The tables are
 * independent, so an index can have a value in one and not in another.
 */
using UnityEngine;

public class EquipItemData : MonoBehaviour {
	
	/// <summary>
	/// For example, 1013 returns 16 and 5031 returns 5; index 0 returns 4, while any unlisted index
	/// returns 0.
	/// </summary>
	public static int GetItemDamage(int _itemIndex)
	{
		int _damage = 0;
		
		switch(_itemIndex)
		{
			case 0:
				_damage = 4;
				break;
				
			case 1001:
				_damage = 7;
				break;
			case 1002:
				_damage = 10;
				break;
			case 1003:
				_damage = 12;
				break;
			case 1004:
				_damage = 14;
				break;
			case 1011:
				_damage = 9;
				break;
			case 1012:
				_damage = 13;
				break;
			case 1013:
				_damage = 16;
				break;
			case 1014:
				_damage = 19;
				break;
			case 1022:
				_damage = 17;
				break;
			case 1023:
				_damage = 22;
				break;
			case 1024:
				_damage = 27;
				break;	
			
			case 1101:
				_damage = 12;
				break;
			case 1102:
				_damage = 17;
				break;
			case 1103:
				_damage = 24;
				break;
			case 1104:
				_damage = 27;
				break;
			case 1105:
				_damage = 32;
				break;
			
			case 1201:
				_damage = 7;
				break;
			case 1202:
				_damage = 11;
				break;
			case 1203:
				_damage = 14;
				break;
			case 1204:
				_damage = 17;
				break;	
				
			case 1301:
				_damage = 6;
				break;
			case 1302:
				_damage = 7;
				break;
			case 1303:
				_damage = 9;
				break;
			case 1304:
				_damage = 10;
				break;
				
			case 1401:
				_damage = 6;
				break;
			case 1402:
				_damage = 7;
				break;
			case 1403:
				_damage = 9;
				break;
			case 1404:
				_damage = 11;
				break;	
				
			case 5027:
				_damage = 6;
				break;
			case 5029:
				_damage = 2;
				break;
			case 5030:
				_damage = 4;
				break;
			case 5031:
				_damage = 5;
				break;
			case 5032:
				_damage = 6;
				break;
			case 5042:
				_damage = 3;
				break;
			case 5081:
				_damage = 7;
				break;
			case 5082:
				_damage = 11;
				break;
			case 5083:
				_damage = 14;
				break;
			case 5084:
				_damage = 17;
				break;
		}
		
		return _damage;
	}
	
	/// <summary>
	/// Works in two steps: the index picks a tier from 2 to 4, then the tier picks the return
	/// value, so 1101 gives tier 4 and returns 1.23. An unlisted index stays at tier 0 and returns
	/// 3.0; tiers 1 and 5 have values, but no index in the first switch selects them.
	/// </summary>
	public static float GetItemAttackSpeed(int _itemIndex)
	{
		int _attackSpeedValue = 0;
		float _attackSpeed = 0.0f;
		
		switch(_itemIndex)
		{
			case 0:
				_attackSpeedValue = 2;
				break;
				
			case 1001:
				_attackSpeedValue = 2;
				break;
			case 1002:
				_attackSpeedValue = 2;
				break;
			case 1003:
				_attackSpeedValue = 2;
				break;
			case 1004:
				_attackSpeedValue = 2;
				break;
			case 1011:
				_attackSpeedValue = 2;
				break;
			case 1012:
				_attackSpeedValue = 2;
				break;
			case 1013:
				_attackSpeedValue = 2;
				break;
			case 1014:
				_attackSpeedValue = 2;
				break;
			case 1022:
				_attackSpeedValue = 3;
				break;
			case 1023:
				_attackSpeedValue = 3;
				break;
			case 1024:
				_attackSpeedValue = 3;
				break;
			
			case 1101:
				_attackSpeedValue = 4;
				break;
			case 1102:
				_attackSpeedValue = 4;
				break;
			case 1103:
				_attackSpeedValue = 4;
				break;
			case 1104:
				_attackSpeedValue = 4;
				break;
			case 1105:
				_attackSpeedValue = 4;
				break;		
				
			case 1201:
				_attackSpeedValue = 3;
				break;
			case 1202:
				_attackSpeedValue = 3;
				break;
			case 1203:
				_attackSpeedValue = 3;
				break;
			case 1204:
				_attackSpeedValue = 3;
				break;
				
			case 1301:
				_attackSpeedValue = 3;
				break;
			case 1302:
				_attackSpeedValue = 3;
				break;
			case 1303:
				_attackSpeedValue = 3;
				break;
			case 1304:
				_attackSpeedValue = 3;
				break;
				
			case 1401:
				_attackSpeedValue = 3;
				break;
			case 1402:
				_attackSpeedValue = 3;
				break;
			case 1403:
				_attackSpeedValue = 3;
				break;
			case 1404:
				_attackSpeedValue = 3;
				break;
				
			case 5027:
				_attackSpeedValue = 3;
				break;
		}
		
		switch (_attackSpeedValue)
		{
			case 0:
				_attackSpeed = 	3.0f;
			break;
			case 1:             
				_attackSpeed = 	0.83f;		
			break;				
			case 2:				
				_attackSpeed = 	0.91f;
			break;				
			case 3:				
				_attackSpeed = 	1.05f;
			break;				
			case 4:         	
				_attackSpeed = 	1.23f;
			break;				
			case 5:             
				_attackSpeed = 	1.37f;
			break;
		}
		
		return _attackSpeed;
	}
	
	/// <summary>
	/// Only indexes 2201 to 2203 and 2301 to 2303 give defence, 1 to 3 following the last digit;
	/// every other index returns 0.
	/// </summary>
	public static int GetItemDefence(int _itemIndex)
	{
		int _defence = 0;
		
		switch(_itemIndex)
		{
		case 0:
			_defence = 0;
			break;
			
		case 2201:
			_defence = 1;
			break;
		case 2202:
			_defence = 2;
			break;
		case 2203:
			_defence = 3;
			break;
			
		case 2301:
			_defence = 1;
			break;
		case 2302:
			_defence = 2;
			break;
		case 2303:
			_defence = 3;
			break;
		}
		
		return _defence;
	}
	
	/// <summary>
	/// Covers the same six indexes, giving 5, 11 and 18 in each group; every other index returns 0.
	/// </summary>
	public static float GetItemWarm(int _itemIndex)
	{
		float _warm = 0;
		
		switch(_itemIndex)
		{
		case 0:
			_warm = 0;
			break;
			
		case 2201:
			_warm = 5;
			break;
		case 2202:
			_warm = 11f;	
			break;
		case 2203:
			_warm = 18f;
			break;
			
		case 2301:
			_warm = 5f;
			break;
		case 2302:
			_warm = 11f;
			break;
		case 2303:
			_warm = 18f;
			break;
		}
		
		return _warm;
	}
}
