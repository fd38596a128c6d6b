/*
 * Toggles the status detail panel on each click. It flips bUIStatusEnable, shows or hides the
 * panel to match, and plays an exit sound when closing or a base sound when opening.
 */
using UnityEngine;

public class UIStatusButton : MonoBehaviour
{
	/// <summary>
	/// Must match the panel's starting active state, or the first click will repeat that state.
	/// </summary>
	public bool bUIStatusEnable;

	public GameObject g_UIStatusDetail;

	private void OnClick()
	{
		this.SetClick();
	}

	private void SetClick()
	{
		if (this.bUIStatusEnable)
		{
			this.bUIStatusEnable = false;
			this.g_UIStatusDetail.SetActive(false);
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
		}
		else
		{
			this.bUIStatusEnable = true;
			this.g_UIStatusDetail.SetActive(true);
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
		}
	}
}
