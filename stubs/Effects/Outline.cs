// Stand-in for the Quick Outline asset's Outline: nothing is drawn; `enabled` and OutlineColor keep their state.
using UnityEngine;

public class Outline : MonoBehaviour
{
	public Color OutlineColor { get; set; } = Color.white;
}
