/*
 * Handles a button click according to its inspector-set BUTTON_TYPE. Most types swap UI objects on
 * and off; some also hide other UI through UIHideManager, clear the joystick flag, play a sound,
 * or call character, popup, purchase or Tapjoy actions. Rewarded-video types store a code in the
 * static m_iRewardVideoType and show a Unity Ads video. The result callback then grants the reward
 * matching that code, and only when the view finished.
 */
using UnityEngine;
using TapjoyUnity;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;


public class UICommonBtn : MonoBehaviour
{
    /// <summary>
    /// Static, so SetViewAds reads the code set by whichever button most recently requested a
    /// video. 1 revives, 11, 21 and 31 open research hints, and 0 matches none of those branches.
    /// </summary>
    public static int m_iRewardVideoType = 0;

    public enum BUTTON_TYPE
    {
        NONE = 0,
        NORMAL,             // 일반적으로 사용
        PLAYER_SLEEPING,    // 수면 버튼
        SHIP_BOARDING,      // 보트 탑승
        SHIP_DROPING,       // 보트 하차
        WORLD_MAP,          // 월드맵
        BUILD_DESTROY,      // 건축물 파괴
        OPTION,             // 옵션
        COMINGSOON,         // 준비중 버튼
        CRAFTING,           // 제작창
        ADS_REVIVAL,        // 광고 부활
        PAY_REVIVAL,        // 프리미엄 부활
        GIVE_UP,            // 포기
        RESEARCH,           // 연구소
        MISSION,            // 미션
        COOK,               // 요리하기 버튼
        GRILLCOOK,          // 화로요리하기 버튼
        TAPJOY_FREECHARGE,  // Tapjoy
        TAPJOY_GETCRTSTAL,  // Tapjoy
        TEST_PURCHASE,      // BuyTest
        UNITYADS_REWARDVIDEO, // 광고 시청 리워드
        TRAINING,           // 훈련 버튼
        SHOP,               // 상점
        RESEARCH_HINT_11,   // 연구실 힌트
        RESEARCH_HINT_21,   // 연구실 힌트
        RESEARCH_HINT_31,   // 연구실 힌트
    }

	public BUTTON_TYPE _BUTTON_TYPE = BUTTON_TYPE.NONE;
	public UIBtnMng _UIBtnMng;

	/// <summary>
	/// UI_Enable processes the single objects and the arrays together, and any of them may be left
	/// unset.
	/// </summary>
	public GameObject ObjEnableUI;
	public GameObject ObjDisableUI;

	public GameObject[] A_ObjEnable;
	public GameObject[] A_ObjDisable;

	public GameObject[] Objs_DisableUI;
	public GameObject[] Objs_EnableUI;

	void OnClick()
	{
		switch(_BUTTON_TYPE)
		{
			case BUTTON_TYPE.NORMAL:
				UI_Enable();
				break;
			case BUTTON_TYPE.PLAYER_SLEEPING:
				MyCharacter._myCharacter.PlayerSleeping();
				UI_Enable();
				break;
			case BUTTON_TYPE.SHIP_BOARDING:
				// Without a current build target, boarding is skipped and the UI stays as it is.
				if (BuildInfo.Current_BuildInfo == null)
				{
					return;
				}
				MyCharacter._myCharacter.PlayerShipBoarding();
				UI_Enable();
				break;
			case BUTTON_TYPE.SHIP_DROPING:
				MyCharacter._myCharacter.PlayerShipDroping();
				UI_Enable();
				break;
			case BUTTON_TYPE.WORLD_MAP:
				UI_Enable();
				UI_Hide();
				break;
			case BUTTON_TYPE.BUILD_DESTROY:
				// Unity's Destroy takes effect at the end of the frame, so the UI swap and the
				// building's removal land in the same frame.
				UI_Enable();
				if (MyCharacter._myCharacter._currectTargetBuildInfo != null)
				{
					Destroy(MyCharacter._myCharacter._currectTargetBuildInfo.gameObject);
				}
				break;
			case BUTTON_TYPE.OPTION:
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
				UI_Enable();
				UI_Hide();
				// The joystick flag is cleared while these panels open; TweenFinished sets it true
				// again when a SCENE-type panel closes.
				GameManager.m_bJoystickState = false;
				break;
			case BUTTON_TYPE.MISSION:
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
				UI_Enable();
				UI_Hide();
				GameManager.m_bJoystickState = false;
				break;
			case BUTTON_TYPE.TRAINING:
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
				UI_Enable();
				UI_Hide();
				GameManager.m_bJoystickState = false;
				break;
			case BUTTON_TYPE.SHOP:
				Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
				UI_Enable();
				UI_Hide();
				GameManager.m_bJoystickState = false;
				break;
			case BUTTON_TYPE.COMINGSOON:
				GlobalToast.Instance.ShowGlobalToast("작업 진행 중 입니다", "red");
				break;
			case BUTTON_TYPE.CRAFTING:
				// Enables only the A_ObjEnable entry chosen by the sibling UIBtnMng's 1-based
				// index.
				UI_Enable(_UIBtnMng.m_iButtonIndex);
				UI_Hide();
				GameManager.m_bJoystickState = false;
				break;
			case BUTTON_TYPE.ADS_REVIVAL:
				m_iRewardVideoType = 1;
				// 광고 시청 
				ShowRewardedVideo();
				break;
			case BUTTON_TYPE.PAY_REVIVAL:
				// The price rises by 10 for each earlier paid revive. For example, with
				// REVIVE_COUNT_PAY at 2 the popup receives 30 + 20 = 50.
				SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeB, SystemPopupConfirm.PopupConfirm.PAY_REVIVE, "부활 하시겠습니까?", 30+(Global.REVIVE_COUNT_PAY*10));
				break;
			case BUTTON_TYPE.GIVE_UP:
				SystempPopup._systemPopup.ShowPopup(SystempPopup.PopupType.TypeA, SystemPopupConfirm.PopupConfirm.GIVE_UP, "[FF6B6BFF]정말 포기하시겠습니까?\n\n[ffffff][ 훈련 / 젬 / 제작서 / 코스튬 ][FF6B6BFF]\n제외하고 모든 정보가 초기화됩니다", 0);
				break;
			case BUTTON_TYPE.RESEARCH:
				UI_Enable();
				UI_Hide();
				GameManager.m_bJoystickState = false;
				break;
			case BUTTON_TYPE.COOK:
				UI_Enable();
				UI_Hide();
				// COOK and GRILLCOOK behave the same here: swap the UI, hide the rest, and open
				// the cook UI.
				UIManager._uiManager.OpenCookUI();
				break;
			case BUTTON_TYPE.GRILLCOOK:
				UI_Enable();
				UI_Hide();
				UIManager._uiManager.OpenCookUI();
				break;
			case BUTTON_TYPE.TAPJOY_FREECHARGE:
				// Show Tapjoy FreeCharge Button
				UserInfo.Instance.TapjoyOfferWall();
				break;

			case BUTTON_TYPE.TEST_PURCHASE:
				// Purchase Test
				PluginMng.Instance.BuyProductID(PluginMng.S_Product_Name[0]);
				break;
			case BUTTON_TYPE.TAPJOY_GETCRTSTAL:
				// GetTapjoyCrystal Add
				Tapjoy.SpendCurrency(UserInfo.Instance.TapjoyGetCrystal);
				break;
			case BUTTON_TYPE.UNITYADS_REWARDVIDEO:
				m_iRewardVideoType = 0;
				ShowRewardedVideo();
				break;
			case BUTTON_TYPE.RESEARCH_HINT_11:
				m_iRewardVideoType = 11;
				ShowRewardedVideo();
				break;
			case BUTTON_TYPE.RESEARCH_HINT_21:
				m_iRewardVideoType = 21;
				ShowRewardedVideo();
				break;
			case BUTTON_TYPE.RESEARCH_HINT_31:
				m_iRewardVideoType = 31;
				ShowRewardedVideo();
				break;
		}
	}

	private void UI_Hide()
	{
		UIHideManager.HIDEMNG.UIHide();
	}

	/// <summary>
	/// Disables run before enables, so an object listed on both sides ends up active. The null
	/// checks cover unset fields and arrays, not null elements inside the arrays.
	/// </summary>
	private void UI_Enable()
	{
		if (ObjDisableUI != null)
		{
			ObjDisableUI.SetActive(false);
		}
		if (A_ObjDisable != null)
		{
			for (int i = 0; i < A_ObjDisable.Length; i++)
			{
				A_ObjDisable[i].SetActive(false);
			}
		}

		if (ObjEnableUI != null)
		{
			ObjEnableUI.SetActive(true);
		}
		if(A_ObjEnable != null)
		{
			for (int i = 0; i < A_ObjEnable.Length; i++)
			{
				A_ObjEnable[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// EnableIndex 1 maps to A_ObjEnable[0], and the other entries keep their current state.
	/// </summary>
	private void UI_Enable(int EnableIndex)
	{
		if (ObjDisableUI != null)
		{
			ObjDisableUI.SetActive(false);
		}
		if (A_ObjDisable != null)
		{
			for (int i = 0; i < A_ObjDisable.Length; i++)
			{
				A_ObjDisable[i].SetActive(false);
			}
		}

		if (ObjEnableUI != null)
		{
			ObjEnableUI.SetActive(true);
		}
		if (A_ObjEnable != null)
		{
			A_ObjEnable[EnableIndex - 1].SetActive(true);
		}
	}

    //광고영상 출력
    void ShowRewardedVideo()
    {
        // If no video is ready, the only result is a log line and no reward follows, although
        // m_iRewardVideoType already holds the new code.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log("ViewStart");

            // Unity Ads calls HandleShowResult with the outcome once the video ends.
            var options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
        }
        else { Debug.Log("ViewAlready"); }
    }



    //광고 영상 출력중
    private void HandleShowResult(ShowResult result)
    {
        // Only a finished view leads to a reward; skipped and failed views just log.
        if (result == ShowResult.Finished)
        {
            SetViewAds();
            Debug.Log("Video completed - Offer a reward to the player");
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }

    }


    //광고 시청 완료
    private void SetViewAds()
    {
        Debug.Log("Ads Complete");
        // The revive path revives the character, runs this button's UI swap, counts the ad revive,
        // and activates the ad-revive block object on the death panel.
        if (m_iRewardVideoType == 1)
        {
            MyCharacter._myCharacter.PlayerRevival();
            UI_Enable();
            Global.REVIVE_COUNT_ADS++;
            UIManager._uiManager._UiPlayerDeadMng.g_ReviveButton_Ads_Block.SetActive(true);
        }
        else if (m_iRewardVideoType == 11)
        {
            // Each hint code opens its own research hint panel.
            UIManager._uiManager.g_UIResearch_Hint_11.SetActive(true);
        }
        else if (m_iRewardVideoType == 21)
        {
            UIManager._uiManager.g_UIResearch_Hint_21.SetActive(true);
        }
        else if (m_iRewardVideoType == 31)
        {
            UIManager._uiManager.g_UIResearch_Hint_31.SetActive(true);
        }
    }
}
