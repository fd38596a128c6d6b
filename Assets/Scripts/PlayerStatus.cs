/*
 * Tracks the player's survival stats (HP, temperature, fatigue, hunger, muscle and a swim meter
 * running from 0 to 1), changes them every frame and drives the matching UI gauges, warning icons
 * and speech lines. Start loads the saved values from EncryptedPlayerPrefs and paints the gauges.
 * Each Update then runs the debuff timers, the swim meter, the shortage damage and the three stat
 * declines, in that order. Every HP change goes through SetHP, which writes the clamping
 * PlayerHpValue setter and calls SetDie once HP reaches 0. SetDie sets the shared dead flag, which
 * stops both the per-frame work and any later SetHP call. One instance is kept alive across scenes
 * through Instance and Awake.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class PlayerStatus : MonoBehaviour
{
		#region DATA
		public enum e_PlayerStatus
		{
				NONE = 0,
				BLEEDING = 1,
				POISON = 2,
				COLD = 3,
				TIRED = 4,
				HUNGRY = 5,
				DAMAGE_UP = 6,
		}

		//// 캐릭터 체온
		public float m_fStatus_Temperature;
		/// <summary>
		/// Static saved copies of the stats, keyed in EncryptedPlayerPrefs. The instance fields
		/// hold the live values, and within this class only HP is written back, by the
		/// PlayerHpValue setter.
		/// </summary>
		public static float PLYAER_TEMPERATURE {
				get { return EncryptedPlayerPrefs.GetFloat ("PLYAER_TEMPERATURE"); }
				set { EncryptedPlayerPrefs.SetFloat ("PLYAER_TEMPERATURE", value);}
		}
		/// 캐릭터 피로도
		public float m_fStatus_Fatigue;
		public static float PLYAER_FATIGUE {
				get { return EncryptedPlayerPrefs.GetFloat ("PLYAER_FATIGUE"); }
				set { EncryptedPlayerPrefs.SetFloat ("PLYAER_FATIGUE", value);}
		}
		/// 캐릭터 배고픔수치
		public float m_fStatus_Hungry;
		public static float PLYAER_HUNGRY {
				get { return EncryptedPlayerPrefs.GetFloat ("PLYAER_HUNGRY"); }
				set { EncryptedPlayerPrefs.SetFloat ("PLYAER_HUNGRY", value);}
		}
		/// 캐릭터 근육수치
		public int m_iStatus_Muscle;
		public static int PLYAER_MUSCLE {
				get { return EncryptedPlayerPrefs.GetInt ("PLYAER_MUSCLE"); }
				set { EncryptedPlayerPrefs.SetInt ("PLYAER_MUSCLE", value);}
		}
		/// 수영능력
		public float m_fStatus_Swim = 1f;

		//// 체력 수치 
		public float fStartHP = 0.0f;

		/// <summary>
		/// Live HP, kept between 0 and fStartHP by PlayerHpValue. Write it through that property so
		/// the HP slots and the saved value stay in step.
		/// </summary>
		public float fCurrentHP;

		public static float PLYAER_HP {
				get { return EncryptedPlayerPrefs.GetFloat ("PLYAER_HP"); }
				set { EncryptedPlayerPrefs.SetFloat ("PLYAER_HP", value);}
		}
		
		private UIManager _uiManager;
		
		/// <summary>
		/// Latches for the low-stat warnings. Each is set when its stat drops below 20 and cleared
		/// when the stat rises again, so the icon, red tint and speech line fire once per crossing
		/// rather than every frame.
		/// </summary>
		public bool m_bTemperatureFlag = false;
		public bool m_bFatigueFlag = false;
		public bool m_bHungryFlag = false;
		
		public e_PlayerStatus _PlayerStatus;
		
		public bool m_bBleedingState = false;
		public bool m_bPoisonState = false;
		
		/// <summary>
		/// Status icons indexed directly by SetPlayerStatus and ClearPlayerStatus (indices 1 to 5
		/// and 11), so the array needs at least 12 entries.
		/// </summary>
		public GameObject[] g_PlayerStatus = null;
		
		public UIGrid _grid_PlayerStatus;
		public UIInventory _inventory;
		public MyCharacter _myCharacter;		
		public GameObject g_PoisonEffect = null;
		/// <summary>
		/// Seconds counted while any stat is below its damage threshold; compared against
		/// fPlayerStatusHurtTime.
		/// </summary>
		float fUpdateTime_01 = 0f;
		//// 스테이터스 부족 시 체력 감소 주기
		private float fPlayerStatusHurtTime = 10f;
		
		
		//// 온도수치 감소 속도
		public static float fTemperatureDecreaseSpeed = 0.055f;
		/// <summary>
		/// Added per second while MyCharacter.m_CharacterCampFireCount is above zero. It replaces
		/// the normal decline rather than offsetting it.
		/// </summary>
		public static float fTemperatureIncreaseSpeed_CampFire = 2.4f;
		
		//// 피로도 감소 속도
		public static float fFatigueDecreaseSpeed = 0.07f;
		//// 배고픔수치 감소 속도
		public static float fHungryDecreaseSpeed = 0.053f;
		
		//// 밤, 비, 수영 시 온도 감소 가중치
		public float _decreaseSpeed_Night = 0.0f;
		/// <summary>
		/// Extra multipliers on the base temperature loss, set each frame by _update: 0.7 at night,
		/// 0.85 in rain, 0.7 while swimming.
		/// </summary>
		public float _decreaseSpeed_Rain = 0.0f;
		public float _decreaseSpeed_Swim = 0.0f;

		#endregion


		//// 음식 공격력 증가 버프 상태 변수
		public bool m_bFoodDamageUp = false;
		/// <summary>
		/// Bonus stored by SetFoodDamageUp and reset to 0 when the 30-second buff ends.
		/// </summary>
		public int m_iFoodDamageUpValue = 0;

		#region Variable (BUFF, DEBUFF)
		private float fFoodDamageUpTimer = 0f;
		//// 출혈 디버프 상태 변수
		private float fBleedingTimer = 0f;
		/// <summary>
		/// Ticks taken by the bleeding debuff (iPoisonStack does the same for poison). Each debuff
		/// clears itself after 5 ticks of 6 seconds.
		/// </summary>
		private int iBleedingStack = 0;
		//// 독 디버프 상태 변수
		private float fPoisonTimer = 0.0f;
		private int iPoisonStack = 0;
		//// 출혈 수치 증가 확률
		////                                                    . 투창, . 돌창, 뼈검, 철검
		public int[] iBleedingProb = new int[6] { 0, 0, 0, 9, 5, 7 };
		//// 독 증가 확률
		public int iPoisonProb = 10;

		#endregion

		/// <summary>
		/// Backing field for Instance. Awake claims it for the first component and removes later
		/// duplicates.
		/// </summary>
		private static PlayerStatus _instance;
		/// <summary>
		/// HP from the previous PlayerHpValue write, used to show the HP warning only when HP
		/// drops. Because it starts at 0, the first write never warns.
		/// </summary>
		private float fLastHP = 0f;

		#region STATICS
		/// <summary>
		/// Seconds for the swim meter to refill from 0 to 1, shortened by fRecoveryTrainingSwimTime
		/// indexed by training level 115, so that level must stay within 0 to 3.
		/// </summary>
		private float fSwimIncleaseTime = 6.5f;
		/// <summary> 훈련으로 감소시킬 수영능력 감소 시간 목록 </summary>
		private float[] fRecoveryTrainingSwimTime = { 0, 1, 2, 3 };
		/// <summary> 기본적으로 수영능력이 감소하는 시간 (눈에서 떨어져 있는시간)</summary>
		private float fSwimDeclineTime = 18f;
		/// <summary> 훈련으로 증가시킬 수영능력 화인시키는 시간 </summary>
		private float[] fIncreaseTrainingSwimTime = { 0, 3, 6, 9, 12, 15 };


		#endregion

		#region Init & Update 
		void Start ()
		{
				_uiManager = UIManager._uiManager;

				//// 스테이터스 수치 초기화  (사운이 있을 때는 라스트 포인트 불러오기 )
				fCurrentHP = PLYAER_HP; //등록된 로컬 플레이어 데이터 값 
				// fStartHP must be set before InitGauge, because the HP setter clamps to it. With
				// fStartHP still at 0, the loaded HP would be cut to 0.
				fStartHP = PlayerInfo.GetStartHP();

				// These stats are assigned straight to the fields, bypassing the property clamps
				// and warnings until they are next written through their properties.
				m_fStatus_Temperature = PLYAER_TEMPERATURE;
				m_fStatus_Fatigue = PLYAER_FATIGUE;
				m_fStatus_Hungry = PLYAER_HUNGRY;
				m_iStatus_Muscle = PLYAER_MUSCLE;

				//// 수치 Start이후에 조정
				InitGauge ();

		}


		/// <summary>
		/// 서비스 실행
		/// </summary>
		void Update ()
		{
				update ();
		}

		/// <summary>
		/// 서비스 실행
		/// </summary>
		private void update ()
		{
				// Each frame starts a new coroutine. Its body runs at once up to its single yield,
				// so all the stat work happens inside this Update call, and the coroutine only
				// finishes on the next frame.
				StartCoroutine (_update ());
		}

		/// <summary>
		/// 서비스 업데이트 
		/// </summary>
		private IEnumerator _update ()
		{
				//// 캐릭터 생존중일때 가동
				if (!MyCharacter.m_bCharacterDeadState) {
						//// 캐릭터 디버프 업데이트
						updateBleeding ();
						updatePoison ();
						updateFoodDamageUp ();

						//// 캐릭터 수영능력 
						SwimStatus ();
						//// 캐릭터 스테이터스 수치 관련 피 뻇어가기 (온도, 배고픔, 피로)
						if (PlayerTemperatureValue < 10f || PlayerFatigueValue < 10f || PlayerHungryValue < 10f || m_fStatus_Swim <= 0) {
								// Shortage damage: while temperature, fatigue or hunger is under
								// 10, or the swim meter is empty, a 5 HP hit lands each time this
								// timer passes 10 seconds. This threshold of 10 sits below the 20
								// that shows the warning icons.
								fUpdateTime_01 += Time.deltaTime;
								if (fUpdateTime_01 > fPlayerStatusHurtTime) {
										fUpdateTime_01 = 0f;
										
										// Each later check overwrites the cause set by an earlier
										// one. When several stats are low at once, the swim check
										// therefore wins, then hunger, then fatigue, then
										// temperature.
										string sDieSign = string.Empty;
										if (PlayerTemperatureValue < 10f) {
												sDieSign = "저체온";
										}
										if (PlayerFatigueValue < 10f) {
												sDieSign = "피로";
										}
										if (PlayerHungryValue < 10f) {
												sDieSign = "굶주림";
										}
										if (m_fStatus_Swim <= 0) {
												sDieSign = "익사";
										}

										// Type 0 applies the -5 directly, without defence.
										SetHP (-5, sDieSign, 0);
								}
						}

						//// 캐릭터 온도 수치
						if (PlayerTemperatureValue > 0 || MyCharacter.m_CharacterCampFireCount > 0) {
								//// 온도 수치가 100 이상이면 100에 고정시키기
								if (PlayerTemperatureValue >= 100) {
										PlayerTemperatureValue = 100;
								}
								//// 밤일때 온도 수치 감소 속도 증가
								if (DailyManager.m_fSurvivalDateValue < 24 || DailyManager.m_fSurvivalDateValue > 76) {//19시 30분 ~다음날 4시 30분까지
										_decreaseSpeed_Night = 0.7f; 
								}
								//// 6시부터 4시30분까지 초기화
								else {
										_decreaseSpeed_Night = 0.0f; 
								}
								//// 비 올때
								if (GameManager.m_bRainState) {
										_decreaseSpeed_Rain = 0.85f; 
								}
								//// 비 끝나면 초기회
								else {
										_decreaseSpeed_Rain = 0.0f;
								}
								//// 수영중일 때
								if (MyCharacter.m_bCharacterSwimState) {
										_decreaseSpeed_Swim = 0.7f;
								}
								//// 수영 끝나면 초기화
								else {
										_decreaseSpeed_Swim = 0.0f;
								}
								//// 캠프파이어 근처에 있으면 온도 상승 시키기
								if (MyCharacter.m_CharacterCampFireCount > 0) {
										
								}
								//// 비오는날, 밤, 수영 
								else if (_decreaseSpeed_Night > 0f || _decreaseSpeed_Rain > 0f || _decreaseSpeed_Swim > 0f) {
										//// 상승상태가 아니면 하강상태로 변경
										if (_uiManager._statusGauge_Temperature.DownFlag ()) {
												// The gauge's flag methods return true only when the
												// arrows are not already in the wanted state, so the
												// arrows are switched only on a change.
												_uiManager._statusGauge_Temperature.StatusDown ();
										}
								}
								//// 캠프파이어도 없고, 비도 안 오고, 밤도 아니고 수영도 안하면 상승 하강 표시 초기화
								else {
										if (_uiManager._statusGauge_Temperature.ClearFlag ()) {
												_uiManager._statusGauge_Temperature.StatusClear ();
										}
								}

								//// 온도 수치값 계산
								float decresepower = fTemperatureDecreaseSpeed
										+ (fTemperatureDecreaseSpeed * this._decreaseSpeed_Rain)
										+ (fTemperatureDecreaseSpeed * this._decreaseSpeed_Night)
										+ (fTemperatureDecreaseSpeed * this._decreaseSpeed_Swim);

								// The loss per second is base × (1 + rain + night + swim), then
								// reduced by the GetWarm percentage. Example: at night in rain,
								// 0.055 × 2.55 = 0.14025; with warmth 20 this becomes 0.14025 ×
								// 0.8 ≈ 0.112 per second. A warmth of 100 cancels the loss
								// completely.
								float _decreaseValue = decresepower - decresepower * (PlayerInfo.GetWarm () * 0.01f);

								//// 캠프파이어 위에 있을때는 상승 수치 더하여 온도 변화시키기 
								if (MyCharacter.m_CharacterCampFireCount > 0) {
										// At a campfire, the rise of 2.4 per second replaces the
										// loss entirely, and the setter caps the result at 100.
										PlayerTemperatureValue = PlayerTemperatureValue + Time.deltaTime * fTemperatureIncreaseSpeed_CampFire;
										//// 상승상태가 아니면 상승 상태로 변경 
										if (UIManager._uiManager._statusGauge_Temperature.UpFlag ()) {
												UIManager._uiManager._statusGauge_Temperature.StatusUp ();
										}
								}
								//// 캠프파이어 위에 없을 때
								else {
										//// 온도 수치 값 변화(정보 값을 통해 연산)
										PlayerTemperatureValue = PlayerTemperatureValue - Time.deltaTime * _decreaseValue;
								}
						}
						//// 온도 수치 0 일때
						else {
								// Reached only when the temperature is already 0 and there is no
								// campfire. Writing 0 through the setter each frame keeps the
								// gauge and the COLD state consistent.
								PlayerTemperatureValue = 0f;
						}


						//// 캐릭터 피로도 수치 
						//// 잠자는 상태가 아니면 
						if (!MyCharacter.m_bCharacterSleepState) {
								//// 피로도 수치가 0 이상이면 
								if (PlayerFatigueValue > 0) {
										//// 피곤 수치가 100 이상일때 100에 고정
										if (PlayerFatigueValue > 100) {
												PlayerFatigueValue = 100;
										}
										float fTempFatigueDecreaseSpeed = 0f;
										//// 튜토리얼 진행 중일 때만 피곤도 떨어지는 속도 감소
										if (TutorialManager.m_iTutorialIndex <= 10) {
												// During the tutorial (index up to 10), fatigue
												// falls at 0.07 × 0.75 = 0.0525 per second.
												fTempFatigueDecreaseSpeed = fFatigueDecreaseSpeed * 0.75f;
										}
										//// 이외에는 기본대로
										else {
												fTempFatigueDecreaseSpeed = fFatigueDecreaseSpeed;
										}

										//// 운동 중이면 수치 1.2배 빠르게 떨어짐 
										if (MyCharacter.bSwimFlag) {
												// With MyCharacter.bSwimFlag set, the rate is
												// multiplied by 1.2; for example, 0.07 becomes 0.084
												// per second.
												PlayerFatigueValue = PlayerFatigueValue - Time.deltaTime * (fTempFatigueDecreaseSpeed * 1.2f);
										}
										else {
												PlayerFatigueValue = PlayerFatigueValue - Time.deltaTime * fTempFatigueDecreaseSpeed;
										}
								}
								//// 피곤도 수치가 0 이하이면 0으로 고정
								else {
										PlayerFatigueValue = 0f;
								}
						}

						//// 캐릭터 배고픔수치 
						//// 잠자는 상태가 아니면 
						if (!MyCharacter.m_bCharacterSleepState) {
								// As with fatigue, hunger does not fall while the character
								// sleeps.
								if (PlayerHungryValue > 0) {
										//// 배고픔 수치가 100 이상일때 100에 고정
										if (PlayerHungryValue > 100) {
												PlayerHungryValue = 100;
										}
										float fTempHungryDecreaseSpeed = 0f;
										//// 튜토리얼 단계 진행 중일 때만 배고픔 속도 감소 증가 
										if (TutorialManager.m_iTutorialIndex <= 10) {
												fTempHungryDecreaseSpeed = fHungryDecreaseSpeed * 0.75f;
										}
										//// 그냥 상태일 때 배고픔 속도 증가 
										else {
												// Outside the tutorial, hunger speeds up with
												// muscle: base × (1 + muscle × 0.0003). At the 999
												// cap enforced by PlayerMuscleValue, that is 0.053 ×
												// 1.2997 ≈ 0.0689 per second.
												fTempHungryDecreaseSpeed = fHungryDecreaseSpeed + (fHungryDecreaseSpeed * (Instance.m_iStatus_Muscle * 0.0003f));
										}

										PlayerHungryValue = PlayerHungryValue - Time.deltaTime * fTempHungryDecreaseSpeed;
								}
								//// 0 이꼐일 때 수치 0으로 고정
								else {
										PlayerHungryValue = 0f;
								}
						}

				}
				yield return null;
		}

		#endregion

		#region SWIM-STATUS
		
		/// <summary>
		/// Drains the 0–1 swim meter while MyCharacter.m_bCharacterSwimDownState is set and refills
		/// it otherwise. It then updates the arrows, the low-meter warning and the gauge fill.
		/// </summary>
		private void SwimStatus ()
		{
				//// 수영중일 때
				if (MyCharacter.m_bCharacterSwimDownState) {
						//// 캐릭터 수영 수치 존재할 때
						if (m_fStatus_Swim > 0) {
								//// 수영 수치 temp 값에 + 훈련 적용 
								float fTemp_SwimDecreseSpeed = fSwimDeclineTime + fIncreaseTrainingSwimTime [UITrainingManager.m_iTrainingLevel [105]];
								// The time to drain from full to empty is 18 s plus the bonus for
								// training level 105 (levels 0 to 5), for example 18 s at level 0
								// and 33 s at level 5. The meter is drained only while above 0, so
								// one frame's step can leave it slightly below 0, which the
								// shortage check treats as empty.
								m_fStatus_Swim -= Time.deltaTime / (fTemp_SwimDecreseSpeed);
						}
						//// 하강 상태가 아니면 하강 상태로 변경
						if (_uiManager._statusGauge_Swim.DownFlag ()) {
								_uiManager._statusGauge_Swim.StatusDown ();
						}
				}
				//// 수영중이 아닐때 
				else {
						//// 수영수치 100미만일 때
						if (m_fStatus_Swim < 1) {   
								//// 수영 수치 temp 값에 + 훈련 적용
								float fTemp_SwimIncleaseTime = fSwimIncleaseTime - fRecoveryTrainingSwimTime [UITrainingManager.m_iTrainingLevel [115]];
								// The refill time is 6.5 s minus the bonus for level 115, for
								// example 6.5 s at level 0 and 3.5 s at level 3. The last step can
								// carry the value slightly above 1.
								m_fStatus_Swim += Time.deltaTime / (fTemp_SwimIncleaseTime);
								//// 상승 상태가 아니면 상승 상태로 변경
								if (_uiManager._statusGauge_Swim.UpFlag ()) {
										_uiManager._statusGauge_Swim.StatusUp ();
								}
						}
						//// 수영수치 100일 때 
						else {
								if (_uiManager._statusGauge_Swim.ClearFlag ()) {
										_uiManager._statusGauge_Swim.StatusClear ();
								}
						}
				}

				//// 수영수치 0.2 이하이면 경고 
				if (m_fStatus_Swim < 0.2f) {
						// Below 0.2, the warning object and its alpha tween are switched on once.
						// Rising back above hides the warning and restores its alpha to 1.
						if (!_uiManager._statusGauge_Swim.Alpha_Wairning.enabled) {
								_uiManager._statusGauge_Swim.Obj_Warning.SetActive (true);
								_uiManager._statusGauge_Swim.Alpha_Wairning.enabled = true;
						}
				} else {
						if (_uiManager._statusGauge_Swim.Alpha_Wairning.enabled) {
								_uiManager._statusGauge_Swim.Obj_Warning.SetActive (false);
								_uiManager._statusGauge_Swim.Alpha_Wairning.alpha = 1f;
								_uiManager._statusGauge_Swim.Alpha_Wairning.enabled = false;
						}
				}

				//// 수치 바에 적용
				_uiManager._statusGauge_Swim.sprite_Gauge.fillAmount = m_fStatus_Swim;
		}

		#endregion



		#region SET_PLAYER_STATUS
		/// <summary>
		/// Re-lays out the status icon grid after icons are shown or hidden.
		/// </summary>
		public void InitPlayerStatus ()
		{
				//// 상태 창 띄우는 위치 조정
				this._grid_PlayerStatus.Reposition ();
		}


		/// <summary>
		/// Shows the icon for a status. BLEEDING to HUNGRY use their enum values as indices and
		/// DAMAGE_UP uses 11; NONE matches no case and only repositions the grid.
		/// </summary>
		public void SetPlayerStatus (e_PlayerStatus _playerStatus)
		{
				switch (_playerStatus) {
				////// 출혈 표기
				case e_PlayerStatus.BLEEDING:
						g_PlayerStatus [1].SetActive (true);
						break;
						////// 독 표기
				case e_PlayerStatus.POISON:
						g_PlayerStatus [2].SetActive (true);
						break;
						////// 추위 표기 
				case e_PlayerStatus.COLD:
						g_PlayerStatus [3].SetActive (true);
						break;
						////// 고곤함 표기
				case e_PlayerStatus.TIRED:
						g_PlayerStatus [4].SetActive (true);
						break;
						////// 굶주림 표기 
				case e_PlayerStatus.HUNGRY:
						g_PlayerStatus [5].SetActive (true);
						break;
						////// 공격력 증가 표기
				case e_PlayerStatus.DAMAGE_UP:
						g_PlayerStatus [11].SetActive (true);
						break;
				}

				InitPlayerStatus ();
		}


		/// <summary>
		/// 상태 표기 Off
		/// </summary>
		public void ClearPlayerStatus (e_PlayerStatus _playerStatus)
		{
				// Mirror of SetPlayerStatus: hides the same icon indices.
				switch (_playerStatus) {
				////// 출혈 표기
				case e_PlayerStatus.BLEEDING:
						g_PlayerStatus [1].SetActive (false);
						break;
						////// 독 표기
				case e_PlayerStatus.POISON:
						g_PlayerStatus [2].SetActive (false);
						break;
						////// 추위 표기 
				case e_PlayerStatus.COLD:
						g_PlayerStatus [3].SetActive (false);
						break;
						////// 고곤함 표기
				case e_PlayerStatus.TIRED:
						g_PlayerStatus [4].SetActive (false);
						break;
						////// 굶주림 표기 
				case e_PlayerStatus.HUNGRY:
						g_PlayerStatus [5].SetActive (false);
						break;
						////// 공격력 증가 표기
				case e_PlayerStatus.DAMAGE_UP:
						g_PlayerStatus [11].SetActive (false);
						break;
				}
				
				InitPlayerStatus ();
		}
		#endregion

		#region FOOD_DEBUFF

		/// <summary>
		/// Turns on the attack buff, and the speech line plays only if the buff was not already
		/// active. Calling this again replaces the value but does not reset fFoodDamageUpTimer, so
		/// the buff still ends 30 seconds after it first started.
		/// </summary>
		public void SetFoodDamageUp (int _damageValue)
		{
				SetPlayerStatus (e_PlayerStatus.DAMAGE_UP);
				if (!(m_bFoodDamageUp)) {
						UIManager._uiManager.PlayerText ("강해진 느낌이야");
				}
				
				m_bFoodDamageUp = true;
				m_iFoodDamageUpValue = _damageValue;
		}

		public void ClearFoodDamageUp ()
		{
				ClearPlayerStatus (e_PlayerStatus.DAMAGE_UP);

				m_bFoodDamageUp = false;
				fFoodDamageUpTimer = 0.0f;
				m_iFoodDamageUpValue = 0;
		}

		/// <summary>
		/// Counts buff time each frame and clears the buff after 30 seconds. The timer is held at 0
		/// while no buff is active.
		/// </summary>
		private void updateFoodDamageUp ()
		{
				//// 해당 음식 구울 때만 효과
				if (m_bFoodDamageUp) {
						//// 시간 증가
						fFoodDamageUpTimer += Time.deltaTime;
						
						//// 시간 끝나면 효과 해제
						if (fFoodDamageUpTimer >= 30.0f) {
								fFoodDamageUpTimer = 0.0f;
								
								ClearFoodDamageUp ();
						}
				}
				//// 버프 상태 없으면 정적 상태 
				else {
						fFoodDamageUpTimer = 0.0f;
				}
		}
		#endregion

		#region HP_DEBUFF_CONTROL

		/// <summary>
		/// Heals 15 HP through the type-0 path, so no defence is involved; the setter caps the
		/// result at fStartHP.
		/// </summary>
		public void SetBandage ()
		{
				SetHP (15, string.Empty, 0);
		}

		#endregion

		#region BLEEDING_DEBUFF
		

		/// <summary>
		/// Ignored while already bleeding, so repeated hits neither restart the timer nor repeat
		/// the icon and speech line. The state is kept on Instance, the singleton.
		/// </summary>
		public void SetBleeding ()
		{
				if (Instance.m_bBleedingState) {
						return;
				}
				SetPlayerStatus (e_PlayerStatus.BLEEDING);
				UIManager._uiManager.PlayerText ("출혈이 심해");
				
				Instance.m_bBleedingState = true;
		}

		public void ClearBleeding ()
		{
				ClearPlayerStatus (e_PlayerStatus.BLEEDING);
				
				Instance.m_bBleedingState = false;
				fBleedingTimer = 0.0f;
				iBleedingStack = 0;
		}

		/// <summary>
		/// Every 6 seconds of bleeding costs 2 HP. After the 5th tick the debuff clears itself, for
		/// 10 HP over 30 seconds unless ClearBleeding runs earlier.
		/// </summary>
		private void updateBleeding ()
		{
				//// 출혈 중인 경우 효과 적용
				if (Instance.m_bBleedingState) {
						fBleedingTimer += Time.deltaTime;
						
						if (fBleedingTimer >= 6.0f) {
								fBleedingTimer = 0.0f;
								iBleedingStack++;

								SetHP (-2, "출혈", 0);

								UIManager._uiManager.PlayerText ("지혈제가 필요해");

								//// 5스택 누적시 해제
								if (iBleedingStack >= 5) {
										ClearBleeding ();
								}
						}
				} else {
						fBleedingTimer = 0.0f;
						iBleedingStack = 0;
				}
		}
		#endregion

		#region POISION_DEBUFF
		
		/// <summary>
		/// Same guard as SetBleeding: a second poisoning while already poisoned does nothing.
		/// </summary>
		public void SetPoison ()
		{
				if (Instance.m_bPoisonState) {
						return;
				}
				SetPlayerStatus (e_PlayerStatus.POISON);
				UIManager._uiManager.PlayerText ("독에 감염된 거 같아");
				
				Instance.m_bPoisonState = true;
		}

		public void ClearPoison ()
		{
				ClearPlayerStatus (e_PlayerStatus.POISON);

				Instance.m_bPoisonState = false;
				fPoisonTimer = 0.0f;
				iPoisonStack = 0;
				
		}

		/// <summary>
		/// Same schedule as bleeding: 2 HP every 6 seconds, cleared after 5 ticks.
		/// </summary>
		private void updatePoison ()
		{
				//// 중독인 경우 효과 적용 
				if (Instance.m_bPoisonState) {
						fPoisonTimer += Time.deltaTime;
						
						if (fPoisonTimer >= 6.0f) {
								fPoisonTimer = 0.0f;
								iPoisonStack++;
								
								SetHP (-2, "중독", 0);

								UIManager._uiManager.PlayerText ("해독제가 필요해");

								// Switching the effect object off and on again re-activates it on
								// every tick.
								g_PoisonEffect.SetActive (false);
								g_PoisonEffect.SetActive (true);

								//// 5스택 누적시 해제
								if (iPoisonStack >= 5) {
										ClearPoison ();
								}
						}
				} else {
						fPoisonTimer = 0.0f;
						iPoisonStack = 0;
				}
		}
		#endregion

		#region COMMMON_DEBUFF_CONTROL
		
		/// <summary>
		/// 플레이어 체력 관리
		/// </summary>
		/// <param name="_hp">Hp.</param>
		/// <param name="DieSign">Die sign.</param>
		/// <param name="_hpType">Hp type.</param>
		public void SetHP (int _hp, string DieSign, int _hpType)
		{
				// Central HP change. _hp is a signed amount where negative hurts, and DieSign is
				// the cause stored if this change kills. Once the dead flag is set, every call is
				// ignored.
				if (MyCharacter.m_bCharacterDeadState) {
						return;
				}

				int _hpValue = 0;

				//// 방어력 + 정보값
				if (_hpType == 1) {
						// Type 1 is the defended-hit path. Defence is added to the negative hit,
						// but the result is pulled to at least 40% of the hit. Example: a -20 hit
						// with defence 5 gives -15, the cap is (int)(-8.0) = -8, and -15 stays.
						// With defence 15 the sum is -5, which is pulled to -8.
						_hpValue = _hp + PlayerInfo.GetDefence ();

						int _maxHP = (int)(_hp * 0.4f);
						if (_hpValue >= _maxHP) {
								_hpValue = _maxHP;
						}

						//// 인벤토리 무기 슬롯 이펙트 on / off
						if (_inventory.gameObject.activeSelf) {
								_inventory.gameObject.SetActive (false);
								_inventory.gameObject.SetActive (true);
						}

						//// 캐릭터 데미지 이펙트 
						Sound_EffectManager._effectSoundManager.PlaySound (Sound_EffectManager._effectSoundManager._ManHit01);
						_myCharacter._playerAnim.Play ("Unarmed-GetHit-F2");
				} 
				else {
						_hpValue = _hp;
				}

				// Goes through PlayerHpValue, which clamps to 0..fStartHP, saves the value and
				// redraws the HP slots.
				PlayerHpValue = PlayerHpValue + _hpValue;

				//// 플레이어 체력이 깍인다.
				if (_hp < 0) {
						// The blood overlay is re-triggered by toggling it whenever the requested
						// _hp is negative, even if defence changed the amount applied.
						_uiManager.g_PlayerBlood.SetActive (false);
						_uiManager.g_PlayerBlood.SetActive (true);
				}

				//// 사망 처리
				if (PlayerHpValue <= 0) {
						// Reaching 0 stores the cause for the death screen and runs SetDie.
						// InitGauge calls SetHP(0), so a saved HP of 0 starts the death sequence
						// at load.
						UIPlayerDeadMng.m_sDeadSign = DieSign;

						SetDie ();
				}
		}

		
		/// <summary>
		/// 죽음 처리.
		/// </summary>
		public void SetDie ()
		{
				// Setting this shared flag first stops _update and makes any further SetHP call
				// return early.
				MyCharacter.m_bCharacterDeadState = true;
				Global.GAME_OVER = 1;

				if (MyCharacter.m_bPlayerShipBoarding) {
						_myCharacter.PlayerShipDroping ();
				}



				//// Archievement data 에 1 넣는거
				UIManager._uiManager._ArchieveMng.ArchievementsInfo [1].CurrentCondition++;
				// Increments achievement entry 1 and then saves the achievement data.
				UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA ();



				//// 사망 처리
				_myCharacter._playerAnim.Play ("Death");
				StartCoroutine (Cou_SetDie ());
		}

		/// <summary>
		/// Hides the play UI, stores the camera's local position and angles on the character and
		/// resets the character's base position. It then tweens the camera over 2.46 s to a fixed
		/// offset and tilt. The dead popup appears after 2 s, slightly before the tween ends.
		/// </summary>
		IEnumerator Cou_SetDie ()
		{
				UIManager._uiManager._UiPlayerDeadMng.UIDisable ();


				_myCharacter.Vec3_PreMainCamerPos = Camera.main.transform.localPosition;
				_myCharacter.Vec3_PreMainCamerAngle = Camera.main.transform.localEulerAngles;
		

				_myCharacter._baseCharacterTransform.localPosition = Vector3.zero;

				HOTween.To (
		_myCharacter.t_mainCamera, 2.46f, new TweenParms ().Prop ("localPosition", 
															new Vector3 (2.01f, 4.46f, -5.79f), false).Ease (EaseType.EaseOutExpo));

				HOTween.To (
		_myCharacter.t_mainCamera, 2.46f, new TweenParms ().Prop ("localRotation", 
															new Vector3 (37, 0, 0), false).Ease (EaseType.EaseOutExpo));

				yield return new WaitForSeconds (2f);

				UIManager._uiManager.Obj_UIDeadPopup.SetActive (true);
				
				yield return null;
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Setter clamps muscle to 0 to 999.
		/// </summary>
		public int PlayerMuscleValue {
				get {
						return m_iStatus_Muscle;
				}
				set {
						m_iStatus_Muscle = value;

						if (m_iStatus_Muscle > 999) {
								m_iStatus_Muscle = 999;
						}
						if (m_iStatus_Muscle <= 0) {
								m_iStatus_Muscle = 0;
						}
				}
		}
		
		
		/// <summary>
		/// The setter clamps HP to 0..fStartHP, saves it to PLYAER_HP and flashes every HP gauge
		/// warning when HP fell. It then fills the HP slots.
		/// </summary>
		public float PlayerHpValue {
				get {
						return fCurrentHP;
				}
				set {
						float _hpValue = 20;
						
						fCurrentHP = value;
						
						if (fCurrentHP <= 0) {
								fCurrentHP = 0;
						}
						if (fCurrentHP >= fStartHP) {
								fCurrentHP = fStartHP;
						}
						
						PLYAER_HP = fCurrentHP;

						//// 줄어들때만 hp 바 경고
						if (fCurrentHP < fLastHP) {
								for (int sHpLoopCount = 0; sHpLoopCount < _uiManager._statusGauge_HP.Length; sHpLoopCount++) {
										_uiManager._statusGauge_HP [sHpLoopCount].Obj_Warning.SetActive (true);
								}
						}
						
						// There is one slot per 20 HP, ceil(fStartHP / 20) of them, walked from
						// last to first; each slot is activated and filled with the share of HP it
						// covers. Example: fStartHP 50 gives 3 slots. With HP 45, the third slot
						// covers 40 to 60 and gets (45 − 40) / 20 = 0.25. The first slot gets 1,
						// because (int)(45 / 20) = 2 exceeds its number. _statusGauge_HP needs at
						// least that many entries.
						for (int slotCount = (int)Mathf.Ceil (fStartHP / _hpValue); slotCount > 0; slotCount--) {
								_uiManager._statusGauge_HP [slotCount - 1].gameObject.SetActive (true);
								
								
								if (fCurrentHP >= (_hpValue * (slotCount - 1))) {
										if ((int)(fCurrentHP / _hpValue) <= slotCount) {
												_uiManager._statusGauge_HP [slotCount - 1].sprite_Gauge.fillAmount = (fCurrentHP - (_hpValue * (slotCount - 1))) / _hpValue;
										} else {
												_uiManager._statusGauge_HP [slotCount - 1].sprite_Gauge.fillAmount = 1f;
										}
								} else {
										_uiManager._statusGauge_HP [slotCount - 1].sprite_Gauge.fillAmount = 0f;
								}
						}

						fLastHP = fCurrentHP;
				}
		}
		
		
		/// <summary>
		/// 온도수치
		/// </summary>
		/// <value>The player temperature value.</value>
		public float PlayerTemperatureValue {
				get {
						return m_fStatus_Temperature;
				}
				// Clamps to 0–100 and fills the gauge with value/100. On crossing 20, it switches
				// the COLD icon, red tint, warning and speech line on or off once, guarded by
				// m_bTemperatureFlag.
				set {
						m_fStatus_Temperature = value;
						
						if (m_fStatus_Temperature >= 100) {
								m_fStatus_Temperature = 100;
						}
						if (m_fStatus_Temperature <= 0) {
								m_fStatus_Temperature = 0;
						}
						
						float temperatureValue = m_fStatus_Temperature / 100f;
						_uiManager._statusGauge_Temperature.sprite_Gauge.fillAmount = temperatureValue;
						
						//// 온도 수치가 20% 미만이면 빨간색 게이지
						if (temperatureValue < 0.2f) {
								
								if (!m_bTemperatureFlag) {
										m_bTemperatureFlag = true;
										
										_uiManager._statusGauge_Temperature.Obj_Warning.SetActive (true);
										_uiManager._statusGauge_Temperature.Alpha_Wairning.enabled = true;
										_uiManager._statusGauge_Temperature.sprite_Gauge.color = new Color (1f, 80f / 255f, 80f / 255f);
										SetPlayerStatus (PlayerStatus.e_PlayerStatus.COLD);
										UIManager._uiManager.PlayerText ("너무 추워");
								}
						} else {
								if (m_bTemperatureFlag) {
										m_bTemperatureFlag = false;
										
										ClearPlayerStatus (PlayerStatus.e_PlayerStatus.COLD);
										
										_uiManager._statusGauge_Temperature.Obj_Warning.SetActive (false);
										_uiManager._statusGauge_Temperature.Alpha_Wairning.alpha = 1f;
										_uiManager._statusGauge_Temperature.Alpha_Wairning.enabled = false;
										_uiManager._statusGauge_Temperature.sprite_Gauge.color = Color.white;
								}
						}
				}
		}
		
		/// <summary>
		/// 피로도 수치
		/// </summary>
		/// <value>The player fatigue value.</value>
		public float PlayerFatigueValue {
				get {
						return m_fStatus_Fatigue;
				}
				// Same pattern as PlayerTemperatureValue, using the TIRED icon and m_bFatigueFlag.
				set {
						m_fStatus_Fatigue = value;
						
						if (m_fStatus_Fatigue > 100) {
								m_fStatus_Fatigue = 100;
						}
						if (m_fStatus_Fatigue <= 0) {
								m_fStatus_Fatigue = 0;
						}
						
						float ratigueValue = m_fStatus_Fatigue / 100f;
						_uiManager._statusGauge_Fatigue.sprite_Gauge.fillAmount = ratigueValue;
						
						if (ratigueValue < 0.2f) {
								if (!m_bFatigueFlag) {
										m_bFatigueFlag = true;
										
										SetPlayerStatus (PlayerStatus.e_PlayerStatus.TIRED);
										UIManager._uiManager.PlayerText ("너무 피곤해");
										
										_uiManager._statusGauge_Fatigue.Obj_Warning.SetActive (true);
										_uiManager._statusGauge_Fatigue.Alpha_Wairning.enabled = true;
										_uiManager._statusGauge_Fatigue.sprite_Gauge.color = new Color (1f, 80f / 255f, 80f / 255f);
								}
						} else {
								if (m_bFatigueFlag) {
										m_bFatigueFlag = false;
										
										ClearPlayerStatus (PlayerStatus.e_PlayerStatus.TIRED);
										
										_uiManager._statusGauge_Fatigue.Obj_Warning.SetActive (false);
										_uiManager._statusGauge_Fatigue.Alpha_Wairning.alpha = 1f;
										_uiManager._statusGauge_Fatigue.Alpha_Wairning.enabled = false;
										_uiManager._statusGauge_Fatigue.sprite_Gauge.color = Color.white;
								}
						}
				}
		}
		
		/// <summary>
		/// 배고픔 수치
		/// </summary>
		/// <value>The player hungry value.</value>
		public float PlayerHungryValue {
				get {
						return m_fStatus_Hungry;
				}
				// Same pattern again, using the HUNGRY icon and m_bHungryFlag.
				set {
						m_fStatus_Hungry = value;
						
						if (m_fStatus_Hungry > 100) {
								m_fStatus_Hungry = 100;
						}
						if (m_fStatus_Hungry <= 0) {
								m_fStatus_Hungry = 0;
						}
						
						float hungryValue = m_fStatus_Hungry / 100f;
						_uiManager._statusGauge_Hungry.sprite_Gauge.fillAmount = hungryValue;
						
						if (hungryValue < 0.2f) {
								if (!m_bHungryFlag) {
										SetPlayerStatus (PlayerStatus.e_PlayerStatus.HUNGRY);
										m_bHungryFlag = true;
										UIManager._uiManager.PlayerText ("너무 배고파");
										
										_uiManager._statusGauge_Hungry.Obj_Warning.SetActive (true);
										_uiManager._statusGauge_Hungry.Alpha_Wairning.enabled = true;
										_uiManager._statusGauge_Hungry.sprite_Gauge.color = new Color (1f, 80f / 255f, 80f / 255f);
								}
						} else {
								if (m_bHungryFlag) {
										m_bHungryFlag = false;
										
										ClearPlayerStatus (PlayerStatus.e_PlayerStatus.HUNGRY);
										
										_uiManager._statusGauge_Hungry.Obj_Warning.SetActive (false);
										_uiManager._statusGauge_Hungry.Alpha_Wairning.alpha = 1f;
										_uiManager._statusGauge_Hungry.Alpha_Wairning.enabled = false;
										_uiManager._statusGauge_Hungry.sprite_Gauge.color = Color.white;
								}
						}
				}
		}
		
		
		
		#endregion
		
		#region UPDATE_GAUGE
		/// <summary>
		/// Paints the gauges from the loaded values. HP goes through SetHP(0) so the slot layout is
		/// built, while the other gauges are filled directly without the warning logic.
		/// </summary>
		void InitGauge ()
		{
				//// 캐릭터 체력
				SetHP (0, string.Empty, 0);

				//// 캐릭터 온도
				_uiManager._statusGauge_Temperature.sprite_Gauge.fillAmount = m_fStatus_Temperature / 100f;
				
				//// 캐릭터 피로도
				_uiManager._statusGauge_Fatigue.sprite_Gauge.fillAmount = m_fStatus_Fatigue / 100f;
				
				//// 캐릭터 배고픔 수치 
				_uiManager._statusGauge_Hungry.sprite_Gauge.fillAmount = m_fStatus_Hungry / 100f;
		}
		#endregion

		#region TriggerEvent
		
		/// <summary>
		/// Counts the lit campfires the player stands in, and the shared count drives the
		/// temperature rise in _update. The bCharacterOnCheck mark on each fire stops one fire from
		/// being counted twice. A Fire collider's parent must carry a CampFireGauge.
		/// </summary>
		void OnTriggerEnter (Collider col)
		{
				if (col.CompareTag ("Fire")) {
						CampFireGauge _tempCFG = col.transform.parent.GetComponent<CampFireGauge> ();
						if (_tempCFG.sprite_Gauge.fillAmount > 0f && _tempCFG.bCharacterOnCheck == false) {
								MyCharacter.m_CharacterCampFireCount++;
								_tempCFG.bCharacterOnCheck = true;
						}
				}

				//튜토리얼 12번째 <모닥불 그늘>
				if (col.CompareTag ("Tutorial_Island02") && TutorialManager.m_iTutorialIndex == 12) {
					// Entering this area at tutorial step 12 advances the tutorial.
					GameManager._gameManager._tutorialManager.SetTutorial();
				}
		}
		
		/// <summary>
		/// Only a fire that was counted and is still lit is subtracted, and the count never drops
		/// below 0. The mark is always cleared and the temperature arrows are reset.
		/// </summary>
		void OnTriggerExit (Collider col)
		{
				if (col.CompareTag ("Fire")) {
						CampFireGauge _tempCFG = col.transform.parent.GetComponent<CampFireGauge> ();
						if (_tempCFG.sprite_Gauge.fillAmount > 0f && MyCharacter.m_CharacterCampFireCount > 0 && _tempCFG.bCharacterOnCheck == true) {
								MyCharacter.m_CharacterCampFireCount--;
						}
						_tempCFG.bCharacterOnCheck = false;
						
						UIManager._uiManager._statusGauge_Temperature.StatusClear ();
				}
		}
		#endregion


		
		/// <summary>
		/// Returns the cached component, otherwise the first one found in the scene, otherwise a
		/// new GameObject with a fresh PlayerStatus that has none of its scene references assigned.
		/// </summary>
		public static PlayerStatus Instance {
				get {
						if (_instance == null) {
								_instance = FindObjectOfType (typeof(PlayerStatus)) as PlayerStatus;
								if (_instance == null) {
										Debug.Log ("PlayerStatus Instance Create");
										_instance = new GameObject ("PlayerStatus").AddComponent<PlayerStatus> ();
								}
						}
						return _instance;
				}
		}

		/// <summary>
		/// The first instance claims the singleton and survives scene loads. A later duplicate
		/// removes only its PlayerStatus component and leaves its GameObject in place.
		/// </summary>
		void Awake ()
		{   
				if (_instance == null) {
						_instance = this;
						DontDestroyOnLoad (this.gameObject);
				} else if (_instance != this) {
						Debug.LogWarning ("PlayerStatus : A singleton already exists! Destroying new one.");
						Destroy (this);
				}
		}
} // class end
