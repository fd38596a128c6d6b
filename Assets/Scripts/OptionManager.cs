/*
 * Drives an options screen with four on/off settings (background music, sound effects, vibration,
 * push) stored as flags in Global, where 0 means on and any other value means off. Start reads
 * each flag and calls the matching ON or OFF method, so the toggle objects match the stored state,
 * then fills the version label. The *_ON_OFF methods are toggle handlers that flip a setting by
 * calling its opposite setter. Each setter writes the flag and swaps which of its two paired
 * objects is active; the music and effect setters also pass the change to the sound objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionManager : MonoBehaviour {
    /// <summary>
    /// Paired indicator objects: after each setter runs, exactly one object of each ON/OFF pair is
    /// active.
    /// </summary>
    public GameObject g_BGM_ON;
    public GameObject g_BGM_OFF;
    public GameObject g_SFX_ON;
    public GameObject g_SFX_OFF;
    public GameObject Obj_VIBRATION_ON;
    public GameObject Obj_VIBRATION_OFF;
    public GameObject g_PUSH_ON;
    public GameObject g_PUSH_OFF;
    public GameObject g_LogOut;
    public GameObject g_LoginBTN_Google;
    public GameObject g_LoginBTN_Guest;
    public GameObject Obj_Connect_Google;
    public GameObject Obj_Connect_Guest;

    public UILabel Lb_Version;

    void Start () {



        // Any nonzero flag counts as off here, so a stored value of 2 shows the OFF state and is
        // rewritten to 1 by BGM_OFF.
        if(Global.BGM_CHK == 0)
        {
            BGM_ON();
        }
        else
        {
            BGM_OFF();
        }

        if(Global.SFX_CHK == 0)
        {
            SFX_ON();
        }
        else
        {
            SFX_OFF();
        }

        if(Global.VIBRATION_CHK == 0)
        {
            VIBRATION_ON();
        }
        else
        {
            VIBRATION_OFF();
        }

        if(Global.PUSH_CHK == 0)
        {
            PUSH_ON();
        }
        else
        {
            PUSH_OFF();
        }

        // The label shows the client version string kept in Global.
        Lb_Version.text = "version : " + Global.m_ClientVersion;
    }

    public void PUSH_ON_OFF()
    {
        // The toggle reads the stored flag, not the UI, so repeated clicks alternate OFF, ON, OFF,
        // starting from whatever state Start restored.
        if (Global.PUSH_CHK == 0)
        {
            PUSH_OFF();
        }
        else
        {
            PUSH_ON();
        }
    }

    public void BGM_ON_OFF()
    {
        if (Global.BGM_CHK == 0)
        {
            BGM_OFF();
        }
        else
        {
            BGM_ON();
        }
    }

    public void BGM_ON()
    {
        // BGM_Sound.Instance must already exist, because Start calls this setter or BGM_OFF as
        // soon as the screen loads.
        Global.BGM_CHK = 0;
        g_BGM_ON.SetActive(true);
        g_BGM_OFF.SetActive(false);
        BGM_Sound.Instance.SOUNDBGM_ON();
    }

    public void BGM_OFF()
    {
        Global.BGM_CHK = 1;
        g_BGM_ON.SetActive(false);
        g_BGM_OFF.SetActive(true);
        BGM_Sound.Instance.SOUNDBGM_OFF();
    }

    public void SFX_ON_OFF()
    {
        if (Global.SFX_CHK == 0)
        {
            SFX_OFF();
        }
        else
        {
            SFX_ON();
        }
    }

    public void SFX_ON()
    {
        Global.SFX_CHK = 0;
        g_SFX_ON.SetActive(true);
        g_SFX_OFF.SetActive(false);

        // Every entry in the shared effect array is switched, so the array in Sound_EffectManager
        // must be assigned before this runs.
        for (int _iCount = 0; _iCount < Sound_EffectManager._effectSoundManager._soundEffect.Length; _iCount++)
        {
            Sound_EffectManager._effectSoundManager._soundEffect[_iCount].SOUNDEFFECT_ON();
        }
    }

    public void SFX_OFF()
    {
        Global.SFX_CHK = 1;
        g_SFX_OFF.SetActive(true);
        g_SFX_ON.SetActive(false);

        for (int _iCount = 0; _iCount < Sound_EffectManager._effectSoundManager._soundEffect.Length; _iCount++)
        {
            Sound_EffectManager._effectSoundManager._soundEffect[_iCount].SOUNDEFFECT_OFF();
        }
    }

    public void VIBRATION_ON_OFF()
    {
        if (Global.VIBRATION_CHK == 0)
        {
            VIBRATION_OFF();
        }
        else
        {
            VIBRATION_ON();
        }
    }

    public void VIBRATION_ON()
    {
        // Vibration only stores its flag and swaps the indicator objects; no sound or other object
        // is told about the change here.
        Global.VIBRATION_CHK = 0;
        Obj_VIBRATION_ON.SetActive(true);
        Obj_VIBRATION_OFF.SetActive(false);
    }

    public void VIBRATION_OFF()
    {
        Global.VIBRATION_CHK = 1;
        Obj_VIBRATION_OFF.SetActive(true);
        Obj_VIBRATION_ON.SetActive(false);
    }

    public void PUSH_ON()
    {
        // Push behaves like vibration: the flag and the indicators change, and nothing else is
        // called.
        Global.PUSH_CHK = 0;
        g_PUSH_ON.SetActive(true);
        g_PUSH_OFF.SetActive(false);
    }

    public void PUSH_OFF()
    {
        Global.PUSH_CHK = 1;
        g_PUSH_ON.SetActive(false);
        g_PUSH_OFF.SetActive(true);
    }

}
