/*
 * Carries out the action behind a system popup's confirm button. ShowPopup stores a PopupConfirm
 * value on this component, and a click runs the matching branch. Gem-priced actions check
 * Global.m_iMyGem first. When gems are short, they show a shop offer popup and hide g_SystemPopup;
 * otherwise they deduct gems through SetGem with a negative amount and apply the effect. Store
 * purchases go to PluginMng by product index. Every path ends with g_SystemPopup hidden.
 */
using UnityEngine;

public class SystemPopupConfirm : MonoBehaviour {

    public enum PopupConfirm
    {
        NONE,
        TRAINING_SLOT_BUY_02, TRAINING_SLOT_BUY_03,
        SHOP_BUY_GEM01, SHOP_BUY_GEM02, SHOP_BUY_GEM03, SHOP_BUY_GEM04, SHOP_BUY_GEM05, SHOP_BUY_GO,
        CRAFT_BUILDMAKE_FULL,
        PAY_REVIVE, GIVE_UP,
        RESEARCH_ITEM_23, RESEARCH_ITEM_31_2112,
        SHOP_BUY_TRAININGPACKAGE
    }
    public PopupConfirm _popupConfirm;

    public GameObject g_SystemPopup;
    public UITrainingManager _trainingManager;
    public ShopManager _shopManager;

    void OnClick()
    {
        SetClick();
    }

    void SetClick()
    {
        switch (_popupConfirm)
        {
            case PopupConfirm.TRAINING_SLOT_BUY_02:
                if (Global.m_iMyGem < 500)
                {                    
					// The shop offer is shown before g_SystemPopup is hidden, and the early return
					// skips both the deduction and the slot opening.
					SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO,"젬이 부족합니다\n젬을 구매하러 가시겠습니까?",0);
					
					g_SystemPopup.SetActive(false);
					return;
				}
				
				// Slot 2 costs 500 gems; slot 3 below costs 600.
				UIManager._uiManager.SetGem( -500 );
					
				GlobalToast.Instance.ShowGlobalToast("훈련 슬롯을 구매하였습니다", "green");
					
				_trainingManager.SetOpenSlot(2);
				break;

            case PopupConfirm.TRAINING_SLOT_BUY_03:
					if (Global.m_iMyGem < 600)
					{
						SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO,"젬이 부족합니다\n젬을 구매하러 가시겠습니까?",0);
						
						g_SystemPopup.SetActive(false);
						return;
					}
					
					UIManager._uiManager.SetGem( -600 );
					
					GlobalToast.Instance.ShowGlobalToast("훈련 슬롯을 구매하였습니다", "green");
					
					_trainingManager.SetOpenSlot(3);
				break;

            case PopupConfirm.SHOP_BUY_GO:
					// Confirming the shop offer only activates the shop window; g_SystemPopup is
					// still hidden at the end.
					UIManager._uiManager.g_UIShop.SetActive(true);
				break;

            case PopupConfirm.PAY_REVIVE:
					// The price rises by 10 per paid revive: 30 gems for the first, 40 for the
					// second, 50 for the third.
					int _iPrice = 30 + ( Global.REVIVE_COUNT_PAY * 10);
					if (Global.m_iMyGem < _iPrice)
					{
						SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO,"젬이 부족합니다\n젬을 구매하러 가시겠습니까?",0);
						
						g_SystemPopup.SetActive(false);
						return;
					}
					
					UIManager._uiManager.SetGem( -_iPrice );
					
					MyCharacter._myCharacter.PlayerRevival(); // 플레이어 부활에 관한 함수
					// The counter rises only after the revive succeeds. Once it reaches 3, a block
					// object is shown over the pay-revive button.
					Global.REVIVE_COUNT_PAY += 1;
					
					if( Global.REVIVE_COUNT_PAY >= 3 ){
						UIManager._uiManager._UiPlayerDeadMng.g_ReviveButton_Pay_Block.SetActive(true);
					}
				break;

            case PopupConfirm.GIVE_UP:
                MyCharacter._myCharacter.PlayerGiveUp();
                break;

            case PopupConfirm.SHOP_BUY_GEM01:
                // Product indices 0 to 4 follow the five gem buttons in order, and index 5 is the
                // training package; no gem balance is checked for these.
                PluginMng.Instance.BuyProductID( PluginMng.S_Product_Name[0] );
                break;
            case PopupConfirm.SHOP_BUY_GEM02:
                PluginMng.Instance.BuyProductID( PluginMng.S_Product_Name[1] );
                break;
            case PopupConfirm.SHOP_BUY_GEM03:
                PluginMng.Instance.BuyProductID( PluginMng.S_Product_Name[2] );
                break;
            case PopupConfirm.SHOP_BUY_GEM04:
                PluginMng.Instance.BuyProductID( PluginMng.S_Product_Name[3] );
                break;
            case PopupConfirm.SHOP_BUY_GEM05:
                PluginMng.Instance.BuyProductID( PluginMng.S_Product_Name[4] );
                break;
            case PopupConfirm.SHOP_BUY_TRAININGPACKAGE:
                PluginMng.Instance.BuyProductID( PluginMng.S_Product_Name[5] );
                break;

            case PopupConfirm.CRAFT_BUILDMAKE_FULL:
					// Passes true with the current craft index; no gems are checked or deducted in
					// this branch.
					BuildManager._buildManager.SetMakeBuild( UICraftListBTN.m_iCurrentCraftIndex, true );
				break;
                
			case PopupConfirm.RESEARCH_ITEM_23:
					// GetGemPrice(2001) is used for both the check and the deduction, so the two
					// always agree on the price.
					if (Global.m_iMyGem < UIResearchItemList.GetGemPrice(2001))
					{
						SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO,"젬이 부족합니다\n젬을 구매하러 가시겠습니까?",0);
						
						g_SystemPopup.SetActive(false);
						return;
					}					
					UIManager._uiManager.SetGem( -UIResearchItemList.GetGemPrice(2001) );					
					UIResearchItemList._currentResearchItemListInfo.GetResearchItem();					
					GlobalToast.Instance.ShowGlobalToast("아이템을 구매하였습니다", "green");
					
				break;
			case PopupConfirm.RESEARCH_ITEM_31_2112:
					if (Global.m_iMyGem < UIResearchItemList.GetGemPrice(2112))
					{
						SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.SHOP_BUY_GO,"젬이 부족합니다\n젬을 구매하러 가시겠습니까?",0);
						
						g_SystemPopup.SetActive(false);
						return;
					}					
					UIManager._uiManager.SetGem( -UIResearchItemList.GetGemPrice(2112) );					
					UIResearchItemList._currentResearchItemListInfo.GetResearchItem();					
					GlobalToast.Instance.ShowGlobalToast("아이템을 구매하였습니다", "green");
					
				break;
        }

        g_SystemPopup.SetActive(false);
    }

    
}
