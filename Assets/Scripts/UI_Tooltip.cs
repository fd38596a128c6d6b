/*
 * Shows the item tooltip at this object's position while pressed and hides it on release. An index
 * of zero or less does nothing.
 */
using UnityEngine;

public class UI_Tooltip : MonoBehaviour
{
	public int _itemIndex;

	void OnPress( bool isPressed )
	{
		if (_itemIndex <= 0)
			return;

		if (isPressed)
		{
			UIManager._uiManager.ShowItemTooltip(_itemIndex, transform.position, 0);
		}
		else
		{
			UIManager._uiManager.HideItemTooltip();
		}
	}
}
