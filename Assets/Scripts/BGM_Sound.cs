using UnityEngine;

public class BGM_Sound : MonoBehaviour
{
	private static BGM_Sound _instance = null;

	public static BGM_Sound Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BGM_Sound)) as BGM_Sound;
			}
			return _instance;
		}
	}

	// 비 예약 : 남은 날 (UIManager 가 새 날마다 줄인다), 비가 오는 시각 (0 = 예약 없음)
	public static int m_iInvokeRainRemainDay;
	public static int m_iInvokeRainRemainHour;

	public AudioSource _audioSourceBGM;

	public AudioClip _bgm_Morning;
	public AudioClip _bgm_Night;
	public AudioClip _bgm_Rain;
	public AudioClip _bgm_WaterDeep;

	[HideInInspector]
	public bool m_bBgmNight;		// 밤 음악이 나오는 중

	void Awake()
	{
		if (_instance == null)
			_instance = this;
	}

	// 다음 비를 예약한다. 코드에 값이 없어 1~3일 뒤 12~21시로 정했다.
	public static void SetRainTimer()
	{
		if (m_iInvokeRainRemainHour > 0)
			return;

		m_iInvokeRainRemainDay = Random.Range(1, 4);
		m_iInvokeRainRemainHour = Random.Range(12, 22);
	}

	void Update()
	{
		if (GameManager._gameManager == null)
			return;

		bool _night = DailyManager.m_fSurvivalDateValue < 24f || DailyManager.m_fSurvivalDateValue > 84f;

		// 비 시작 (비는 다음 날 아침 GameManager.DisableRainTime 으로 그친다)
		if (!GameManager.m_bRainState && m_iInvokeRainRemainHour > 0 && m_iInvokeRainRemainDay <= 0 && GetHour() >= m_iInvokeRainRemainHour)
		{
			m_iInvokeRainRemainHour = 0;
			GameManager._gameManager.ShowRainTime();
			if (!MyCharacter.m_bCharacterSwimDownState)
				SOUNDPLAY_BGM(_bgm_Rain);
			SetRainTimer();
		}

		// 비가 그치거나 낮/밤이 바뀌면 음악을 바꾼다
		if (!GameManager.m_bRainState && !MyCharacter.m_bCharacterSwimDownState && m_bBgmNight != _night)
		{
			m_bBgmNight = _night;
			SOUNDPLAY_BGM(_night ? _bgm_Night : _bgm_Morning);
		}
	}

	// 게임 안 시각 (0 ~ 23)
	int GetHour()
	{
		return (int)(DailyManager.m_fSurvivalDateValue * 14.4f) / 60;
	}

	public void SOUNDPLAY_BGM(AudioClip _clip)
	{
		_audioSourceBGM.clip = _clip;
		_audioSourceBGM.Play();
	}

	public void SOUNDBGM_ON()
	{
		_audioSourceBGM.volume = 1f;
	}

	public void SOUNDBGM_OFF()
	{
		_audioSourceBGM.volume = 0f;
	}
}
