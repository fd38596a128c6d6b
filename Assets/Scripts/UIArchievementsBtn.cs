/*
 * Claims one achievement reward. It plays a sound, grants gems for the current tier, advances that
 * tier, saves, and redraws the panel. m_iReceiveIndex is 1-based, so 1 means ArchievementsInfo[0].
 */
using UnityEngine;

public class UIArchievementsBtn : MonoBehaviour
{
	public UIArchievementsMng _ArchieveMng;

	public int m_iReceiveIndex = 0;

	void OnClick()
	{
		SetClick();
	}

	private void SetClick()
	{
		Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase03);

		Debug.Log("Get : " + UIArchievementsMng.GetRewardValue[_ArchieveMng.ArchievementsInfo[m_iReceiveIndex - 1].RewardCondition]);

		UIManager._uiManager.SetGem(UIArchievementsMng.GetRewardValue[_ArchieveMng.ArchievementsInfo[m_iReceiveIndex - 1].RewardCondition]);

		// The tier advances only after the gems are granted, so the next claim pays the next
		// GetRewardValue entry.
		_ArchieveMng.ArchievementsInfo[m_iReceiveIndex - 1].RewardCondition++;

		_ArchieveMng.SET_ARCHIEVE_DATA();

		_ArchieveMng.ArchievementsSet();

	}
}
