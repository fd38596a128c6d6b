/*
 * Turns a click on a kiln button into one UIKilnManager call, picked by the button type, and then
 * plays the shared button sound.
 */
using UnityEngine;

public class UIKilnItemInfo : MonoBehaviour
{
    public enum BUTTON_TYPE
    {
        NONE,
        PROCCESING,
        RECEIVE,
        CANCLE,
        FUELCHARGE
    }
    public BUTTON_TYPE _BUTTON_TYPE;

    public UIKilnManager _UIKilnMng;
    public UILabel[] Lb_MatAmount;

    public int m_iproccesingIndex;
    void OnClick()
    {
        SetClick();
    }
    void SetClick()
    {
        switch (_BUTTON_TYPE)
        {
            case BUTTON_TYPE.PROCCESING:
                // Queues one unit of the recipe at m_iproccesingIndex. The button's position is
                // where the material-cost popup appears.
                _UIKilnMng.KilnProcessing(m_iproccesingIndex, 1, transform.position);
                break;
            case BUTTON_TYPE.RECEIVE:
                _UIKilnMng.ProccesingReceive(transform.position);
                break;
            case BUTTON_TYPE.CANCLE:
                _UIKilnMng.ProccesingStop();
                break;
            case BUTTON_TYPE.FUELCHARGE:
                _UIKilnMng.ChargeFuel(transform.position);
                break;
        }
        
        // This runs after the switch, so the sound plays on every click, NONE included.
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);
    }
}
