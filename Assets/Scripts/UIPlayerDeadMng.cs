/*
 * Fills the death screen when it is enabled: days survived, the character's name and age, the
 * cause of death, and the paid revive count and price. It also greys out revive buttons once their
 * limits are used. While the panel is shown, the gem display is visible and the UI objects listed
 * in Obj_OtherUI are hidden through UIDisable. OnDisable reverses both.
 */
using UnityEngine;

public class UIPlayerDeadMng : MonoBehaviour
{
	/// <summary>
	/// Must be assigned before the panel is enabled, because OnEnable places it inside the death
	/// message.
	/// </summary>
	public static string m_sDeadSign;

	public UILabel Lb_PlayerSuriveDay;

	public UILabel Lb_PlayerInfo;

	public UILabel Lb_DeadText;

	public UILabel lbl_Button_PayReviveText;

	public UILabel lbl_Button_PayReviveValue;

	public GameObject[] Obj_OtherUI;

	public GameObject g_ReviveButton_Ads;

	public GameObject g_ReviveButton_Pay;

	public GameObject g_ReviveButton_Ads_Block;

	public GameObject g_ReviveButton_Pay_Block;

	private void OnEnable()
	{
		this.Lb_PlayerSuriveDay.text = DailyManager.m_iSurvivalDays + "일 생존..";
		int playerCharIndex = LobbyManager.PLAYER_CHAR_INDEX;
		// Only character indexes 1 and 2 set the info label, so any other index keeps the label's
		// earlier text.
		if (playerCharIndex != 1)
		{
			if (playerCharIndex == 2)
			{
				this.Lb_PlayerInfo.text = "케이트, 23세 사망";
			}
		}
		else
		{
			this.Lb_PlayerInfo.text = "로버트, 29세 사망";
		}
		this.Lb_DeadText.text = string.Concat(new string[] { "여기까지가 나의 한계인가..\n\n열심히 버틴다고 버텨봤지만,\n결국 ", UIPlayerDeadMng.m_sDeadSign, "에 의해 사망하였다.\n\n정말 이대로 생존을 포기해야 하는가?.." });
		int revive_COUNT_PAY = Global.REVIVE_COUNT_PAY;
		// With one paid revive used, the label shows 2 remaining and the price is 30 + 1*10 = 40.
		this.lbl_Button_PayReviveText.text = "부활 [FFC733FF](" + (3 - revive_COUNT_PAY) + "회 남음)";
		this.lbl_Button_PayReviveValue.text = "x " + (30 + revive_COUNT_PAY * 10);
		if (Global.REVIVE_COUNT_ADS >= 1)
		{
			this.g_ReviveButton_Ads_Block.SetActive(true);
		}
		if (revive_COUNT_PAY >= 3)
		{
			this.g_ReviveButton_Pay_Block.SetActive(true);
		}
		UIManager._uiManager.ShowGem();
	}

	public void UIDisable()
	{
		// Null slots are skipped here and in OnDisable, so empty array entries are allowed.
		for (int i = 0; i < this.Obj_OtherUI.Length; i++)
		{
			if (this.Obj_OtherUI[i] != null)
			{
				this.Obj_OtherUI[i].SetActive(false);
			}
		}
	}

	private void OnDisable()
	{
		UIManager._uiManager.HideGem();
		for (int i = 0; i < this.Obj_OtherUI.Length; i++)
		{
			if (this.Obj_OtherUI[i] != null)
			{
				this.Obj_OtherUI[i].SetActive(true);
			}
		}
	}
}
