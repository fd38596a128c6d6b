/*
 * Holds inspector references to the inventory panel and a tab index.
 */
using UnityEngine;

public class UIInventoryList : MonoBehaviour {

	public UIInventory _inventory;
	public GameObject g_inventory;
	public int iInventoryTapIndex;

}
