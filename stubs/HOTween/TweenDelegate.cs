// Stand-in for HOTween's Holoville.HOTween.Core.TweenDelegate: the OnComplete callback type.
namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
