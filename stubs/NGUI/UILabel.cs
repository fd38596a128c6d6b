// Stand-in for NGUI's UILabel: keeps the text (NGUI colour codes left as they are) and the gradient colours.
using UnityEngine;

public class UILabel : UIWidget
{
	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }

	public Color gradientTop { get; set; } = Color.white;

	public Color gradientBottom { get; set; } = new Color(0.7f, 0.7f, 0.7f);
}
