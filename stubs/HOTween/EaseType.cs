// Stand-in for HOTween's EaseType (the members the game uses, with HOTween's values).
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear = 0,
		EaseInOutQuad = 6,
		EaseOutCubic = 8,
		EaseOutExpo = 17,
		EaseInOutBack = 27
	}
}
