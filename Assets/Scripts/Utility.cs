using UnityEngine;

public static class Utility
{
	// percent % 확률로 true (0 이하는 항상 false, 100 이상은 항상 true)
	public static bool bProbability(int percent)
	{
		return Random.Range(0, 100) < percent;
	}

	// 1200 -> "1,200"
	public static string SetComma(int value)
	{
		return value.ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture);
	}

	// 버튼 터치 막기 (NGUI 버튼은 Collider 로 터치를 받는다)
	public static void ButtonDisable(GameObject button)
	{
		SetButtonTouch(button, false);
	}

	public static void ButtonEnable(GameObject button)
	{
		SetButtonTouch(button, true);
	}

	static void SetButtonTouch(GameObject button, bool _enable)
	{
		Collider _collider = button.GetComponent<Collider>();
		if (_collider != null)
			_collider.enabled = _enable;
	}
}
