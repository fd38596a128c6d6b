// Stand-in for the rain-drops-on-screen asset's RainCameraController: nothing is drawn.
using UnityEngine;

public class RainCameraController : MonoBehaviour
{
	public void Play(int type) { }

	public void Stop() { }
}
