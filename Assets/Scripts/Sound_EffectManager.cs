using UnityEngine;

public class Sound_EffectManager : MonoBehaviour
{
	private static Sound_EffectManager _instance = null;

	// 먼저 생긴 것을 계속 쓴다 (로비의 중복은 LobbyManager 가 지운다)
	public static Sound_EffectManager _effectSoundManager
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Sound_EffectManager)) as Sound_EffectManager;
			}
			return _instance;
		}
	}

	// 효과음 채널 (옵션의 효과음 ON/OFF 가 채널 볼륨을 바꾼다)
	public Sound_Effect[] _soundEffect = new Sound_Effect[1];
	private int iSoundEffectCount;

	// 버튼
	public AudioClip _ButtonBase01;
	public AudioClip _ButtonBase02;
	public AudioClip _ButtonBase03;
	public AudioClip _ButtonClock01;
	public AudioClip _ButtonExit01;
	public AudioClip _ButtonPaper01;
	public AudioClip _DefaultSound01;
	public AudioClip _DefaultSound03;
	public AudioClip _Equip01;
	public AudioClip _Write;
	public AudioClip _Researching;

	// 공격
	public AudioClip _FistAttack01;
	public AudioClip _FistAttack02;
	public AudioClip _FistAttack03;
	public AudioClip _Knife01_01;
	public AudioClip _Knife01_02;
	public AudioClip _Knife01_03;
	public AudioClip _BigSword01_01;
	public AudioClip _BigSword01_02;
	public AudioClip _BigSword01_03;
	public AudioClip _EnemyHit01;
	public AudioClip _EnemyHit02;
	public AudioClip _ManHit01;
	public AudioClip _Trap01;
	public AudioClip _Trap02;

	// 채집
	public AudioClip _TreeAxe01;
	public AudioClip _TreeAxe02;
	public AudioClip _TreeCut01;
	public AudioClip _TreeCut02;
	public AudioClip _TreeDrop01;
	public AudioClip _Pickaxe01;
	public AudioClip _Pickaxe02;
	public AudioClip _Pickaxe03;
	public AudioClip _PickObject01;

	// 음식
	public AudioClip _Drinking;
	public AudioClip _FoodEat02;

	// 수영, 배, 건설
	public AudioClip _SwimStart01;
	public AudioClip _SwimOut01;
	public AudioClip _Paddle01;
	public AudioClip _Paddle02;
	public AudioClip _BuildBoat;

	// 발소리
	public AudioClip _footStep_Sand01;
	public AudioClip _footStep_Sand02;
	public AudioClip _footStep_Sand03;
	public AudioClip _footStep_Sand04;

	void Awake()
	{
		if (_instance == null)
			_instance = this;
	}

	public void PlaySound(AudioClip _clip)
	{
		if (_clip == null)
			return;

		GetSoundEffect().SOUNDPLAY_EFFECT(_clip);
	}

	// _time 초 뒤에 재생
	public void PlaySound(AudioClip _clip, float _time)
	{
		if (_clip == null)
			return;

		GetSoundEffect().SOUNDPLAY_EFFECT(_clip, _time);
	}

	// 채널을 돌아가며 쓴다
	Sound_Effect GetSoundEffect()
	{
		Sound_Effect _sound = _soundEffect[iSoundEffectCount];
		iSoundEffectCount++;
		if (iSoundEffectCount >= _soundEffect.Length) iSoundEffectCount = 0;
		return _sound;
	}
}
