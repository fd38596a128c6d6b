using UnityEngine;

public class CampFireGauge : MonoBehaviour {

	public GameObject g_Guage;				// 모닥불을 바라볼 때 보이는 게이지
	public UISprite sprite_Gauge;			// 남은 연료 (0 ~ 1)
	public Transform Trs_GuageAnchor;		// 게이지 위치 (그릴을 올리면 위로 올린다)

	[HideInInspector]
	public bool bCharacterOnCheck;			// 캐릭터가 불 옆에서 몸을 녹이는 중

	// 연료가 가득(1)에서 다 탈 때까지의 시간. 코드에 값이 없어 낮 하루 길이(DailyManager 720초)로 정했다.
	float fBurnTime = 720f;

	void Update()
	{
		if (sprite_Gauge.fillAmount <= 0f)
			return;

		sprite_Gauge.fillAmount -= Time.deltaTime / fBurnTime;

		if (sprite_Gauge.fillAmount <= 0f)
		{
			sprite_Gauge.fillAmount = 0f;

			// 불이 꺼지면 온기도 사라진다 (PlayerStatus.OnTriggerExit 는 불이 붙어 있을 때만 빼 준다)
			if (bCharacterOnCheck)
			{
				bCharacterOnCheck = false;
				if (MyCharacter.m_CharacterCampFireCount > 0)
					MyCharacter.m_CharacterCampFireCount--;
			}
		}
	}

	// 장작 넣기 : _value % 만큼 채운다
	public void SetGuageUp(float _value)
	{
		sprite_Gauge.fillAmount = Mathf.Clamp(sprite_Gauge.fillAmount + _value * 0.01f, 0f, 1f);
	}
}
