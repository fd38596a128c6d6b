// Stand-in for the underwater fog effect WaterFog: nothing is drawn; `enabled` keeps its state.
using UnityEngine;

public class WaterFog : MonoBehaviour
{
}
