/*
 * On click, forwards the tab, the craft index, the selected material number (raised to 1 if zero
 * or negative) and this button's world position to the craft stand manager, then plays a sound.
 */
using UnityEngine;

public class UICraftStandCraftBtn : MonoBehaviour
{
	public UICraftStandMng 		_craftStandManager;
	
	public int	         		m_iTapIndex;
	public int					m_iCraftIndex;
	public int					m_iSelectMatNumber;
	void OnClick()
	{
		SetClick();
	}
	void SetClick()
	{
		if(m_iSelectMatNumber <= 0)
			m_iSelectMatNumber = 1;
		
		_craftStandManager.PlayCrafting(m_iTapIndex, m_iCraftIndex, m_iSelectMatNumber, this.transform.position);
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);
	}
}
