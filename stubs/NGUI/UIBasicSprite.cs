// Stand-in for NGUI's UIBasicSprite: keeps fillAmount within 0..1 as NGUI does.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}
