/*
 * Routes a tap on a dial button to LockManager's dials, and ignores taps once the lock has begun
 * clearing. For locks 11 and 21, some buttons turn two dials in one press, and only the first of
 * the two plays the click sound.
 */
using UnityEngine;

public class LockLineBTN : MonoBehaviour
{
	public int iLineNumber;

	public LockManager _lockManager;

	private void OnClick()
	{
		this.SetClick();
	}

	private void SetClick()
	{
		if (this._lockManager.bLockClearState)
		{
			return;
		}
		// Lock 11: iLineNumber is 1-based, so button n turns array entry n-1. Button 3 turns
		// entries 1 and 2 together, gated on entry 1 not moving.
		if (this._lockManager.iLockIndex == 11)
		{
			if (this.iLineNumber == 3)
			{
				if (!this._lockManager._lockLine[this.iLineNumber - 2].bMoveFlag)
				{
					this._lockManager._lockLine[this.iLineNumber - 2].IncreaseMoveNumber(1);
					this._lockManager._lockLine[this.iLineNumber - 1].IncreaseMoveNumber(0);
				}
			}
			else
			{
				this._lockManager._lockLine[this.iLineNumber - 1].IncreaseMoveNumber(1);
			}
		}
		else if (this._lockManager.iLockIndex == 21)
		{
			// Lock 21: button 2 turns entries 2 and 1, button 4 turns entries 2 and 3, and
			// any other button n turns only entry n-1.
			if (this.iLineNumber == 2)
			{
				if (!this._lockManager._lockLine[this.iLineNumber].bMoveFlag)
				{
					this._lockManager._lockLine[this.iLineNumber].IncreaseMoveNumber(1);
					this._lockManager._lockLine[this.iLineNumber - 1].IncreaseMoveNumber(0);
				}
			}
			else if (this.iLineNumber == 4)
			{
				if (!this._lockManager._lockLine[this.iLineNumber - 2].bMoveFlag)
				{
					this._lockManager._lockLine[this.iLineNumber - 2].IncreaseMoveNumber(1);
					this._lockManager._lockLine[this.iLineNumber - 1].IncreaseMoveNumber(0);
				}
			}
			else
			{
				this._lockManager._lockLine[this.iLineNumber - 1].IncreaseMoveNumber(1);
			}
		}
	}
}
