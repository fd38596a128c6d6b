/*
 * Plays the button sound, then sends a click on a loom craft entry to UILoomManager.Crafting with
 * its tab index, entry index and own position.
 */
using UnityEngine;

public class UILoomCraftBtn : MonoBehaviour
{                                                   // 방적기 제작 목록안에 있는 제작 버튼

    public UILoomManager _UILoomMng;

    public int m_iTapIndex;
    public int m_iCraftIndex;

    void OnClick()
    {
        SetClick();
    }
    void SetClick()
    {
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);
        _UILoomMng.Crafting(m_iTapIndex, m_iCraftIndex, transform.position);
    }
}
