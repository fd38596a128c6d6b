/*
 * Drives the inventory screen. On enable it shows the blur, sizes the bag and training slot ranges
 * from stored levels, and returns item objects to t_ItemParent hidden. It then places an icon for
 * each occupied bag and costume position, and finally lets UIInvenEquipManager fill the equipment
 * slots. Each icon goes under the drop container for its position, with its data, sprite and
 * label; an in-use item is also recorded in WeaponManager and flagged in _UsedChk_ItemObj. Static
 * helpers report slot counts and expose two values stored through EncryptedPlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class UIInventory : MonoBehaviour
{
    public GameObject[] g_TapMovePoint = new GameObject[2];
	public UIDragDropContainer[] _DragDropContainer_MainEquipSlot;
	public UIDragDropContainer[] _DragDropContainer_Inventory;
	public UIDragDropContainer[] _DragDropContainer_CostumeInven;
	public UIDragDropContainer[] _DragDropContainer_QuickSlot;
	public UIItemObj[] _itemObj;
	public UIItemObj[] _itemObj_Costume;
	public UIItemObj[] _itemObj_QuickSlot;
	/// <summary>
	/// Indexed by item type, so types must be below 20; holds the icon currently flagged as in use
	/// for each type.
	/// </summary>
	public UIItemObj[] _UsedChk_ItemObj = new UIItemObj[20];
	public GameObject[] g_EquipSelect;
	public GameObject Obj_TrashCanSelect;
	public GameObject[] g_QuickSlotInven;
	public UIItemObj _UsedChkItemObj_QUICKSLOT;
	public UIInvenEquipManager _invenEquipManager;
	public InventoryCharData _inventoryCharData;
	public Transform t_WeaponPartsParent;
	public Transform t_SubWeaponPartsParent;
	public Transform t_InShirtPartsParent;
	public Transform t_InPantsPartsParent;
	public Transform t_InCostumePartsParent;
	public Transform t_HatPartsParent;
	public Transform t_CollectAxePartsParent;
	public Transform t_CollectPickaxePartsParent;
	public Transform t_ItemParent;
	public GameObject[] g_BagInventorySlot;
	public GameObject[] g_AddInventorySlot;
	public GameObject[] g_AddInventoryTap;
	public GameObject[] g_CostumeInventoryTap;

	private float _doubleTapTimeD;

	public static bool m_bInvenItemTouch;
	public static bool m_bInvenItemTouch_TIP;
	/// <summary>
	/// This class only ever sets this to true, when a touch comes within 0.3 seconds of the
	/// previous one.
	/// </summary>
	public bool bDoubleClick;
	public static float _TapTimeD = 0;
	public static int m_iInventoryBagLevel;

    private void OnEnable()
    {
        GameManager._gameManager.ShowBlur();
        if (UIManager._uiManager != null)
        {
            UIManager._uiManager.g_UIMainMenuBTN.SetActive(false);
        }

        InitBagInventory();
        InitTrainingInventory();

        // Objects whose iDragItemInvenIndex is below -100 are skipped. All others go back to
        // t_ItemParent hidden before being placed again, including the equip-slot objects that
        // InitUI set to 0.
        for (int i = 0; i < _itemObj.Length; i++) {
			if (_itemObj [i].iDragItemInvenIndex >= -100) {
				_itemObj [i].transform.parent = t_ItemParent;
				_itemObj [i].gameObject.SetActive (false);
				_itemObj [i].g_UsedChk.SetActive (false);
			}
		}

		for (int i = 0; i < _itemObj_Costume.Length; i++) {
			_itemObj_Costume [i].transform.parent = t_ItemParent;
			_itemObj_Costume [i].gameObject.SetActive (false);
			_itemObj_Costume [i].g_UsedChk.SetActive (false);
		}

        // Bag position 0 is skipped. Position i uses _itemObj[i] and drop container i - 1, so
        // _itemObj needs at least as many entries as the data array.
        for (int i = 1; i < InventoryData.m_Inventory_Data_ItemData.Length; i++) {
			if (InventoryData.GetInventoryItemIndex (i) > 0) {
				SetInventoryIcon (_itemObj [i], i);
			}
		}

        // Costume positions count from 101: position 101 uses _itemObj_Costume[0], costume data
        // entry 1 and costume container 0. Entry 0 of the data array is not read by this loop.
        for (int i = 101; i < InventoryData.m_Inventory_Data_ItemDataCostume.Length + 100; i++) {
			if (InventoryData.GetInventoryItemIndex_COSTUME (i - 100) > 0) {
				SetInventoryIcon_Costume (_itemObj_Costume [i-101], i);
			}
		}
		// Runs last because the reset loop above would otherwise hide the equip-slot objects that
		// InitUI places.
		_invenEquipManager.InitUI ();
	}

    private void OnDisable()
    {
		UIManager._uiManager.g_UIMainMenuBTN.SetActive (true);

		for (int i = 0; i < _itemObj.Length; i++) {
			if (_itemObj [i].iDragItemInvenIndex >= -100) 
            {
				_itemObj [i].transform.parent = t_ItemParent;
				_itemObj [i].gameObject.SetActive (false);

				_itemObj [i].g_UsedChk.SetActive (false);
                 
            }

		}

        GameManager._gameManager.HideBlur();

	}

	private void Update()
	{	
		updateInventory ();
	}

	private void updateInventory()
	{
		// A new coroutine starts every frame; each runs its touch check at once and ends after
		// yielding one frame.
		StartCoroutine (_updateInventory());
	}
		
	IEnumerator _updateInventory()
	{
		if (m_bInvenItemTouch) {
			m_bInvenItemTouch = false;

			// For example, touches at 1.00 s and 1.25 s are 0.25 s apart, which is under 0.3, so
			// the second touch sets bDoubleClick.
			if (Time.time < _doubleTapTimeD + 0.3f)
            {
					bDoubleClick = true;
            }

			_doubleTapTimeD = Time.time;
		}

		yield return null;
	}

	/// <summary>
	/// Bag capacity is 12 base slots plus 6 per bag level; for example, level 2 gives 12 + 12 = 24.
	/// </summary>
	public static int GetBagInventoryTotalSlotCount()
	{
		int iTotalCount = 0;
		int iOriginCount = 12;
		int iAddCount = 6;
		int iLevel = m_iInventoryBagLevel;

		iTotalCount = iOriginCount + (iAddCount * iLevel);
		return iTotalCount;
	}

	/// <summary>
	/// Adds three slots per level of training entry 104 and three per level of entry 114; for
	/// example, levels 1 and 2 give 3 + 6 = 9.
	/// </summary>
	public static int GetTrainingInventoryTotalSlotCount()
	{
		int iTotalCount = 0;
		int iAddCount = 3;
		int iTrainingLevel = UITrainingManager.m_iTrainingLevel [104];
		int iVipLevel = UITrainingManager.m_iTrainingLevel [114];

		iTotalCount = (iAddCount * iTrainingLevel) + (iAddCount * iVipLevel);
		return iTotalCount;
	}

	/// <summary>
	/// Containers 0 to 11 are not touched. Level 1 shows 12 to 17, level 2 shows 12 to 23, and any
	/// other level hides 12 to 23. Levels 1 and 2 only activate containers and never deactivate
	/// any.
	/// </summary>
	public void InitBagInventory()
	{
		int iLevel = m_iInventoryBagLevel;
		int iAddCount = 6;

		if (iLevel == 1) 
        {
			for (int i = 12; i < iAddCount + 12; i++) {
				_DragDropContainer_Inventory [i].gameObject.SetActive (true);
			}
		} 
        else if (iLevel == 2) 
        {
			for (int i = 12; i < iAddCount + iAddCount + 12; i++) {
				_DragDropContainer_Inventory [i].gameObject.SetActive (true);
			}
		} 
        else 
        {
            for (int i = 12; i < 24; i++) 
            {
                _DragDropContainer_Inventory[i].gameObject.SetActive(false);
            }
		}
	}

	/// <summary>
	/// Containers from 24 onward are shown only when training entry 104 is exactly 1. In that case
	/// it shows three at 24 to 26, plus three per level of entry 114 starting at 27 (level 2 shows
	/// 27 to 32). Otherwise every container from 24 to the end is hidden.
	/// </summary>
	public void InitTrainingInventory()
	{
		int iTrainingLevel = UITrainingManager.m_iTrainingLevel [104];
		int iVipLevel = UITrainingManager.m_iTrainingLevel [114];
		int iAddCount = 3;

		if (iTrainingLevel == 1) 
        {
			// g_CostumeInventoryTap uses the same counter, so it needs at least as many entries as
			// g_AddInventoryTap. While the add tabs are shown, the costume tabs move from x -142.6
			// to -2.6.
			for (int i = 0; i < g_AddInventoryTap.Length; i++) 
            {
				g_AddInventoryTap [i].SetActive (true);
				g_AddInventoryTap [i].transform.localPosition = v3_tapPosition [1];
				g_CostumeInventoryTap [i].transform.localPosition = v3_tapPosition [2];
			}

			for (int i = 24; i < iAddCount+24; i++) {
				_DragDropContainer_Inventory [i].gameObject.SetActive (true);
			}

			if (iVipLevel > 0) {
				for (int i = 27; i < (iAddCount * iVipLevel) + 27; i++) {
					_DragDropContainer_Inventory [i].gameObject.SetActive (true);
				}
			}
		} 
        else 
        {
			for (int i = 0; i < g_AddInventoryTap.Length; i++) 
            {
				g_AddInventoryTap [i].SetActive (false);
				g_CostumeInventoryTap [i].transform.localPosition = v3_tapPosition [1];
			}

            for (int i = 24; i < _DragDropContainer_Inventory.Length; i++)
            {
                _DragDropContainer_Inventory[i].gameObject.SetActive(false);
			}
		}
	}

	Vector3[] v3_tapPosition = { 
		new Vector3 (-282.6f, 213f, 0), 
		new Vector3 (-142.6f, 213f, 0), 
		new Vector3 (-2.6f, 213f,0) 
	};

	/// <summary>
	/// Places the icon for 1-based bag position _inventoryIndex into container _inventoryIndex - 1
	/// and loads its data. Negative positions are ignored.
	/// </summary>
	public void SetInventoryIcon(UIItemObj _itemObj, int _inventoryIndex)
	{
		if (_inventoryIndex < 0)
			return;
         
		_itemObj._dragItem.enabled = true;
		_itemObj.gameObject.SetActive (true);
		_itemObj.transform.parent = _DragDropContainer_Inventory [_inventoryIndex - 1].transform;
		_itemObj.transform.localPosition = Vector3.zero;
		_DragDropContainer_Inventory [_inventoryIndex - 1].t_haveDragItem = _itemObj.transform;
		_DragDropContainer_Inventory [_inventoryIndex - 1]._haveDragItem = _itemObj;
		_itemObj.iDragItemInvenIndex = _inventoryIndex;

		_itemObj.m_ItemData = InventoryData.GetInventoryItemData (_inventoryIndex);

		_itemObj.sprite_itemImage.gameObject.SetActive (true);
		_itemObj.lbl_itemCount.gameObject.SetActive (true);

		int iInventoryIndex = InventoryData.GetInventoryItemIndex (_inventoryIndex);
		ItemTable.GetItemSpriteSetting(_itemObj.sprite_itemImage, iInventoryIndex);
        

		// The label depends on item type. Types 13 and 2 show the raw durability number. Types 1,
		// 3, 4, 11 and 12 show the percentage from m_iInvenCurrentDurability, except item 5027,
		// which shows its raw value. All other types get an empty label.
		string strDuraData = string.Empty;
		if (ItemTable.GetItemType (iInventoryIndex) == 13 || ItemTable.GetItemType (iInventoryIndex) == 2) {
			strDuraData = InventoryData.GetItemDurabilityParse (_itemObj.m_ItemData).ToString();
		}else if (ItemTable.GetItemType (iInventoryIndex) == 1 || ItemTable.GetItemType (iInventoryIndex) == 3 || ItemTable.GetItemType (iInventoryIndex) == 4||
			ItemTable.GetItemType (iInventoryIndex) == 11 || ItemTable.GetItemType (iInventoryIndex) == 12) {
			if (iInventoryIndex != 5027) {
				strDuraData = ItemTable.m_iInvenCurrentDurability (_inventoryIndex, iInventoryIndex) + "%";
			} else {
				strDuraData = InventoryData.GetItemDurabilityParse (_itemObj.m_ItemData).ToString ();
			}
		}

		_itemObj.lbl_itemCount.text = strDuraData;
        
        // For an in-use item, its bag position goes into the WeaponManager field for its type, and
        // it becomes the flagged icon for that type. Types with no case, such as 13, are still
        // flagged but not recorded.
        if (InventoryData.GetInventoryItemUsedCheck (_inventoryIndex) >= 1) {
			switch (ItemTable.GetItemType (iInventoryIndex)) 
            {
			case 1:
				WeaponManager.m_iEquipedWeaponInvenIndex = _inventoryIndex;
				break;
			case 2:
				WeaponManager.m_iEquipedSubWeaponInvenIndex = _inventoryIndex;
				break;
			case 3:
				WeaponManager.m_iEquipedInShirtsInvenIndex = _inventoryIndex;
				break;
			case 4:
				WeaponManager.m_iEquipedInPantsInvenIndex = _inventoryIndex;
				break;
			case 11:
				WeaponManager.m_iEquipedAxeInvenIndex = _inventoryIndex;
				break;
			case 12:
				WeaponManager.m_iEquipedPickAxeInvenIndex = _inventoryIndex;
				break;

			default:
				break;
			}
			_UsedChk_ItemObj [ItemTable.GetItemType (iInventoryIndex)] = _itemObj;
			_UsedChk_ItemObj [ItemTable.GetItemType (iInventoryIndex)].g_UsedChk.SetActive (true);
		}
	}

	/// <summary>
	/// Costume version of SetInventoryIcon. Position 103 uses container 2 and costume data entry 3.
	/// Only item 2108 gets a label, and an in-use item of type 5 or 6 is recorded as costume or
	/// hat.
	/// </summary>
	public void SetInventoryIcon_Costume(UIItemObj _itemObj, int _inventoryIndex)
	{
		if (_inventoryIndex < 0)
			return;

		_itemObj._dragItem.enabled = true;
		_itemObj.gameObject.SetActive (true);
		_itemObj.transform.parent = _DragDropContainer_CostumeInven [_inventoryIndex - 101].transform;
		_itemObj.transform.localPosition = Vector3.zero;
		_DragDropContainer_CostumeInven [_inventoryIndex - 101].t_haveDragItem = _itemObj.transform;
		_DragDropContainer_CostumeInven [_inventoryIndex - 101]._haveDragItem = _itemObj;
		_itemObj.iDragItemInvenIndex = _inventoryIndex;
		_itemObj.m_ItemData = InventoryData.m_Inventory_Data_ItemDataCostume [_inventoryIndex - 100];

		_itemObj.sprite_itemImage.gameObject.SetActive (true);
		_itemObj.lbl_itemCount.gameObject.SetActive (true);

		int iInventoryIndex = InventoryData.GetInventoryItemIndex_COSTUME (_inventoryIndex - 100);
		ItemTable.GetItemSpriteSetting(_itemObj.sprite_itemImage, iInventoryIndex);
		string strDuraData = string.Empty;

		if (iInventoryIndex == 2108) {
			strDuraData = ((int)(MyCharacter.m_fHeadLightDuration / MyCharacter.m_fHeadLightMAXDuration * 100)) + "%";
		}

		_itemObj.lbl_itemCount.text = strDuraData;

		if (InventoryData.GetInventoryItemUsedCheck_COSTUME (_inventoryIndex - 100) >= 1) {
			switch (ItemTable.GetItemType (iInventoryIndex)) {
			case 5:
				WeaponManager.m_iEquipedCostumeInvenIndex = _inventoryIndex;
				break;
			case 6:
				WeaponManager.m_iEquipedHatInvenIndex = _inventoryIndex;
				break;
			}

			_UsedChk_ItemObj [ItemTable.GetItemType (iInventoryIndex)] = _itemObj;
			_UsedChk_ItemObj [ItemTable.GetItemType (iInventoryIndex)].g_UsedChk.SetActive (true);
		}
	}

	/// <summary>
	/// Scans every item object and returns the last inactive one found, or null when all are
	/// active.
	/// </summary>
	public UIItemObj GetEmptyItemObj()
	{
		UIItemObj tempItemObj = null;
		for (int i = 0; i < _itemObj.Length; i++) 
        {
			if (!_itemObj [i].gameObject.activeSelf) 
            {
				tempItemObj = _itemObj [i];
			}
		}

		return tempItemObj;
	}

	/// <summary>
	/// Stored under its own key through EncryptedPlayerPrefs. The slot methods in this class read
	/// m_iInventoryBagLevel, not this property.
	/// </summary>
	public static int INVENTORY_BAG_LEVEL
	{
		get 
		{ 
			return EncryptedPlayerPrefs.GetInt("INVENTORY_BAG_LEVEL"); 
		}
		set 
		{ 
			EncryptedPlayerPrefs.SetInt("INVENTORY_BAG_LEVEL", value); 
		}
	}

	public static int HEADLIGHT_DURA
	{
		get 
		{ 
			return EncryptedPlayerPrefs.GetInt("HEADLIGHT_DURA"); 
		}
		set 
		{ 
			EncryptedPlayerPrefs.SetInt("HEADLIGHT_DURA", value); 
		}
	}
}
