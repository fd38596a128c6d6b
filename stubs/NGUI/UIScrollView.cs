// Stand-in for NGUI's UIScrollView: scrolling is layout only, so ResetPosition does nothing.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { }
}
