/*
 * Turns the blur on while this object is enabled and off when it is disabled.
 */
using UnityEngine;

public class UIBlurEnable : MonoBehaviour
{
	void OnEnable()
	{
		GameManager._gameManager.ShowBlur();
	}
	
	void OnDisable()
	{
		GameManager._gameManager.HideBlur();
	}
}
