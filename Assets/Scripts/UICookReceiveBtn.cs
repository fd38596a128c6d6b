/*
 * Passes a click on this button to UICookMng.CookReceive, along with its position.
 */
using UnityEngine;

public class UICookReceiveBtn : MonoBehaviour
{
	public UICookMng _UICookMng;

	private void OnClick()
	{
		_UICookMng.CookReceive(transform.position);
	}
}
