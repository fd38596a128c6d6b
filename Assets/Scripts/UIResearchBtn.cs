using UnityEngine;

public class UIResearchBtn : MonoBehaviour {
    public UIResearchMng _researchManager;

    public int ResearchIndex;
    
    private void OnPress(bool flag)
    {
        if (!flag)
        {
            _researchManager.ResetResearch();
            MyCharacter._myCharacter._playerAnim.Play("Idle");
        }
    }
}
