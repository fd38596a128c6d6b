/*
 * Keeps per-achievement progress (a current value and a reward tier), draws it into the matching
 * UI rows, and persists it through EncryptedPlayerPrefs as base64 BinaryFormatter data. DATA_INIT
 * resets every entry and then loads the saved array if one exists. SET_ARCHIEVE_DATA writes the
 * array back after a change. Enabling the panel shows the gem display and redraws the rows;
 * disabling hides the gem display.
 */
using UnityEngine;

public class UIArchievementsMng : MonoBehaviour
{
	/// <summary>
	/// Gems per reward tier, indexed by RewardCondition. The 20 entries cover tiers 0 to 19, and
	/// tier 19 is treated as the maximum below.
	/// </summary>
	public static int[] GetRewardValue = new int[] {1,2,3,4,5,6,7,8,9,10,10,10,10,10,10,10,10,10,10,10};

	public UIArchievementsInfo[] UIArchievInfo;	// 업적 UI

	 [System.Serializable]
	public class ARCHIEVEMENTS
	{
		public float CurrentCondition;                          // 현재 조건
		public int RewardCondition;                             // 보상 조건
	}

	/// <summary>
	/// Restricts deserialization to ARCHIEVEMENTS and its array; any other type name in the saved
	/// data throws SerializationException.
	/// </summary>
	private sealed class ArchieveBinder : System.Runtime.Serialization.SerializationBinder
	{
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(ARCHIEVEMENTS).FullName)
				return typeof(ARCHIEVEMENTS);
			if (typeName == typeof(ARCHIEVEMENTS[]).FullName)
				return typeof(ARCHIEVEMENTS[]);
			throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
		}
	}

	public ARCHIEVEMENTS[] ArchievementsInfo = new ARCHIEVEMENTS[11];

	void OnEnable()
	{
		UIManager._uiManager.ShowGem();

		ArchievementsSet();
	}

	void OnDisable()
	{
		UIManager._uiManager.HideGem();
	}

	public void ArchievementsSet()
	{
		// The loop runs over the UI rows, so ArchievementsInfo needs at least UIArchievInfo.Length
		// entries.
		for (int i = 0; i < UIArchievInfo.Length; i++)
		{
			int RewardIdx = ArchievementsInfo[i].RewardCondition;

			float TableCondition = UITableMng.m_fArchieveCondition[i,RewardIdx];
			float CurretCondition = ArchievementsInfo[i].CurrentCondition;

			// For example, a current value of 3 against a table value of 10 fills the gauge to 0.3
			// and shows "3 / 10".
			UIArchievInfo[i].Sprt_Gauge.fillAmount = CurretCondition / TableCondition;
			UIArchievInfo[i].Lb_ArchieveContents.text = UITableMng.m_sArchieveContents(i);
			UIArchievInfo[i].Lb_Gauge.text = CurretCondition + " / " + TableCondition;
			UIArchievInfo[i].Lb_Reward.text = GetRewardValue[RewardIdx] + "";

			// 19 is the last index of GetRewardValue, so the row locks on MAX and hides the reward
			// object.
			if(RewardIdx >= 19)
			{// 최대치 일 경우
				UIArchievInfo[i].Obj_ButtonDisable.SetActive(true);
				UIArchievInfo[i].Obj_Max.SetActive(true);
				UIArchievInfo[i].Obj_Reward.SetActive(false);
				UIArchievInfo[i].Lb_Gauge.text = "MAX";
			}
			else
			{// 미달성시
				// The claim button stays covered by the disable overlay until progress reaches the
				// table threshold for this tier.
				if(CurretCondition < TableCondition)
				{					
					UIArchievInfo[i].Obj_ButtonDisable.SetActive(true);
				}
				else
				{
					UIArchievInfo[i].Obj_ButtonDisable.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// 업적 정보 setting
	/// </summary>
	public void SET_ARCHIEVE_DATA()
	{
		var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		var ms = new System.IO.MemoryStream();

		bf.Serialize(ms, ArchievementsInfo);

		// Base64 lets the binary data be stored as a string value.
		EncryptedPlayerPrefs.SetString("ARCHIEVEMENTS_01", System.Convert.ToBase64String(ms.GetBuffer()));
	}

	public void DATA_INIT()
	{
		for (int i = 0; i < ArchievementsInfo.Length; i++)
		{
			ArchievementsInfo[i] = new ARCHIEVEMENTS();
		}

		string s = EncryptedPlayerPrefs.GetString("ARCHIEVEMENTS_01");

		// Without a saved string, the freshly reset entries remain, with zero progress and tier 0.
		if (!string.IsNullOrEmpty(s))
		{
			var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			bf.Binder = new ArchieveBinder();
			var ms = new System.IO.MemoryStream(System.Convert.FromBase64String(s));

			// The whole array is replaced, so its length comes from the saved data rather than
			// from the entries reset above.
			ArchievementsInfo = (ARCHIEVEMENTS[])bf.Deserialize(ms);
		}
	}
}
