using UnityEngine;

public class UICraftStandCraftInfo : MonoBehaviour
{
	public UICraftStandMng 		_craftStandManager;
	public UICraftStandCraftBtn _craftStandCraftBtn;
	
	//보유재료 표시 On/Off
	public GameObject			Obj_MakingOpen;
	public GameObject			Obj_MakingLock;
	public GameObject			Obj_Making;
	public GameObject			Obj_MakingEmpty;
	
	//제작가능 아이템 이미지
	public UISprite				Sprt_CraftItem;
	//획득 아이템 이미지
	public UISprite				Sprt_ReceiveItem;
	//보유재료 갯수	
	public UILabel[]			Lb_MatAmount;
	//변경된 재료 갯
	public UILabel[]			lbl_AddMatAmount;
	//변경된 재료 이미지
	public UISprite				sprite_ChangeMatImage;
	//제작 아이템 이름	
	public UILabel				Lb_CraftItemName;

	//획득갯수(ex. x1)
	public UILabel				Lb_ReceiveAmount;
	//획득가능 보유량
	public UILabel				Lb_ReceiveGauge;
	//획득 보유량 게이지(채울곳)
	public UISprite				Sprt_ReceiveGauge;
	//획득 보유량 시간
	public UILabel				Lb_ReceiveTime;
	
}
