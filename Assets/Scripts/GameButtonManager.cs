/*
 * Handles a UI button's click by running the action chosen by _buttonKind, which is set per
 * button. The actions toggle run or walk, jump, open the menu, drive the phone screens, or quit.
 * Most actions first play a click or exit sound through the shared Sound_EffectManager instance.
 * Several hide g_DisableObj before opening their own panel. NONE matches no case and does nothing.
 */
using UnityEngine;

public class GameButtonManager : MonoBehaviour {
   public ButtonKind _buttonKind;
   public GameManager _gameManager;
   public UIManager _uiManager;
   public GameObject g_DisableObj;
   
   /// <summary>
   /// Forwards to SetClick, so the same action can also be triggered from code.
   /// </summary>
   void OnClick()
   {
      SetClick();
   }

   public void SetClick()
   {
      switch(_buttonKind)
      {
         case ButtonKind.RUN:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._DefaultSound01);
            // Reads the static run flag and switches to the opposite movement mode.
            if(MyCharacter.m_bCharacterRunState)
               MyCharacter._myCharacter.SetChangeWalkStatus();
            else
               MyCharacter._myCharacter.SetChangeRunStatus();
         break;

         case ButtonKind.JUMP:
            MyCharacter._myCharacter.Jump();
         break;
         
         case ButtonKind.MENULIST:
            // The null check lets a button skip hiding a panel when none is assigned.
            if(g_DisableObj != null)
               g_DisableObj.SetActive(false);
            _uiManager.OpenCloseMenuUI();
         break;

         case ButtonKind.PHONE_CALL:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._DefaultSound01);
         break;

         case ButtonKind.PHONE_ADDRESS:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._DefaultSound01);
         break;

         case ButtonKind.PHONE_MAIL:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._DefaultSound01);
            if(g_DisableObj != null)
               g_DisableObj.SetActive(false);
            _uiManager._uiPhoneManager.ShowMailList();
         break;

         case ButtonKind.PHONE_BACK:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
            _uiManager._uiPhoneManager.SetPhoneBack();
         break;

         case ButtonKind.PHONE_EXIT:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
            _uiManager._uiPhoneManager.SetPhoneMainGo();
         break;

         case ButtonKind.PHONE_MAILSEND:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._ButtonExit01);
				// Instead of sending, it plays the exit sound and shows a red toast message.
				GlobalToast.Instance.ShowGlobalToast("요금이 미납되어 발신은 불가능합니다", "red");
         break;

         case ButtonKind.PHONE_MEMO:
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._DefaultSound01);
            if(g_DisableObj != null)
               g_DisableObj.SetActive(false);
            _uiManager._uiPhoneManager.ShowMemoList();
         break;

         case ButtonKind.EXIT_GAME:
            // Application.Quit has no effect when running inside the editor.
            Application.Quit();
         break;
      }
   }

   public enum ButtonKind
   {
      NONE,
      RUN,
      JUMP,
      MENULIST,
      PHONE_CALL,
      PHONE_ADDRESS,
      PHONE_MAIL,
      PHONE_BACK,
      PHONE_EXIT,
      PHONE_MAILSEND,
      PHONE_MEMO,
      EXIT_GAME
   }
}
