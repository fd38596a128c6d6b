/*
 * Decides which held-weapon meshes are visible on the in-world character and on the UI character,
 * and keeps the weapon slot's type in static state. The init methods copy mesh arrays out of
 * WeaponContainer objects. Until they run, the arrays are null and the show and hide helpers do
 * nothing. SetEquip shows the passed item on the world character but the weapon-slot item on the
 * UI character. Every show first hides both hands, so only meshes named after one item stay
 * visible.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour {

	public enum WeaponType
	{
		NONE,		// 맨손
		SWORD,		// 나이프, 검 (10xx)
		SPEAR,		// 창 (11xx)
		BOW,		// 활 (12xx)
		STONE,		// 던지는 돌 (5027)
		C_AXE,		// 도끼 (13xx)
		C_PICKAXE,	// 곡괭이 (14xx)
		C_RODS,		// 낚싯대
		C_PICK		// 줍기
	}

	// 장착 아이템의 인벤토리 위치 (0 = 없음)
	public static int m_iEquipedWeaponInvenIndex;
	public static int m_iEquipedSubWeaponInvenIndex;
	public static int m_iEquipedInShirtsInvenIndex;
	public static int m_iEquipedInPantsInvenIndex;
	public static int m_iEquipedAxeInvenIndex;
	public static int m_iEquipedPickAxeInvenIndex;
	public static int m_iEquipedCostumeInvenIndex;
	public static int m_iEquipedHatInvenIndex;

	// 무기 슬롯에 장착된 무기 종류
	public static WeaponType _WeaponType;

	[HideInInspector]
	public GameObject[] g_WeaponRight;
	[HideInInspector]
	public GameObject[] g_WeaponLeft;

	[HideInInspector]
	public GameObject[] g_UIWeaponRight;
	[HideInInspector]
	public GameObject[] g_UIWeaponLeft;

	[HideInInspector]
	public GameObject[] g_Padd;
	[HideInInspector]
	public Transform t_HandLeft;
	[HideInInspector]
	public Transform t_HandRight;

	public static WeaponType GetWeaponType(int _itemIndex)
	{
		// 5027 is checked first because 5027 / 100 = 50 matches no weapon range.
		if (_itemIndex == 5027)
			return WeaponType.STONE;

		// Integer division keeps the hundreds, so 1201 / 100 = 12 gives BOW. Any result outside 10
		// to 14, zero and negatives included, gives NONE.
		switch (_itemIndex / 100)
		{
		case 10:
			return WeaponType.SWORD;
		case 11:
			return WeaponType.SPEAR;
		case 12:
			return WeaponType.BOW;
		case 13:
			return WeaponType.C_AXE;
		case 14:
			return WeaponType.C_PICKAXE;
		}
		return WeaponType.NONE;
	}

	public void WeaponInit(WeaponContainer _rightContainer, WeaponContainer _leftContainer)
	{
		g_WeaponRight = _rightContainer.g_Weapon;
		g_WeaponLeft = _leftContainer.g_Weapon;
	}

	public void UIWeaponInit(WeaponContainer _rightContainer, WeaponContainer _leftContainer)
	{
		g_UIWeaponRight = _rightContainer.g_Weapon;
		g_UIWeaponLeft = _leftContainer.g_Weapon;

		// UI 캐릭터는 무기 슬롯의 무기를 든다
		ShowWeapon(g_UIWeaponRight, g_UIWeaponLeft, InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData()));
	}

	public void PaddInit(PlayerContainer _playerContainer, PlayerParts _playerParts)
	{
		g_Padd = _playerContainer.g_Padd;
		t_HandLeft = _playerParts.t_LeftFinger;
		t_HandRight = _playerParts.t_RightFinger;

		// 노(패들)는 배에 탔을 때만 보인다
		if (!MyCharacter.m_bPlayerShipBoarding)
		{
			for (int i = 0; i < g_Padd.Length; i++)
			{
				if (g_Padd[i] != null)
					g_Padd[i].SetActive(false);
			}
		}
	}

	// _equipMode 1 : 무기에 맞는 행동 버튼까지 바꾼다, 0 / 2 : 버튼은 호출한 쪽에서 정한다
	public void SetEquip(int _itemIndex, int _equipMode)
	{
		// The stored type is always taken from the weapon slot, not from _itemIndex, so passing a
		// tool index leaves it describing the slot's weapon.
		int _weaponIndex = InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData());
		_WeaponType = GetWeaponType(_weaponIndex);

		// 배에 타고 있을 때는 손에 무기를 들지 않는다
		if (MyCharacter.m_bPlayerShipBoarding)
			SetWeaponAllHide();
		else
			ShowWeapon(g_WeaponRight, g_WeaponLeft, _itemIndex);

		ShowWeapon(g_UIWeaponRight, g_UIWeaponLeft, _weaponIndex);

		if (_equipMode == 1)
		{
			// The button follows _itemIndex, so it can differ from _WeaponType when a tool is
			// passed.
			UIManager._uiManager.SetPlayerActionBTN(GetWeaponType(_itemIndex));
		}
	}

	public void SetWeaponAllHide()
	{
		HideWeapon(g_WeaponRight);
		HideWeapon(g_WeaponLeft);
	}

	void ShowWeapon(GameObject[] _right, GameObject[] _left, int _itemIndex)
	{
		HideWeapon(_right);
		HideWeapon(_left);

		// Zero or below means nothing to show, and both hands stay hidden.
		if (_itemIndex <= 0)
			return;

		// Meshes are matched by GameObject name, so item 1201 shows any object named "1201" in
		// either hand array.
		string _name = _itemIndex.ToString();
		ShowWeapon(_right, _name);
		ShowWeapon(_left, _name);
	}

	void ShowWeapon(GameObject[] _weapon, string _name)
	{
		if (_weapon == null)
			return;

		for (int i = 0; i < _weapon.Length; i++)
		{
			if (_weapon[i] != null && _weapon[i].name == _name)
				_weapon[i].SetActive(true);
		}
	}

	void HideWeapon(GameObject[] _weapon)
	{
		if (_weapon == null)
			return;

		for (int i = 0; i < _weapon.Length; i++)
		{
			if (_weapon[i] != null)
				_weapon[i].SetActive(false);
		}
	}
}
