/*
 * For CRAFT buttons only, sets the confirm label when enabled, based on m_iButtonIndex. Indices 1
 * and 2 share one text, 3 uses another, and other values leave the label unchanged.
 */
using UnityEngine;

public class UIBtnMng : MonoBehaviour
{
	public enum BUTTON_TYPE
	{
		NONE = 0,
		CRAFT,
	}

	public BUTTON_TYPE _BUTTONTYPE;
	[HideInInspector]
	public int m_iButtonIndex = 0;

	public UILabel Lb_ConfirmBtn;

	void OnEnable()
	{
		switch (_BUTTONTYPE)
		{
			case BUTTON_TYPE.CRAFT:
				switch (m_iButtonIndex)
				{
					case 1:
						Lb_ConfirmBtn.text = "제작";
						break;
					case 2:
						Lb_ConfirmBtn.text = "제작";
						break;
					case 3:
						Lb_ConfirmBtn.text = "가공";
						break;
				}
				break;
		}
	}
}
