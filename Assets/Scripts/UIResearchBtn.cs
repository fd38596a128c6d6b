/*
 * On release of an NGUI press, resets the current research through UIResearchMng and sets the
 * player animation back to Idle.
 */
using UnityEngine;

public class UIResearchBtn : MonoBehaviour {
    public UIResearchMng _researchManager;

    public int ResearchIndex;
    
    private void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            _researchManager.ResetResearch();
            MyCharacter._myCharacter._playerAnim.Play("Idle");
        }
    }
}
