using UnityEngine;

public class UIArchievementsInfo : MonoBehaviour
{
	public GameObject Obj_ButtonDisable;	// Object

	public GameObject Obj_Reward;
	public GameObject Obj_Max;
	public UISprite Sprt_Gauge;		// 게이지
	public UILabel Lb_ArchieveContents;	// 업적 내용
	public UILabel Lb_Gauge;		// 게이지 내역
	public UILabel Lb_Reward;		// 보상 내역
}
