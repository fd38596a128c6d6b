// Stand-in for NGUI's UIDragDropItem as the game's developers modified it: dragging is not reproduced,
// only the flag they added (true while an item is being dragged) remains.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public static bool m_bItemSelectMoveState;
}
