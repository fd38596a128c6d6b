/*
 * Routes a click, by its Inspector-set type, to OptionManager toggles, a support email, or the
 * achievements screen; COUPON and NONE do nothing.
 */
using UnityEngine;

public class OptionBtn : MonoBehaviour {
	public enum BUTTON_TYPE	{NONE = 0, BGM, SFX,VIBRATION,PUSH,OPTION_CS,OPTION_COUPON, OPTION_ACHIEVEMENT};

    public BUTTON_TYPE _BUTTON_TYPE;
	public OptionManager _OptionMng;

	private void OnClick()
	{
		SetClick();
	}

	private void SetClick()
	{
		switch(_BUTTON_TYPE)
		{
			case BUTTON_TYPE.BGM:
			{
				_OptionMng.BGM_ON_OFF();
				break;
			}
			case BUTTON_TYPE.SFX:
			{
				_OptionMng.SFX_ON_OFF();
				break;
			}
			case BUTTON_TYPE.VIBRATION:
			{
				_OptionMng.VIBRATION_ON_OFF();
				break;
			}
			case BUTTON_TYPE.PUSH:
			{
				_OptionMng.PUSH_ON_OFF()	;
				break;
			}
			case BUTTON_TYPE.OPTION_CS :
			{
			    string gameName		 = "RustyMemory";
			    string appVersion	 = Application.version;
			    string Device	 	 = SystemInfo.deviceModel;

				string message = "RustyMemory Cs";
				string body	   = "\n\n" + "gameName : "+gameName+", ClinentVersion : " + Global.m_ClientVersion + ", appVersion : "+appVersion+", Device : "+Device+"\n\n\n";
				
				// Subject and body go through EscapeUrl so spaces and newlines survive inside the
				// mailto query.
				Application.OpenURL ("mailto:support@studio.example?subject="+EscapeUrl(message)+"&body="+EscapeUrl(body));
				break;
			}
			case BUTTON_TYPE.OPTION_COUPON :
			{
				break;
			}
            case BUTTON_TYPE.OPTION_ACHIEVEMENT:
            {
                AchievementUI();
                break;
            }

		}
	}
	public string EscapeUrl(string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	#region achievementUI

    /// <summary>
    /// 업적 UI를 보여줍니다.
    /// </summary>
    private void AchievementUI()
    {
        // Authenticate answers through the callback, so the achievements screen opens only after
        // sign-in succeeds; a failure is only logged.
        if (Social.localUser.authenticated == false)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("Welcome " + Social.localUser.userName);
                    Social.ShowAchievementsUI();
                }
                else
                {
                    Debug.Log("Authentication failed.");
                }
            });
        }
        else
        {
            Debug.Log("We're already signed in");
            Social.ShowAchievementsUI();
        }
    }

	#endregion 
	
}
