/*
 * Every time this tab is enabled, asks the loom manager to refresh the material counts for
 * TapIndex.
 */
using UnityEngine;

public class UILoomList : MonoBehaviour
{                                                   // 방적기 각 가공 테이블
    public UILoomManager _uiLoomManager;
    public int TapIndex;

    void OnEnable()
    {
        _uiLoomManager.LoomInit_Materials(TapIndex);
    }
}
