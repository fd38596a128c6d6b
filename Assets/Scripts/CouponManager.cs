/*
 * Redeems typed coupon codes for one-time rewards in a popup window. Enabling the component resets
 * the input box, shows the gem display and starts a coroutine that fills the static code strings a
 * moment later. OnClick then compares the input against those strings in a fixed order. For a
 * match whose stored flag is not yet 1, it sets the flag and grants the reward through UIManager
 * and other managers. The redemption flags live in EncryptedPlayerPrefs under one key per coupon,
 * so they outlast the session, and disabling the component hides the gem display again.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.Security.Cryptography;

public class CouponManager : MonoBehaviour {  

    public GameObject g_Window;
    public UIInput input_coupon;
    private string inputString = string.Empty;
    private void OnEnable()
    {
        // The prompt text goes into the input's value itself, so clicking without editing submits
        // the prompt, which equals none of the codes set in initCoupon and falls through to the
        // final else branch.
        input_coupon.value = "쿠폰번호를 입력해주세요";
        inputString = string.Empty;
        // ShowGem here is paired with HideGem in OnDisable, so the gem display is visible exactly
        // while this window is enabled.
        UIManager._uiManager.ShowGem();
        StartCoroutine(initCoupon());
    }
    private void OnDisable()
    {
        UIManager._uiManager.HideGem();
    }
    /// <summary>
    /// Assigns every code string after a short wait, which lasts at least 0.001 seconds and in
    /// practice reaches a later frame; a click before that compares against whatever the static
    /// fields already hold.
    /// </summary>
    private IEnumerator initCoupon()
    {
        // Because of this yield, the assignments below run on a later frame, not during OnEnable.
        yield return new WaitForSeconds(0.001f);
        str_free_01 = "RUSTYHAPPY";
        str_free_02 = "MEMORYLOVE";
        str_free_03 = "NEVILTHANKYOU";
        str_free_04 = "러스티메모리감사합니다";
        str_free_05 = "RUSTYMEMOTYNICE";

        str_promotion_01 = "sjhrkqmtgf";
        str_promotion_02 = "afwmerlzsh";

        str_gem_01 = "RUSTYGEMBS1";
        str_gem_02 = "RUSTYGEMBY2";
        str_gem_03 = "RUSTYGEMSB3";
        str_gem_04 = "RUSTYGEMCSS4";
        str_gem_05 = "RUSTYGEMLCB5";

        str_package_01 = "5RUSTYTRAINPACK";

        str_notbaduser = "NOTBADUSERR";
    }
    /// <summary>
    /// The code strings are static, so all instances share them and they keep their values after
    /// the window closes; they stay null until initCoupon first completes.
    /// </summary>
    public static string str_free_01;
    public static string str_free_02;
    public static string str_free_03;
    public static string str_free_04;
    public static string str_free_05;

    public static string str_gem_01;
    public static string str_gem_02;
    public static string str_gem_03;
    public static string str_gem_04;
    public static string str_gem_05;

    public static string str_package_01;

    public static string str_promotion_01;
    public static string str_promotion_02;

    public static string str_notbaduser;


    /// <summary>
    /// Tests the input against each code with exact, case-sensitive string equality, and the first
    /// matching branch wins. Every branch follows the same pattern: if the persisted flag already
    /// reads 1, show a red toast and return with no reward; otherwise set the flag, grant the
    /// reward and show a blue toast.
    /// </summary>
    void OnClick()
    {
        inputString = input_coupon.value;
        // Example: entering a gem code once writes its flag as 1 and grants the gems; entering it
        // again reads the flag as 1 and returns before SetGem, so the reward is never granted
        // twice.
        if(inputString == str_gem_01)
        {
            if (COUPON_GEM_01 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            // The flag is written before the reward calls, so the coupon already counts as used if
            // a later call in this branch fails.
            COUPON_GEM_01 = 1;
            UIManager._uiManager.SetGem(110);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 110젬을 얻었습니다", "blue");
        }
        else if (inputString == str_gem_02)
        {
            if (COUPON_GEM_02 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_GEM_02 = 1;
            UIManager._uiManager.SetGem(600);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 600젬을 얻었습니다", "blue");
        }
        else if (inputString == str_gem_03)
        {
            if (COUPON_GEM_03 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_GEM_03 = 1;
            UIManager._uiManager.SetGem(1300);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 1300젬을 얻었습니다", "blue");
        }
        else if (inputString == str_gem_04)
        {
            if (COUPON_GEM_04 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_GEM_04 = 1;
            UIManager._uiManager.SetGem(4100);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 4100젬을 얻었습니다", "blue");
        }
        else if (inputString == str_gem_05)
        {
            if (COUPON_GEM_05 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_GEM_05 = 1;
            UIManager._uiManager.SetGem(7300);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 7300젬을 얻었습니다", "blue");
        }
        else if (inputString == str_package_01)
        {
            if (COUPON_PACKAGE_01 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            // The package reward touches three systems at once: gems through UIManager, the shop's
            // package flag and the training learn speed, which is set to 480.
            COUPON_PACKAGE_01 = 1;
            UIManager._uiManager.SetGem(600);
            ShopManager.SHOP_PACKAGE_01 = 1;
            UITrainingManager.m_fTrainingLearnSpeed = 480;
            GlobalToast.Instance.ShowGlobalToast("훈련 속도증가+젬을 얻었습니다", "blue");
        }
        else if (inputString == str_promotion_01)
        {
            if (COUPON_PROMOTION_01 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_PROMOTION_01 = 1;
            UIManager._uiManager.SetGem(150);
            // The item looked up from ItemTable by id 2110 goes into whatever slot
            // GetEmptyInventoryPosition_COSTUME returns, with no check on that result here.
            InventoryData.SetInventoryValue(InventoryData.GetEmptyInventoryPosition_COSTUME(), ItemTable.m_sItemValue(2110));
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 150젬+캡모자를 얻었습니다", "blue");
        }
        else if (inputString == str_promotion_02)
        {
            if (COUPON_PROMOTION_02 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_PROMOTION_02 = 1;
            UIManager._uiManager.SetGem(150);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 150젬을 얻었습니다", "blue");
        }
        else if (inputString == str_free_01)
        {
            if (COUPON_FREE_01 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_FREE_01 = 1;
            UIManager._uiManager.SetGem(50);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 50젬을 얻었습니다", "blue");
        }
        else if (inputString == str_free_02)
        {
            if (COUPON_FREE_02 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_FREE_02 = 1;
            UIManager._uiManager.SetGem(50);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 50젬을 얻었습니다", "blue");
        }
        else if (inputString == str_free_03)
        {
            if (COUPON_FREE_03 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_FREE_03 = 1;
            UIManager._uiManager.SetGem(100);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 100젬을 얻었습니다", "blue");
        }
        else if (inputString == str_free_04)
        {
            if (COUPON_FREE_04 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_FREE_04 = 1;
            UIManager._uiManager.SetGem(300);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 300젬을 얻었습니다", "blue");
        }
        else if (inputString == str_free_05)
        {
            if (COUPON_FREE_05 == 1)
            {
                GlobalToast.Instance.ShowGlobalToast("이미 사용한 쿠폰입니다", "red");
                return;
            }
            COUPON_FREE_05 = 1;
            UIManager._uiManager.SetGem(500);
            GlobalToast.Instance.ShowGlobalToast("쿠폰에서 500젬을 얻었습니다", "blue");
        }
        else
        {
            // Any other text, including an empty string, ends here with a red toast and changes no
            // stored flag.
            GlobalToast.Instance.ShowGlobalToast("없는 쿠폰번호 입니다", "red");
        }
    }
    #region SaveLoad
    /// <summary>
    /// Each flag property reads and writes EncryptedPlayerPrefs under a fixed key string. The
    /// getter and setter must use the same key, and the key must stay unchanged, or a coupon
    /// redeemed earlier would be looked up under a new key and read as unredeemed.
    /// </summary>
    public static int COUPON_FREE_01
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_FREE_01"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_FREE_01", value); }
    }

    public static int COUPON_FREE_02
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_FREE_02"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_FREE_02", value); }
    }
    public static int COUPON_FREE_03
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_FREE_03"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_FREE_03", value); }
    }
    public static int COUPON_FREE_04
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_FREE_04"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_FREE_04", value); }
    }
    public static int COUPON_FREE_05
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_FREE_05"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_FREE_05", value); }
    }
    public static int COUPON_GEM_01
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_GEM_01"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_GEM_01", value); }
    }
    public static int COUPON_GEM_02
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_GEM_02"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_GEM_02", value); }
    }
    public static int COUPON_GEM_03
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_GEM_03"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_GEM_03", value); }
    }
    public static int COUPON_GEM_04
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_GEM_04"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_GEM_04", value); }
    }
    public static int COUPON_GEM_05
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_GEM_05"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_GEM_05", value); }
    }
    public static int COUPON_PACKAGE_01
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_PACKAGE_01"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_PACKAGE_01", value); }
    }
    public static int COUPON_PROMOTION_01
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_PROMOTION_01"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_PROMOTION_01", value); }
    }
    public static int COUPON_PROMOTION_02
    {
        get { return EncryptedPlayerPrefs.GetInt("COUPON_PROMOTION_02"); }
        set { EncryptedPlayerPrefs.SetInt("COUPON_PROMOTION_02", value); }
    }
    /// <summary>
    /// Persisted under its own key, the same way as the coupon flags, but OnClick neither reads nor
    /// writes it.
    /// </summary>
    public static int NOT_BAD_USER
    {
        get { return EncryptedPlayerPrefs.GetInt("NOT_BAD_USER"); }
        set { EncryptedPlayerPrefs.SetInt("NOT_BAD_USER", value); }
    }
    #endregion
}
