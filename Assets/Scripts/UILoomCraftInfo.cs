/*
 * Holds only Inspector references for one loom crafting slot: objects for its open, locked, making
 * and empty states, plus the item, gauge, amount and time sprites and labels.
 */
using UnityEngine;

public class UILoomCraftInfo : MonoBehaviour
{                                                   // 방적기 제작 슬롯 (하나의 슬롯은 제작하는 목록 하나를 갖는다)
    public UILoomManager _UILoomMng;
    public GameObject Obj_MakingOpen;
    public GameObject Obj_MakingLock;
    public GameObject Obj_Making;
    public GameObject Obj_MakingEmpty;

    public UISprite Sprt_CraftItem;
    public UISprite Sprt_ReceiveItem;
    public UISprite Sprt_ReceiveGauge;

    public UILabel[] Lb_MatAmount;
    public UILabel Lb_CraftItemName;
    public UILabel Lb_ReceiveAmount;
    public UILabel Lb_ReceiveGauge;
    public UILabel Lb_ReceiveTime;
}
