/*
 * A get button in the research item list. On click it plays a sound. For a positive iGetItemIndex
 * it opens a confirmation popup priced by UIResearchItemList.GetGemPrice; otherwise it asks its
 * UIResearchItemListInfo to grant the item directly.
 */
using UnityEngine;

public class UIResearchGetBTN : MonoBehaviour {
    public UIResearchItemListInfo _uiResearchItemListInfo;

    public int iGetItemIndex;

    public UILabel lbl_GemPrice;
    
    void OnClick()
    {
        SetClick();
    }

    void SetClick()
    {
        Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
        if (iGetItemIndex > 0)
        {
            // Only 2001 and 2112 have popups; any other positive index plays the sound and does
            // nothing more.
            switch (iGetItemIndex)
            {
                case 2001:
                    SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.RESEARCH_ITEM_23, "아이템을 획득하시겠습니까?", UIResearchItemList.GetGemPrice(iGetItemIndex));                     
                    break;
                case 2112:
                    SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.RESEARCH_ITEM_31_2112, "아이템을 획득하시겠습니까?", UIResearchItemList.GetGemPrice(iGetItemIndex));    
                    break;                    
            }
        }
        else
        {
            _uiResearchItemListInfo.GetResearchItem();
        }
    }
}
