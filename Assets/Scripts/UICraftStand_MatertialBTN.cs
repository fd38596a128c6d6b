/*
 * Handles two kinds of material button on the craft stand. The list button toggles the material
 * list, hiding the other material icons while the list is open. A select button closes the list,
 * restores those icons and applies its material through the manager. It also stores the material
 * index on the craft button, which sends it with the next craft.
 */
using UnityEngine;

public class UICraftStand_MatertialBTN : MonoBehaviour
{
	public enum MaterialBtnType
	{
		/// <summary>
		/// NONE matches no case in SetClick, so a button of this type does nothing when clicked.
		/// </summary>
		NONE = 0,
		MATERIAL_LIST_BTN = 1,
		MATERIAL_LIST_SELECT_BTN,
	}
	
	public UICraftStandMng 		_craftStandManager;
	public UICraftStandCraftBtn _craftStandCraftBtn;
	public MaterialBtnType		_materialBtnType;
	public int                  _iTapIndex;
	public int					_iCraftFlowIndex;
	public int					_iMatFlowIndex;
	public GameObject[]         g_OtherMatIcon;
	public GameObject			g_MaterialList;
	void OnClick()
	{
		SetClick();
	}
	void SetClick()
	{
		switch(_materialBtnType)
		{
		case MaterialBtnType.MATERIAL_LIST_BTN :
			if(!g_MaterialList.activeSelf)
			{
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
				for(int i = 0 ; i < g_OtherMatIcon.Length ; i++)
				{
					g_OtherMatIcon[i].SetActive(false);
				}
				g_MaterialList.SetActive(true);
			}
			else
			{
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
				for(int i = 0 ; i < g_OtherMatIcon.Length ; i++)
				{
					g_OtherMatIcon[i].SetActive(true);
				}
				g_MaterialList.SetActive(false);
			}
			break;
		case MaterialBtnType.MATERIAL_LIST_SELECT_BTN :
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase02);
				for(int i = 0 ; i < g_OtherMatIcon.Length ; i++)
				{
					g_OtherMatIcon[i].SetActive(true);
				}
				g_MaterialList.SetActive(false);
				_craftStandManager.SetCraftStandMaterial(_iTapIndex,_iCraftFlowIndex, _iMatFlowIndex);
				_craftStandCraftBtn.m_iSelectMatNumber = _iMatFlowIndex;
			break;
		}
	}
}
