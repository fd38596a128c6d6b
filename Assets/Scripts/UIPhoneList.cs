/*
 * A phone list entry that reacts to an NGUI click by playing the button sound. Depending on its
 * list type, it then asks UIPhoneManager to open the mail detail or the memo at iListIndex.
 * Afterwards it hides g_ObjDisable, if one is set.
 */
using UnityEngine;

public class UIPhoneList : MonoBehaviour {
    public enum ListType
    {
        NONE,
        MAIL,
        MEMO
    }
    public ListType _listType;

    public UIPhoneManager _uiPhoneManager;

    public GameObject g_ObjDisable;

    public int iListIndex;

    void OnClick()
    {
        SetClick();
    }

    void SetClick()
    {
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
        // Entries of type NONE play the sound but open nothing and leave g_ObjDisable unchanged.
        switch (_listType)
        {
            case ListType.MAIL:
                _uiPhoneManager.SetMailDetail(iListIndex);
                if (g_ObjDisable != null)
                {
                    g_ObjDisable.SetActive(false);
                }
                break;
            case ListType.MEMO:
                _uiPhoneManager.ShowMemo(iListIndex);
                if (g_ObjDisable != null)
                {
                    g_ObjDisable.SetActive(false);
                }
                break;
        }
    }
}
