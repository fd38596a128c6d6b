/*
 * Confirms or cancels a pending build placement. A value of 1 asks the current build to complete,
 * and only on success plays a sound, hides the build buttons, counts achievement entry 9, saves
 * achievements and clears the build craft flag. A value of -1 or 0 cancels: it restores the
 * cooking UI if a grill was being built, untags the check collider, clears the temporary target,
 * destroys the pending object and hides the build buttons.
 */
using UnityEngine;

public class UIBuildBTN : MonoBehaviour {

    [Header("- Button Type, DEFAULT:MAKE=1,CANCLE=0,1=>MAKE,-1,0=>CANCLE")]
    public int _buttonType;

    /////////////////////////////////////////////////////////////////////////////
    // Click 클릭 - OnClick() ///////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////
    private void OnClick()
    {
        // The serialized button type decides the action, so one script serves both the make and
        // cancel buttons.
        SetClick(_buttonType);
    }

    /////////////////////////////////////////////////////////////////////////////
    // Button Click SetClick()  /////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////
    public void SetClick(int __buttonType)
    {
        // Values other than 1, -1 or 0 (for example 2) do nothing.
        if (__buttonType == 1)
        {
            // make;
            if (BuildManager._currentBuildInfo.CompleteBuild())
            {
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonBase01);
                UIManager._uiManager.DisableBuildMakeBTN();
                // 3. 01.주방만들기 항목진척도 증가, 3과 연동
                UIManager._uiManager._ArchieveMng.ArchievementsInfo[9].CurrentCondition++;
                UIManager._uiManager._ArchieveMng.SET_ARCHIEVE_DATA();
                BuildManager.m_bBuildCraftFlag = false;
            }
        }
        else if (__buttonType == -1 || __buttonType == 0)
        {
            // cancle;
            MyCharacter _myChar = MyCharacter._myCharacter;

            // The grill cancel path re-shows the cooking buttons and, when the character has a
            // target with a campfire gauge, that gauge too.
            if (BuildInfo.m_bGrillBuildFlag)
            {
                BuildInfo.m_bGrillBuildFlag = false;
                UIManager._uiManager.Obj_UICookBtnGroup.SetActive(true);

                if (_myChar._currectTargetBuildInfo != null && _myChar._currectTargetBuildInfo._campFireGauge != null)
                    _myChar._currectTargetBuildInfo._campFireGauge.g_Guage.SetActive(true);
            }

            // Only 0 plays the exit sound, so -1 cancels silently.
            if (__buttonType == 0)
            {
                Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
            }

            if (BuildManager._currentBuildInfo != null && BuildManager._currentBuildInfo._CheckCollider != null )
                BuildManager._currentBuildInfo._CheckCollider.tag = "Untagged";
            
            _myChar.g_TempTargetObject = null;
            BuildManager.m_bBuildCraftFlag = false;
            if (BuildManager._currentBuildInfo != null)
                Destroy(BuildManager._currentBuildInfo.gameObject);
            UIManager._uiManager.DisableBuildMakeBTN();

        }

    }

}
