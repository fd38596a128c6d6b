/*
 * Ends sleep early on click by calling FinishSleeping on the linked sleep manager.
 */
using UnityEngine;

public class UISleep_WakeUpBTN : MonoBehaviour
{
	public UISleepManager _uiSleepManager;

	private void OnClick()
	{
		this.SetClick();
	}

	private void SetClick()
	{
		this._uiSleepManager.FinishSleeping();
	}
}
