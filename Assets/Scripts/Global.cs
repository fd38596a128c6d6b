/*
 * Holds game-wide static state and a set of integer settings saved through EncryptedPlayerPrefs,
 * each property reading and writing the key of its own name. Awake loads the gem count, seeds
 * first-run player values when NEW_PLAYER_01 is 0, and sets the saved map index to 1 the first
 * time SAVE_DATA is seen as 0. Each frame while a game is running and the character is alive, a
 * timer runs, and every STAGE_UPDATE_TIME seconds the character's temperature, fatigue and hunger,
 * the survival day and the sky cycle progress are copied into other classes' static fields. The
 * saved map index picks the spawn position and rotation.
 */
using UnityEngine;
using Borodar.FarlandSkies.LowPoly;

public class Global : MonoBehaviour
{
	public static string m_ClientVersion = "1.0.2";
	public static int m_iCurrentMapIndex;
	public static string TempPlayerName;
	public static int m_iCurrentGold;
	public static int m_iCurrentJewel;
	/// <summary>
	/// Seconds of live play between snapshots; with 8, the copy happens about every 8 seconds.
	/// </summary>
	public static float STAGE_UPDATE_TIME = 8.0f;

	/// <summary>
	/// Grows by Time.deltaTime only while alive and in game, so the count pauses rather than resets
	/// during death or menus.
	/// </summary>
	float m_fUpdateTime = 0.0f;
	/// <summary>
	/// In-memory gem count; changing it saves nothing until MY_GEM is assigned as well.
	/// </summary>
	public static int m_iMyGem = 0;

	void Awake()
	{
		// Loaded before the first-run check so a returning player keeps the stored count, while a
		// new player is reset to 0 below.
		m_iMyGem = MY_GEM;

		// The flag is set to 1 first, so this seeding runs once for a profile until the key goes
		// back to 0.
		if (NEW_PLAYER_01 == 0)
		{
			NEW_PLAYER_01 = 1;
			UITrainingManager.TRAINING_POINT = 4;
			m_iMyGem = 0;
			MY_GEM = m_iMyGem;
			BAD_PLAYER_CHK = 0;
			PlayerStatus.PLYAER_HP = PlayerInfo.GetStartHP();
			PlayerStatus.PLYAER_TEMPERATURE = 100.0f;
			PlayerStatus.PLYAER_FATIGUE = 100.0f;
			PlayerStatus.PLYAER_HUNGRY = 100.0f;
			PlayerStatus.PLYAER_MUSCLE = 0;
		}

		if (SAVE_DATA == 0)
		{
			SAVE_DATA = 1;
			// Index 1 picks the first spawn point in GetCharacterStartPosition.
			SAVE_MAP_INDEX = 1;
		}
	}

	void Update()
	{
		updateData();
	}

	void updateData()
	{
		// A new coroutine starts every frame; its body runs at once up to the yield, so the timer
		// moves in the same frame.
		StartCoroutine(_updateData());
	}

	System.Collections.IEnumerator _updateData()
	{
		if (!MyCharacter.m_bCharacterDeadState && GameManager.m_bInGameStart)
		{
			m_fUpdateTime = m_fUpdateTime + Time.deltaTime;

			// Going over the limit resets to 0 and drops the overshoot, e.g. 8.02 becomes 0, not
			// 0.02.
			if (m_fUpdateTime > STAGE_UPDATE_TIME)
			{
				m_fUpdateTime = 0.0f;

				MyCharacter character = MyCharacter._myCharacter;
				PlayerStatus.PLYAER_TEMPERATURE = character._playerStatus.m_fStatus_Temperature;
				PlayerStatus.PLYAER_FATIGUE = character._playerStatus.m_fStatus_Fatigue;
				PlayerStatus.PLYAER_HUNGRY = character._playerStatus.m_fStatus_Hungry;

				DailyManager.SURVIVAL_DAY = DailyManager.m_iSurvivalDays;
				DailyManager.SURVIVAL_TIME = SkyboxCycleManager.Instance.AllCycleProgress;

				// Stored only while below the maximum, cut to an int, e.g. 12.7 is kept as 12.
				if (MyCharacter.m_fHeadLightDuration < MyCharacter.m_fHeadLightMAXDuration)
				{
					UIInventory.HEADLIGHT_DURA = (int)MyCharacter.m_fHeadLightDuration;
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Vibrates only when VIBRATION_CHK is 0, so 0 stands for on.
	/// </summary>
	public static void SetVibration()
	{
		if (VIBRATION_CHK == 0)
		{
			Handheld.Vibrate();
		}
	}

	public static int MY_GEM
	{
		set { EncryptedPlayerPrefs.SetInt("MY_GEM", value); }
		get { return EncryptedPlayerPrefs.GetInt("MY_GEM"); }
	}

	public static int GAME_OVER
	{
		set { EncryptedPlayerPrefs.SetInt("GAME_OVER", value); }
		get { return EncryptedPlayerPrefs.GetInt("GAME_OVER"); }
	}

	public static int UNITYADS_COUNT
	{
		set { EncryptedPlayerPrefs.SetInt("UNITYADS_COUNT", value); }
		get { return EncryptedPlayerPrefs.GetInt("UNITYADS_COUNT"); }
	}

	public static int SAVE_DATA
	{
		set { EncryptedPlayerPrefs.SetInt("SAVE_DATA", value); }
		get { return EncryptedPlayerPrefs.GetInt("SAVE_DATA"); }
	}

	public static int BAD_PLAYER_CHK
	{
		set { EncryptedPlayerPrefs.SetInt("BAD_PLAYER_CHK", value); }
		get { return EncryptedPlayerPrefs.GetInt("BAD_PLAYER_CHK"); }
	}

	public static int NEW_PLAYER_01
	{
		set { EncryptedPlayerPrefs.SetInt("NEW_PLAYER_01", value); }
		get { return EncryptedPlayerPrefs.GetInt("NEW_PLAYER_01"); }
	}

	public static int SAVE_MAP_INDEX
	{
		set { EncryptedPlayerPrefs.SetInt("SAVE_MAP_INDEX", value); }
		get { return EncryptedPlayerPrefs.GetInt("SAVE_MAP_INDEX"); }
	}

	public static int REVIVE_COUNT_ADS
	{
		set { EncryptedPlayerPrefs.SetInt("REVIVE_COUNT_ADS", value); }
		get { return EncryptedPlayerPrefs.GetInt("REVIVE_COUNT_ADS"); }
	}

	public static int REVIVE_COUNT_PAY
	{
		set { EncryptedPlayerPrefs.SetInt("REVIVE_COUNT_PAY", value); }
		get { return EncryptedPlayerPrefs.GetInt("REVIVE_COUNT_PAY"); }
	}

	public static int BGM_CHK
	{
		set { EncryptedPlayerPrefs.SetInt("BGM_CHK", value); }
		get { return EncryptedPlayerPrefs.GetInt("BGM_CHK"); }
	}

	public static int SFX_CHK
	{
		set { EncryptedPlayerPrefs.SetInt("SFX_CHK", value); }
		get { return EncryptedPlayerPrefs.GetInt("SFX_CHK"); }
	}

	public static int VIBRATION_CHK
	{
		set { EncryptedPlayerPrefs.SetInt("VIBRATION_CHK", value); }
		get { return EncryptedPlayerPrefs.GetInt("VIBRATION_CHK"); }
	}

	public static int PUSH_CHK
	{
		set { EncryptedPlayerPrefs.SetInt("PUSH_CHK", value); }
		get { return EncryptedPlayerPrefs.GetInt("PUSH_CHK"); }
	}

	/// <summary>
	/// Indexes 0 and 1 share a spawn, and 13 reuses index 3's; any other index gives Vector3.zero.
	/// </summary>
	public static Vector3 GetCharacterStartPosition()
	{
		Vector3 temp_Vec = Vector3.zero;

		switch (SAVE_MAP_INDEX)
		{
			case 0:
				temp_Vec = new Vector3(-381.4f, -13.275f, -965.2f);
				break;

			case 1:
				temp_Vec = new Vector3(-381.4f, -13.275f, -965.2f);
				break;

			case 2:
				temp_Vec = new Vector3(-555.0f, -11.7f, -475.0f);
				break;

			case 3:
				temp_Vec = new Vector3(150.0f, -12.2f, -263.0f);
				break;

			case 4:
				temp_Vec = new Vector3(-300.0f, -10.7f, 407.0f);
				break;

			case 5:
				temp_Vec = new Vector3(615.0f, -10.26f, 834.0f);
				break;

			case 13:
				temp_Vec = new Vector3(150.0f, -12.2f, -263.0f);
				break;
		}

		return temp_Vec;
	}

	/// <summary>
	/// Every listed case gives zero angles, the same as the default, so the result is always zero.
	/// </summary>
	public static Vector3 GetCharacterStartRotation()
	{
		Vector3 _temp_Vec = Vector3.zero;

		switch (SAVE_MAP_INDEX)
		{
			case 1:
				_temp_Vec = new Vector3(0.0f, 0.0f, 0.0f);
				break;

			case 2:
				_temp_Vec = new Vector3(0.0f, 0.0f, 0.0f);
				break;

			case 3:
				_temp_Vec = new Vector3(0.0f, 0.0f, 0.0f);
				break;

			case 4:
				_temp_Vec = new Vector3(0.0f, 0.0f, 0.0f);
				break;

			case 5:
				_temp_Vec = new Vector3(0.0f, 0.0f, 0.0f);
				break;

			case 13:
				_temp_Vec = new Vector3(0.0f, 0.0f, 0.0f);
				break;
		}

		return _temp_Vec;
	}
}
