/*
 * Brings a picked-up world object back. ReviveObject schedules reactivation after 120 seconds
 * unless the item index is in a fixed set. For 2 seconds after reappearing, the object hides
 * itself again if it touches a collider tagged BUILD or CAMPFIRE.
 */
using UnityEngine;

public class PickInfo : MonoBehaviour
{
	public int ItemIndex;

	public int ItemValue;

	public Collider _collider;

	public Outline _outLine;

	public void ReviveObject()
	{
		// These item indices never respawn; the method returns without scheduling anything.
		if (this.ItemIndex == 1 || this.ItemIndex == 11 || this.ItemIndex == 21 || this.ItemIndex == 31 || this.ItemIndex == 131 || this.ItemIndex == 132 || this.ItemIndex == 133)
		{
			return;
		}
		base.Invoke("_reviveObject", 120f);
	}

	private void _reviveObject()
	{
		base.gameObject.SetActive(true);
		this._collider.enabled = true;
		// bReviveFlag opens a 2 s window; EndReviveFlag closes it, and outside that window
		// OnTriggerEnter ignores every contact.
		this.bReviveFlag = true;
		base.Invoke("EndReviveFlag", 2f);
	}

	private void EndReviveFlag()
	{
		this.bReviveFlag = false;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (this.bReviveFlag)
		{
			if (col.CompareTag("BUILD") || col.CompareTag("CAMPFIRE"))
			{
				this._collider.enabled = false;
				base.gameObject.SetActive(false);
			}
		}
	}

	private bool bReviveFlag;
}
