// Stand-in for NGUI's UIButtonScale: press scaling is visual only; the game only holds a reference.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
