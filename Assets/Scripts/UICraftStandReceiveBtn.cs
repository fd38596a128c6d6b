/*
 * Passes a click on a craft stand slot button to the stand manager, either collecting or
 * cancelling slot m_iReceiveIndex, chosen by the button type. NONE does nothing.
 */
using UnityEngine;

public class UICraftStandReceiveBtn : MonoBehaviour
{
    public enum BUTTON_TYPE
    {
        NONE,
        RECEIVE,
        CANCLE
    }
    public BUTTON_TYPE _BUTTON_TYPE;
    public UICraftStandMng _craftStandManager;
    public int m_iReceiveIndex;
    void OnClick()
    {
        SetClick();
    }
    void SetClick()
    {
        switch (_BUTTON_TYPE)
        {
            case BUTTON_TYPE.RECEIVE:
                _craftStandManager.CraftStandCraftReceive(m_iReceiveIndex, transform.position);
                break;
            case BUTTON_TYPE.CANCLE:
                _craftStandManager.CraftStandCraftCancel(m_iReceiveIndex);
                break;
        }
    }
}
