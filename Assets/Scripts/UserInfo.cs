/*
 * Keeps one UserInfo across scenes and uses it to open a Tapjoy offer wall and follow the user's
 * Tapjoy currency balance. TapjoyOfferWall creates the "offerWall" placement the first time it is
 * called. On later calls it connects, loads content or shows it, depending on what is ready.
 * Polling coroutines retry for about ten seconds. The handlers subscribed in Start reconnect or
 * preload content after a dismissal or a failed request, and they save the latest balance in
 * TapjoyGetCrystal. OnDisable removes those subscriptions.
 */
using System;
using System.Collections;
using TapjoyUnity;
using UnityEngine;

public class UserInfo : MonoBehaviour
{
	private void OnApplicationQuit()
	{
		UserInfo.applicationIsQuitting = true;
	}

	private void Start()
	{
		Tapjoy.OnConnectSuccess += this.HandleConnetSuccess;
		TapjoyUnity.TJPlacement.OnRequestFailure += this.HandleCotentFailure;
		TapjoyUnity.TJPlacement.OnContentDismiss += this.HandleContentDismiss;
		Tapjoy.OnSpendCurrencyResponse += this.HandleSpendCurrencyResponse;
		Tapjoy.OnGetCurrencyBalanceResponse += this.HandleGetCurrencyBalanceResponse;
	}

	/// <summary>
	/// On the first call, the new placement is loaded and then shown by TapjoyContentLoading. Later
	/// calls check the connection first, then whether content is ready, and show it at once only
	/// when both are true.
	/// </summary>
	public void TapjoyOfferWall()
	{
		if (this.p == null)
		{
			this.p = TJPlacement.CreatePlacement("offerWall");
			base.StartCoroutine(this.TapjoyContentLoading());
		}
		else
		{
			if (!Tapjoy.IsConnected)
			{
				base.StartCoroutine(this.TapjoyConnectLoading());
				return;
			}
			if (!this.p.IsContentReady())
			{
				base.StartCoroutine(this.TapjoyContentLoading());
				return;
			}
			this.p.ShowContent();
		}
	}

	private IEnumerator TapjoyContentLoading()
	{
		bool forlock = false;
		this.p.RequestContent();
		int returnindex = 0;
		// Checks every 0.5 s. After the 21st check, forlock stops the loop, but that last check
		// can still show content. The wait is about 10.5 s at most.
		while (!forlock)
		{
			yield return new WaitForSeconds(0.5f);
			returnindex++;
			if (returnindex > 20)
			{
				forlock = true;
			}
			if (this.p.IsContentReady())
			{
				this.p.ShowContent();
				forlock = true;
			}
		}
		yield break;
	}

	private IEnumerator TapjoyConnectLoading()
	{
		bool forlock = false;
		Tapjoy.Connect();
		int returnindex = 0;
		while (!forlock)
		{
			yield return new WaitForSeconds(0.5f);
			returnindex++;
			if (returnindex > 20)
			{
				forlock = true;
			}
			if (Tapjoy.IsConnected)
			{
				// Once connected, this hands off to content loading, which shows the offer wall
				// when it is ready.
				base.StartCoroutine(this.TapjoyContentLoading());
				forlock = true;
			}
		}
		yield break;
	}

	/// <summary>
	/// Prefetches content after a connection so that a later TapjoyOfferWall call can show it
	/// without waiting.
	/// </summary>
	public void HandleConnetSuccess()
	{
		if (this.p == null)
		{
			this.p = TJPlacement.CreatePlacement("offerWall");
			this.p.RequestContent();
		}
		else if (!this.p.IsContentReady())
		{
			this.p.RequestContent();
		}
	}

	public void HandleContentDismiss(TapjoyUnity.TJPlacement placement)
	{
		// After a dismissal, this reconnects if needed. Otherwise it refreshes the balance, since
		// the user may have earned currency, and preloads the next offer wall.
		if (!Tapjoy.IsConnected)
		{
			Tapjoy.Connect();
		}
		else
		{
			Tapjoy.GetCurrencyBalance();
			if (this.p == null)
			{
				this.p = TJPlacement.CreatePlacement("offerWall");
				this.p.RequestContent();
			}
			else if (!this.p.IsContentReady())
			{
				this.p.RequestContent();
			}
		}
	}

	public void HandlePlacementContentShow(TapjoyUnity.TJPlacement placement)
	{
	}

	public void HandleCotentFailure(TapjoyUnity.TJPlacement placement, string error)
	{
		// Handles a failed request the same way as a dismissal.
		if (!Tapjoy.IsConnected)
		{
			Tapjoy.Connect();
		}
		else
		{
			Tapjoy.GetCurrencyBalance();
			if (this.p == null)
			{
				this.p = TJPlacement.CreatePlacement("offerWall");
				this.p.RequestContent();
			}
			else if (!this.p.IsContentReady())
			{
				this.p.RequestContent();
			}
		}
	}

	public void HandleGetCurrencyBalanceResponse(string currencyname, int balance)
	{
		this.TapjoyGetCrystal = balance;
	}

	public void HandleSpendCurrencyResponse(string currencyname, int balance)
	{
		// After a spend response, the stored balance is set to zero and the reported balance is
		// ignored.
		this.TapjoyGetCrystal = 0;
	}

	public void TapjoyBalance()
	{
		Tapjoy.GetCurrencyBalance();
	}

	private void OnDisable()
	{
		Tapjoy.OnConnectSuccess -= this.HandleConnetSuccess;
		TapjoyUnity.TJPlacement.OnRequestFailure -= this.HandleCotentFailure;
		TapjoyUnity.TJPlacement.OnContentDismiss -= this.HandleContentDismiss;
		Tapjoy.OnSpendCurrencyResponse -= this.HandleSpendCurrencyResponse;
		Tapjoy.OnGetCurrencyBalanceResponse -= this.HandleGetCurrencyBalanceResponse;
	}

	/// <summary>
	/// Returns null once the application is quitting. Otherwise it finds an existing UserInfo in
	/// the scene, or creates a new GameObject that carries one.
	/// </summary>
	public static UserInfo Instance
	{
		get
		{
			if (UserInfo.applicationIsQuitting)
			{
				Debug.LogWarning("UserInfo applicationIsQuitting");
				return null;
			}
			if (UserInfo._instance == null)
			{
				UserInfo._instance = (UnityEngine.Object.FindObjectOfType(typeof(UserInfo)) as UserInfo);
				if (UserInfo._instance == null)
				{
					Debug.Log("UserInfo Instance Create");
					UserInfo._instance = new GameObject("UserInfo").AddComponent<UserInfo>();
				}
			}
			return UserInfo._instance;
		}
	}

	private void Awake()
	{
		// The first instance keeps itself across scene loads. A duplicate destroys only its
		// UserInfo component and leaves its GameObject in place.
		if (UserInfo._instance == null)
		{
			UserInfo._instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
		else if (UserInfo._instance != this)
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			UnityEngine.Object.Destroy(this);
		}
	}

	private static UserInfo _instance;

	public TJPlacement p;

	public int TapjoyGetCrystal;

	/// <summary>
	/// Set in OnApplicationQuit so that Instance does not create a new object during shutdown.
	/// </summary>
	private static bool applicationIsQuitting = false;
}
