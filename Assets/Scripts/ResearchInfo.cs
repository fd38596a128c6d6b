using UnityEngine;

public class ResearchInfo : MonoBehaviour {
    public int iResearchIndex;      // 연구 인덱스
    public int iResearchStep;           // 연구 단계
    public int iResearchType;

    public Outline _outLine;            //외곽선표기

    public bool m_bResearchFlag;
}
