// Stand-in for the game's billing wrapper PluginMng (in-app purchases): no store can be reached here, so every
// purchase answers unpaid and nothing is credited. The crediting code of the real wrapper is not in the game's
// code, so even a paid answer (StoreAnswersPaid, for tests) only logs the purchase.
using System;
using UnityEngine;

public class PluginMng : MonoBehaviour
{
	// The store product ids the callers index: [0..4] gem packs, [5] training-speed package (real ids unknown).
	public static string[] S_Product_Name = new string[] { "product_gem_01", "product_gem_02", "product_gem_03", "product_gem_04", "product_gem_05", "product_package_01" };

	// Test hook: what the store answers for a product id; false (unpaid) unless a test says otherwise.
	public static Func<string, bool> StoreAnswersPaid = id => false;

	static PluginMng _instance;

	public static PluginMng Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType(typeof(PluginMng)) as PluginMng;
				if (_instance == null)
				{
					_instance = new GameObject("PluginMng").AddComponent<PluginMng>();
					UnityEngine.Object.DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance;
		}
	}

	public void InitializePurchasing()
	{
		Debug.Log("PluginMng: no store here, purchasing not initialised");
	}

	public void BuyProductID(string productId)
	{
		if (StoreAnswersPaid != null && StoreAnswersPaid(productId))
			Debug.Log("PluginMng: purchase completed: " + productId);
		else
			Debug.Log("PluginMng: purchase not completed: " + productId);
	}
}
