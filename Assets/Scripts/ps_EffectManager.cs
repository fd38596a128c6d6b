using UnityEngine;

public class ps_EffectManager : MonoBehaviour {

	// 타격 이펙트
	public ObjectPool _poolEffect_Punch;		// GameManager 가 캐릭터 컨테이너의 풀로 바꿔 넣는다
	public ObjectPool _poolEffect_TreeHit;

	// 돌 타격 이펙트 (6011 ~ 6015)
	public ObjectPool _poolEffect_Rock01Hit;
	public ObjectPool _poolEffect_Rock02Hit;
	public ObjectPool _poolEffect_Rock03Hit;
	public ObjectPool _poolEffect_Rock04Hit;
	public ObjectPool _poolEffect_Rock05Hit;

	// 동물 타격 이펙트
	public ObjectPool _poolEffect_AnimalSmallHit;
	public ObjectPool _poolEffect_AnimalMediumHit;

	// 수영 이펙트
	public ObjectPool _poolEffect_Swiming;
	public ObjectPool _poolEffect_SwimRing;
	public ObjectPool _poolEffect_SwimBuble;
}
