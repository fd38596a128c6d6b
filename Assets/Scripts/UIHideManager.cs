/*
 * Turns groups of UI objects on and off. UIHide disables Obj_HideUI, UIActive re-enables it
 * together with Obj_ActiveUI, and UISceneHide disables Obj_SceneHideUI.
 */
using UnityEngine;

public class UIHideManager : MonoBehaviour
{
	public GameObject[] Obj_HideUI;
	public GameObject[] Obj_ActiveUI;
	public GameObject[] Obj_SceneHideUI;
	/// <summary>
	/// Set in Awake so other code can reach this instance statically. Awake also resets
	/// m_iUIHideDepth to 0.
	/// </summary>
	public static UIHideManager HIDEMNG;
	public static int m_iUIHideDepth;

	private void Awake()
	{
		HIDEMNG = GetComponent<UIHideManager>();
		m_iUIHideDepth = 0;
	}
	
	public void UIHide()
	{
		for(int i=0; i<Obj_HideUI.Length; ++i)
		{
			Obj_HideUI[i].SetActive(false);
		}
	}

	public void UIActive()
	{
		for(int i=0; i<Obj_HideUI.Length; ++i)
		{
			Obj_HideUI[i].SetActive(true);
		}
		for(int i=0; i<Obj_ActiveUI.Length; ++i)
		{
			Obj_ActiveUI[i].SetActive(true);
		}
	}

	public void UISceneHide()
	{
		for(int i=0; i<Obj_SceneHideUI.Length; ++i)
		{
			Obj_SceneHideUI[i].SetActive(false);
		}
	}
}
