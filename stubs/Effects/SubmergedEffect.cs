// Stand-in for the underwater camera effect SubmergedEffect: nothing is drawn; `enabled` keeps its state.
using UnityEngine;

public class SubmergedEffect : MonoBehaviour
{
}
