/*
 * Passes a click to UICookMng.Cooking with this button's cook and item indices.
 */
using UnityEngine;

public class UICookBtn : MonoBehaviour
{
	public int m_iCookIndex;
	public int m_iItemIndex;

	public UICookMng _UICookMng;

	void OnClick()
	{
		_UICookMng.Cooking(m_iCookIndex, m_iItemIndex);
	}
}
