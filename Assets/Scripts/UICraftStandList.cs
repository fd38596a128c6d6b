/*
 * Each time the list is enabled, it asks the manager to refresh materials for this tab.
 */
using UnityEngine;

public class UICraftStandList : MonoBehaviour
{
	public UICraftStandMng _uiCraftStandMng;
	public int TapIndex;
	
	void OnEnable()
	{
		_uiCraftStandMng.CraftStandInit_Materials(TapIndex);
	}
}
