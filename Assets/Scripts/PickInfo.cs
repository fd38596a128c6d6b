/*
 * Brings a picked-up world object back. ReviveObject schedules reactivation after 120 seconds
 * unless the item index is in a fixed set. For 2 seconds after reappearing, the object hides
 * itself again if it touches a collider tagged BUILD or CAMPFIRE.
 */
using UnityEngine;

// Token: 0x0200095C RID: 2396
public class PickInfo : MonoBehaviour
{
	// Token: 0x04002260 RID: 8800
	public int ItemIndex;

	// Token: 0x04002261 RID: 8801
	public int ItemValue;

	// Token: 0x04002262 RID: 8802
	public Collider _collider;

	public Outline _outLine;

	// Token: 0x06002FD3 RID: 12243 RVA: 0x0012C00C File Offset: 0x0012A40C
	public void ReviveObject()
	{
		// These item indices never respawn; the method returns without scheduling anything.
		if (this.ItemIndex == 1 || this.ItemIndex == 11 || this.ItemIndex == 21 || this.ItemIndex == 31 || this.ItemIndex == 131 || this.ItemIndex == 132 || this.ItemIndex == 133)
		{
			return;
		}
		float time = 120f;
		base.Invoke("_reviveObject", time);
	}

	// Token: 0x06002FD4 RID: 12244 RVA: 0x0012C06C File Offset: 0x0012A46C
	private void _reviveObject()
	{
		base.gameObject.SetActive(true);
		this._collider.enabled = true;
		// bReviveFlag opens a 2 s window; EndReviveFlag closes it, and outside that window
		// OnTriggerEnter ignores every contact.
		this.bReviveFlag = true;
		base.Invoke("EndReviveFlag", 2f);
	}

	// Token: 0x06002FD5 RID: 12245 RVA: 0x0012C092 File Offset: 0x0012A492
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

	// Token: 0x04002263 RID: 8803
	private bool bReviveFlag;
}
