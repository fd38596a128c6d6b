using UnityEngine;

public class UI_Tooltip : MonoBehaviour
{
	public int _itemIndex;

	void OnPress( bool flag )
	{
		if (_itemIndex <= 0)
			return;

		if (flag)
		{
			UIManager._uiManager.ShowItemTooltip(_itemIndex, transform.position, 0);
		}
		else
		{
			UIManager._uiManager.HideItemTooltip();
		}
	}
}
