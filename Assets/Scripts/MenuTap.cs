/*
 * Tab button: a click plays the button sound, hides every window in g_Window, shows the 1-based
 * iTapIndex one (1 → element 0) and turns a set g_inventory off and on.
 */
using UnityEngine;

public class MenuTap : MonoBehaviour 
{
	public int iTapIndex = 0;
	public GameObject[] g_Window;

	public GameObject g_inventory;

    void OnClick()
	{
		SetClick(iTapIndex);
	}
	
	public void SetClick( int _index )
	{
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase02);

		for(int ii=0; ii<g_Window.Length; ii++)
		{
			g_Window[ii].SetActive(false);
		}
		g_Window[_index-1].SetActive(true);
		
		if(g_inventory != null)
		{
			g_inventory.SetActive(false);
			g_inventory.SetActive(true);				
		}
	}
}
