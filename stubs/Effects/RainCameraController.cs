// Stand-in for the rain-drops-on-screen asset's RainCameraController: nothing is drawn; Play/Stop keep the state.
using UnityEngine;

public class RainCameraController : MonoBehaviour
{
	public bool IsPlaying { get; private set; }
	public int PlayType { get; private set; }

	public void Play(int type) { IsPlaying = true; PlayType = type; }

	public void Stop() { IsPlaying = false; }
}
