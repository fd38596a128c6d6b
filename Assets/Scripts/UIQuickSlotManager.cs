/*
 * Rebuilds the quick-slot bar from inventory data and keeps seven encrypted quick-slot strings.
 * InitQuickSlot runs at Start and after each item use or equip. It parks every quick-slot item
 * object under the inventory's item parent, then, for each slot holding an item index above 0,
 * reattaches the object to the slot, sets its sprite and label, copies the item record and marks
 * it as a quick-slot copy. UIItemObj routes taps by that marking.
 */
using UnityEngine;

public class UIQuickSlotManager : MonoBehaviour 
{
	public UIInventory _inventory;


	/// <summary>
	/// Each property reads or writes EncryptedPlayerPrefs directly under a key equal to its own
	/// name, with no caching.
	/// </summary>
	public static string QUICKSLOT_DATA_01 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_01" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_01" , value );
		}
	}

	public static string QUICKSLOT_DATA_02 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_02" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_02" , value );
		}
	}

	public static string QUICKSLOT_DATA_03 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_03" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_03" , value );
		}
	}

	public static string QUICKSLOT_DATA_04 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_04" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_04" , value );
		}
	}

	public static string QUICKSLOT_DATA_05 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_05" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_05" , value );
		}
	}

	public static string QUICKSLOT_DATA_06 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_06" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_06" , value );
		}
	}
	
	public static string QUICKSLOT_DATA_07 {
		get {
			return EncryptedPlayerPrefs.GetString( "QUICKSLOT_DATA_07" );
		}
		set {
			EncryptedPlayerPrefs.SetString(  "QUICKSLOT_DATA_07" , value );
		}
	}
	
	void Start () 
	{
		InitQuickSlot();
	}

	public void InitQuickSlot()
	{
		UIItemObj _tempItemObj = null;
		
		// Slot ii shows inventory slot ii+1, so the bar mirrors the first g_QuickSlotInven.Length
		// inventory slots.
		for(int ii=0; ii<_inventory.g_QuickSlotInven.Length; ii++)
		{
			_inventory._itemObj_QuickSlot[ii].transform.parent = _inventory.t_ItemParent;
			_inventory._itemObj_QuickSlot[ii].gameObject.SetActive(false);
			
			string _str_itemData = InventoryData.GetInventoryItemData( (ii+1) );
			int _itemIndex = InventoryData.GetItemIndexParse(_str_itemData);
			
			//아이템 할당
			if(_itemIndex > 0) 
			{
				
				_tempItemObj = _inventory._itemObj_QuickSlot[ii];
				_tempItemObj.g_UsedChk.SetActive(false);
				_tempItemObj.gameObject.SetActive(true);
				_tempItemObj.transform.parent = _inventory.g_QuickSlotInven[ii].transform;
				_tempItemObj.transform.localPosition = Vector3.zero;
				_tempItemObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                _tempItemObj._dragItem.enabled = false; //드래그처리
                _tempItemObj.sprite_itemImage.gameObject.SetActive(true);
                _tempItemObj.lbl_itemCount.gameObject.SetActive(true);

				
                ItemTable.GetItemSpriteSetting(_tempItemObj.sprite_itemImage, _itemIndex);
				
				//d d라벨 값 할당
				string strText = string.Empty;
				
				// Types 13 and 2 show the raw durability field; weapon, top, bottom, axe and
				// pickaxe show an ItemTable percentage, except item 5027, which shows the raw
				// field; any other type gets an empty label.
				if( ItemTable.GetItemType( _itemIndex ) == 13 || ItemTable.GetItemType( _itemIndex ) == 2 )
				{
					strText = InventoryData.GetItemDurabilityParse( _str_itemData ).ToString(); 
				}
				else if( ItemTable.GetItemType( _itemIndex ) == 1 ||  //무기
				        ItemTable.GetItemType( _itemIndex ) == 3 || //상의
				        ItemTable.GetItemType( _itemIndex ) == 4 || //하의
					ItemTable.GetItemType( _itemIndex ) == 11 || //도끼
				        ItemTable.GetItemType( _itemIndex ) == 12 //곡괭이
				       ) //무기
				{
					if( _itemIndex == 5027 )
					{
						strText = InventoryData.GetItemDurabilityParse( _str_itemData ).ToString(); 
					}
					else
					{
						strText = ItemTable.m_iInvenCurrentDurability( (ii+1), _itemIndex ) + "%";		
					}
				}
				_tempItemObj.lbl_itemCount.text = strText;
					

				
				//m_ItemData 설정
				_tempItemObj.m_ItemData = _str_itemData;
					
                // -101 makes UIItemObj treat this object as a quick-slot copy: OnPress ignores it
                // and SetEquip uses iQuickSlotInvenIndex.
                _tempItemObj.iDragItemInvenIndex = -101;
                _tempItemObj.iQuickSlotInvenIndex = ii + 1;
                

				
				// The last slot whose record carries a used check becomes the quick-slot marked
				// object.
				if( InventoryData.GetItemUsedCheckParse(_tempItemObj.m_ItemData) > 0 )
				{
					_inventory._UsedChkItemObj_QUICKSLOT = _tempItemObj;
					_inventory._UsedChkItemObj_QUICKSLOT.g_UsedChk.SetActive(true);
				}
			}
		}
	}

	//퀵슬롯 보유시 해당넘버에 음수를 넣어준다
	public static int GetQuickSlotEmptyIndex( int _slotIndex )
	{
		// Maps slots 1 to 7 onto -101 to -107, so slot 3 gives -103; any other slot gives 0.
		switch(_slotIndex)
		{
		case 1:
			return -101;
		case 2:
			return -102;
		case 3:
			return -103;
		case 4:
			return -104;
		case 5:
			return -105;
		case 6:
			return -106;
		case 7:
			return -107;
		}
		return 0;
	}
}
