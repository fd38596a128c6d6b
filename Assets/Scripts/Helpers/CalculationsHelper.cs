/*
 * Turns a part into a fraction of a total, e.g. 25 of 200 gives 0.125.
 */
namespace Assets.Scripts.Helpers
{
	public class CalculationsHelper
	{
		public float RepresentedPercent (float part, float total)
		{
			return part * 100 / total / 100;
		}
	}
}
