/*
 * Forwards a costume item index to the GameManager, calling PlayerInit and then UIPlayerInit with
 * it.
 */
using UnityEngine;

public class CostumeManager : MonoBehaviour
{   
    public GameManager  _gameManager ; 
    public MyCharacter _myCharacter;
	
    
    
    
    
    
  
    //---------------------------------
    //   Costume
    //---------------------------------
    public void SetEquipCostume(int _itemIndex)
    {
        _gameManager.PlayerInit(_itemIndex);
        _gameManager.UIPlayerInit(_itemIndex);               
    }  
}
