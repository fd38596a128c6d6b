// Stand-in for NGUI's UIWidget: holds the colour (and its alpha) that the game sets; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
}
