using UnityEngine;

public class ResearchObject : MonoBehaviour {
    public ResearchInfo _researchInfo;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            UIManager._uiManager._researchManager.InitResearch(_researchInfo.iResearchIndex, _researchInfo.iResearchStep, _researchInfo.iResearchType);                //연구 창을 열고 이벤트 버튼을 Enable 시킨다.

            UIManager._uiManager.EnableEventBTN(_researchInfo.iResearchType);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            UIManager._uiManager._researchManager.ResearchExit();                //연구 창을 닫고 이벤트 버튼을 disable 시킨다.

            UIManager._uiManager.DisableEventBTN();
        }
    }
}
