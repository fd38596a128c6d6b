using UnityEngine;
using System.Collections;

public class AnimalAI : MonoBehaviour {

	public enum AnimalSize
	{
		SMALL,
		MEDIUM,
		LARGE
	}

	// 호출 직전에 값을 넣어 준다 (돌 3.7초, 덫 종류별 시간)
	public static float m_fAnimalStunDuration;
	public static float m_fAnimalTrapDuration;

	public AnimalSize _animalSize;
	// 0 식인상어, 1 뱀, 2 거미, 3 곰, 4 고양이, 5 늑대, 11 토끼, 12 사슴, 13 소, 14 말, 22 니들마멋, 101 물고기
	public int iAnimalIndex;

	[HideInInspector]
	public GameObject g_CatchTrap;		// 잡힌 덫

	private Animator mAnimator;
	private AnimalInfo _animalInfo;

	bool mIsDead;
	float fStunTime;					// 남은 기절 시간
	float fTrapTime;					// 남은 덫 시간
	float fPoisonTime;					// 남은 독 시간
	float fPoisonTick;
	int iPoisonDamage;
	int iMoveCount;						// 새 추적/도망이 시작되면 이전 것은 멈춘다

	// 코드에 값이 없어 정한 값들
	float fFollowSpeed = 4f;
	float fRunAwaySpeed = 6f;
	float fRunAwayTime = 3f;
	float fAttackDistance = 1.5f;
	float fAttackSpeed = 1.4f;			// FishAI 와 같은 공격 간격
	float fLastAttackTime = -10f;
	float fPoisonDuration = 3f;			// 독은 1초마다 iPoisonDamage

	void Awake()
	{
		mAnimator = GetComponent<Animator>();
	}

	void Update()
	{
		if (mIsDead)
			return;

		if (fStunTime > 0f)
			fStunTime -= Time.deltaTime;

		if (fTrapTime > 0f)
		{
			fTrapTime -= Time.deltaTime;
			// 덫은 한 번 쓰면 없어진다
			if (fTrapTime <= 0f && g_CatchTrap != null)
			{
				Destroy(g_CatchTrap);
				g_CatchTrap = null;
			}
		}

		if (fPoisonTime > 0f)
		{
			fPoisonTime -= Time.deltaTime;
			fPoisonTick += Time.deltaTime;
			if (fPoisonTick >= 1f)
			{
				fPoisonTick -= 1f;
				PoisonDamage();
			}
		}
	}

	//죽는다
	public void SetDie()
	{
		mIsDead = true;

		if (mAnimator != null)
			mAnimator.SetBool("isDead3", true);
	}

	// 육식동물은 맞으면 반격하고 초식동물은 도망간다
	public bool bCarnivoreAnimal(int _animalIndex)
	{
		return _animalIndex >= 0 && _animalIndex <= 5;
	}

	public void Animal_Stun()
	{
		if (mIsDead)
			return;

		fStunTime = m_fAnimalStunDuration;
	}

	public void Animal_Trap()
	{
		if (mIsDead)
			return;

		fTrapTime = m_fAnimalTrapDuration;
	}

	public void SetAnimalPoision(int _damage)
	{
		if (mIsDead)
			return;

		iPoisonDamage = _damage;
		fPoisonTime = fPoisonDuration;
		fPoisonTick = 0f;
	}

	void PoisonDamage()
	{
		if (_animalInfo == null)
			_animalInfo = GetComponentInParent<AnimalInfo>();

		if (_animalInfo == null || _animalInfo.hp <= 0)
			return;

		_animalInfo.hp -= iPoisonDamage;
		if (_animalInfo.hp <= 0)
		{
			SetDie();
			_animalInfo._collider.enabled = false;
			MyCharacter._myCharacter.SetAnimalDropItem(_animalInfo);
		}
	}

	// 플레이어를 쫓아가며 공격 (MyCharacter 에서 StartCoroutine)
	public IEnumerator AnimalTargetFollow(float _duration)
	{
		int _moveCount = ++iMoveCount;
		float _time = 0f;

		while (_time < _duration)
		{
			if (this == null || mIsDead || _moveCount != iMoveCount || MyCharacter.m_bCharacterDeadState)
				yield break;

			if (fStunTime <= 0f)
			{
				Vector3 _dir = MyCharacter._myCharacter.transform.position - transform.position;
				_dir.y = 0f;

				if (_dir.sqrMagnitude > fAttackDistance * fAttackDistance)
				{
					if (fTrapTime <= 0f)
						transform.position += _dir.normalized * fFollowSpeed * Time.deltaTime;
				}
				else if (Time.time - fLastAttackTime >= fAttackSpeed)
				{
					Attack();
				}

				if (_dir.sqrMagnitude > 0f)
					transform.rotation = Quaternion.LookRotation(_dir);
			}

			_time += Time.deltaTime;
			yield return null;
		}
	}

	// 플레이어 반대 방향으로 도망 (MyCharacter 에서 StartCoroutine)
	public IEnumerator AwayObjectMake()
	{
		int _moveCount = ++iMoveCount;
		float _time = 0f;

		while (_time < fRunAwayTime)
		{
			if (this == null || mIsDead || _moveCount != iMoveCount)
				yield break;

			if (fStunTime <= 0f && fTrapTime <= 0f)
			{
				Vector3 _dir = transform.position - MyCharacter._myCharacter.transform.position;
				_dir.y = 0f;

				if (_dir.sqrMagnitude > 0f)
				{
					transform.position += _dir.normalized * fRunAwaySpeed * Time.deltaTime;
					transform.rotation = Quaternion.LookRotation(_dir);
				}
			}

			_time += Time.deltaTime;
			yield return null;
		}
	}

	void Attack()
	{
		fLastAttackTime = Time.time;

		if (mAnimator != null)
			mAnimator.Play("Attack");

		PlayerStatus _playerStatus = MyCharacter._myCharacter._playerStatus;
		_playerStatus.SetHP(-GetAttackDamage(), UIAnimalTable.GetAnimalName(iAnimalIndex), 1);

		if (iAnimalIndex < _playerStatus.iBleedingProb.Length && Utility.bProbability(_playerStatus.iBleedingProb[iAnimalIndex]))
			_playerStatus.SetBleeding();

		// 뱀, 거미는 독
		if ((iAnimalIndex == 1 || iAnimalIndex == 2) && Utility.bProbability(_playerStatus.iPoisonProb))
			_playerStatus.SetPoison();
	}

	// 코드에 값이 없어 크기별로 정한 공격력 (상어 FishAI 는 3)
	int GetAttackDamage()
	{
		switch (_animalSize)
		{
		case AnimalSize.MEDIUM:
			return 5;
		case AnimalSize.LARGE:
			return 8;
		}
		return 3;
	}
}
