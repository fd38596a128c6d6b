using UnityEngine;

public class WeaponContainer : MonoBehaviour {

	// 손에 드는 무기 메쉬. 오브젝트 이름이 아이템 번호 (예: "1001", 활 "1201" 은 왼손 컨테이너)
	public GameObject[] g_Weapon = new GameObject[0];

}
