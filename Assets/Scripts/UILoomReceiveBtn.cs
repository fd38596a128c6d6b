/*
 * Sends a click to the loom manager for slot m_iReceiveIndex: RECEIVE claims that slot's craft,
 * passing this button's world position, and CANCLE cancels it. NONE does nothing, and _UILoomMng
 * is used without a null check, so it must be set.
 */
using UnityEngine;

public class UILoomReceiveBtn : MonoBehaviour {

    public enum BUTTON_TYPE
    {
        NONE,
        RECEIVE,
        CANCLE
    }

    [Header("- Button Type")]
    public BUTTON_TYPE _BUTTON_TYPE;
    public UILoomManager _UILoomMng;
    /// <summary>
    /// Selects which loom slot this button acts on, defaulting to 0.
    /// </summary>
    public int m_iReceiveIndex = 0;

    /////////////////////////////////////////////////////////////////////////////
    // Click 클릭 - OnClick() ///////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////
    private void OnClick()
    {
        SetClick();
    }

    /////////////////////////////////////////////////////////////////////////////
    // Button Click SetClick()  /////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////
    private void SetClick()
    {
        switch (_BUTTON_TYPE)
        {
            case BUTTON_TYPE.RECEIVE:
                {
                    // The position is passed so the manager knows where on screen the receive was
                    // clicked.
                    _UILoomMng.LoomCraftReceive(m_iReceiveIndex, this.transform.position);
                }
                break;
            case BUTTON_TYPE.CANCLE:
                {
                    _UILoomMng.LoomCraftCancle(m_iReceiveIndex);
                }
                break;
        }
    }
    /////////////////////////////////////////////////////////////////////////////
}
