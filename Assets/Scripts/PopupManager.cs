/*
 * Singleton popup host: Instance finds or creates one, and Awake keeps the first across scene
 * loads and removes the component from duplicates. ShowPopup stores its index in static
 * m_iMessageIndex for Popup_OK to act on.
 */
using UnityEngine;


public class PopupManager : MonoBehaviour {
	public static int m_iMessageIndex		= 0;
	private string szMessage;


	private static PopupManager _instance = null;	
	
	public GameObject g_UiPopup;

	public UILabel lbl_Text;
	
	public static PopupManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(PopupManager)) as PopupManager;
				if (_instance == null)
				{
					Debug.Log("UserInfo Instance Create");
					_instance = new GameObject("PopupManager").AddComponent<PopupManager>();
				}
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this)
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy(this);
		}
	}

	public void ShowPopup(int _index)
	{
		g_UiPopup.SetActive(true);

		lbl_Text.text = PopupText(_index);

		m_iMessageIndex = _index;
	}

	private string PopupText(int _index)
	{
		return szMessage;
	}

	// Update is called once per frame
	void Update () 
	{
		// GetKey is true every frame the key is held, so the popup is re-shown each frame.
		if(Input.GetKey(KeyCode.Escape))
		{
			ShowPopup(1);
		}
	}

	
}
