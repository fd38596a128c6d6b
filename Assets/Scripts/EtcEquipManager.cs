/*
 * Shows one head model and one bag model at a time on both the in-world player and its UI copy.
 * The Init methods copy GameObject arrays from the containers and must run before SetEquipBag or
 * SetEquipHead. Those two methods deactivate every entry of both arrays, then activate the chosen
 * slot. A head change also handles the head light and turns hair on or off.
 */
using UnityEngine;

public class EtcEquipManager : MonoBehaviour {
	
	
    [HideInInspector]
    public GameObject[] g_Head;
    
    [HideInInspector]
    public GameObject[] g_Bag;
    
    
    [HideInInspector]
    public GameObject[] g_UIHead;
    
    [HideInInspector]
    public GameObject[] g_UIBag;
    
    public GameManager  _gameManager;
    public MyCharacter _myCharacter;
    
    public void BagInit(BagContainer _bagContainer)
    {
    	g_Bag = _bagContainer.g_Bag;
    }
    public void UIBagInit(BagContainer _bagContainer)
    {
    	g_UIBag = _bagContainer.g_Bag;    
    }
	public void SetEquipBag(int _index)
	{	
        // The UI array is walked by the world array's length, so it must be at least as long.
        for (int i = 0; i < g_Bag.Length; i++)
        {
        	if (g_Bag[i] != null)
                g_Bag[i].SetActive(false);
                
            if (g_UIBag[i] != null)
                g_UIBag[i].SetActive(false);
        }
        
        // The bag index is used directly as the array slot, with no offset.
        if (g_Bag[_index] != null)
            g_Bag[_index].SetActive(true);
            
        if (g_UIBag[_index] != null)
            g_UIBag[_index].SetActive(true);
    }
	
    
    //---------------------------------
    //   Head
    //---------------------------------
    public void HeadInit(HeadContainer _headContainer)
    {
    	g_Head = _headContainer.g_Head;    
    }
    public void UIHeadInit(HeadContainer _headContainer)
    {
    	g_UIHead = _headContainer.g_Head;    
    }
    public void SetEquipHead(int _index)
    {   
        for (int i = 0; i < g_Head.Length; i++)
        {
        	if (g_Head[i] != null)
                g_Head[i].SetActive(false);
                
            if (g_UIHead[i] != null)
                g_UIHead[i].SetActive(false);
        }
        
        // The light goes off on every head change and comes back on below only for 2108.
        _myCharacter.bHeadLightEnable = false;
        _gameManager._currentPlayerContainer.g_HeadLight.SetActive(false);
        
        // An index of zero or below means no head: the lobby hair index is restored on both models
        // and nothing is shown.
        if (_index <= 0)
        {
        	int _iHairIndex = LobbyManager.PLAYER_HAIR_INDEX;
        	_gameManager._currentPlayerContainer.HairInit(_iHairIndex);
            _gameManager._currentUIPlayerContainer.HairInit(_iHairIndex);
        	return;
        }
        
        // Head indexes are offset by 2100, so 2105 uses slot 5 in both arrays.
        if (g_Head[_index - 2100] != null)
        {
            g_Head[_index - 2100].SetActive(true);
            
            if (_index == 2108)
            {
            	_myCharacter.bHeadLightEnable = true;
				// For 2108 the flag is set even when the light duration has run out; the light
				// object turns on only when the duration is above 0.
				if (MyCharacter.m_fHeadLightDuration > 0.0f)
				{
					_gameManager._currentPlayerContainer.g_HeadLight.SetActive(true);
				}
            }
        }
            
            
        if (g_UIHead[_index - 2100] != null)
            g_UIHead[_index - 2100].SetActive(true);
        
        // Every head except 2101 and 2102 hides the hair with HairInit(0).
        if (_index != 0 && _index != 2101 && _index != 2102 )
        {
        	_gameManager._currentPlayerContainer.HairInit(0);
            _gameManager._currentUIPlayerContainer.HairInit(0);
        }            
    }
}
