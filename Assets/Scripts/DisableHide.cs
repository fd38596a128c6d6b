/*
 * When disabled, it either deactivates its own GameObject (type 0) or closes the menu UI through
 * UIManager (type 1); any other value does nothing.
 */
using UnityEngine;

public class DisableHide : MonoBehaviour { 
    public int iDisableType = 0;

	void OnDisable () {
       
        if(iDisableType == 0)
        {
            this.gameObject.SetActive(false);
        }
        else if (iDisableType == 1)
        {
            UIManager._uiManager.CloseMenuUI();
        }
        
        
	}
}
