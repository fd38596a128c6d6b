// Stand-in for the Tapjoy SDK's TapjoyUnity.TJPlacement: the offer wall never has content, so nothing is shown.
namespace TapjoyUnity
{
	public class TJPlacement
	{
		public delegate void OnRequestFailureHandler(TJPlacement placement, string error);
		public delegate void OnContentDismissHandler(TJPlacement placement);

		public static event OnRequestFailureHandler OnRequestFailure;
		public static event OnContentDismissHandler OnContentDismiss;

		public static TJPlacement CreatePlacement(string placementName)
		{
			return new TJPlacement();
		}

		public void RequestContent() { }

		public bool IsContentReady() { return false; }

		public void ShowContent() { }
	}
}
