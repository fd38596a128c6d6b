// Stand-in for NGUI's UIDragDropContainer with the members the game's developers added: the icon parked in the slot
// (set at run time, so a loaded scene holds none).
using UnityEngine;

public class UIDragDropContainer : MonoBehaviour
{
	[HideInInspector] public UIItemObj _haveDragItem;
	[HideInInspector] public Transform t_haveDragItem;
}
