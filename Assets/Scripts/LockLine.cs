/*
 * Animates one number dial of a combination lock. Each step advances iNumber modulo 10, bMoveFlag
 * blocks further steps while the tween runs, and HOTween moves the strip 35 units further down.
 * When the tween completes, one of three labels is moved and given a new digit, and then
 * LockManager is asked to test the combination.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

// Token: 0x0200095F RID: 2399
public class LockLine : MonoBehaviour
{
	// Token: 0x04002267 RID: 8807
	public LockManager _lockManager;

	// Token: 0x04002268 RID: 8808
	public Transform t_numberLine;

	// Token: 0x04002269 RID: 8809
	public UILabel[] lbl_Number;

	// Token: 0x0400226A RID: 8810
	public int iNumber;

	// Token: 0x0400226B RID: 8811
	private int iStackNumber;

	// Token: 0x0400226C RID: 8812
	public bool bMoveFlag;

	// Token: 0x0400226D RID: 8813
	private int num;

	// Token: 0x0400226E RID: 8814
	private int num2 = 0x2;

	// Token: 0x06002FDC RID: 12252 RVA: 0x0012C704 File Offset: 0x0012AB04
	public void IncreaseMoveNumber(int sound)
	{
		if (this.bMoveFlag)
		{
			return;
		}
		this.iNumber++;
		// iStackNumber never wraps, so the strip's target keeps growing: after 12 steps its y is
		// -420 while iNumber has wrapped back to 2.
		this.iStackNumber++;
		if (this.iNumber >= 10)
		{
			this.iNumber = 0;
		}
		this.bMoveFlag = true;
		HOTween.To(this.t_numberLine, 0.35f, new TweenParms().Prop("localPosition", new Vector3(0f, (float)(-35 * this.iStackNumber), 0f), false).Ease(EaseType.EaseInOutBack).OnComplete(new TweenDelegate.TweenCallback(this.MoveComplete)));
		if (sound == 1)
		{
			Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonClock01);
		}
	}

	// Token: 0x06002FDD RID: 12253 RVA: 0x0012C7D0 File Offset: 0x0012ABD0
	private void MoveComplete()
	{
		this.num2++;
		if (this.num2 >= 10)
		{
			this.num2 = 0;
		}
		this.lbl_Number[this.num].transform.localPosition = new Vector3(0f, (float)(35 * this.iStackNumber), 0f);
		// num2 starts at 2 and advances once per finished step, so it stays two ahead of iNumber
		// when iNumber starts at 0. For example, after the first step iNumber is 1 and the
		// recycled label shows 3. The three labels are reused in turn through num.
		this.lbl_Number[this.num].text = this.num2.ToString();
		this.bMoveFlag = false;
		this.num++;
		if (this.num >= 3)
		{
			this.num = 0;
		}
		// The check runs only after the tween finishes, so LockManager always reads settled
		// iNumber values.
		this._lockManager.LockMatchCheck();
	}
}
