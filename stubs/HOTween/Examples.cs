// Stand-in for HOTween's Holoville.HOTween.Examples namespace: the game imports it and uses nothing from it.
namespace Holoville.HOTween.Examples
{
	internal static class ExamplesPlaceholder
	{
	}
}
