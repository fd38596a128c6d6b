// Stand-in for NGUI's TweenAlpha: tweens the alpha of the UIWidget on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;
	UIWidget mWidget;

	public float alpha
	{
		get { return mAlpha; }
		set
		{
			mAlpha = value;
			if (mWidget == null) mWidget = GetComponent<UIWidget>();
			if (mWidget != null) mWidget.alpha = value;
		}
	}

	protected override void OnUpdate(float factor) { alpha = Mathf.Lerp(from, to, factor); }
}
