/*
 * Animates one number dial of a combination lock. Each step advances iNumber modulo 10, bMoveFlag
 * blocks further steps while the tween runs, and HOTween moves the strip 35 units further down.
 * When the tween completes, one of three labels is moved and given a new digit, and then
 * LockManager is asked to test the combination.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class LockLine : MonoBehaviour
{
	public LockManager _lockManager;

	public Transform t_numberLine;

	public UILabel[] lbl_Number;

	public int iNumber;

	private int iStackNumber;

	public bool bMoveFlag;

	private int iLabelIndex;

	private int iLabelNumber = 2;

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

	private void MoveComplete()
	{
		this.iLabelNumber++;
		if (this.iLabelNumber >= 10)
		{
			this.iLabelNumber = 0;
		}
		this.lbl_Number[this.iLabelIndex].transform.localPosition = new Vector3(0f, (float)(35 * this.iStackNumber), 0f);
		// iLabelNumber starts at 2 and advances once per finished step, so it stays two ahead of iNumber
		// when iNumber starts at 0. For example, after the first step iNumber is 1 and the
		// recycled label shows 3. The three labels are reused in turn through iLabelIndex.
		this.lbl_Number[this.iLabelIndex].text = this.iLabelNumber.ToString();
		this.bMoveFlag = false;
		this.iLabelIndex++;
		if (this.iLabelIndex >= 3)
		{
			this.iLabelIndex = 0;
		}
		// The check runs only after the tween finishes, so LockManager always reads settled
		// iNumber values.
		this._lockManager.LockMatchCheck();
	}
}
