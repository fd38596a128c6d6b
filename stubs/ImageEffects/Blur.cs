// Stand-in for Unity Standard Assets' Blur image effect: nothing is drawn; `enabled` keeps its state.
namespace UnityStandardAssets.ImageEffects
{
	public class Blur : UnityEngine.MonoBehaviour
	{
	}
}
