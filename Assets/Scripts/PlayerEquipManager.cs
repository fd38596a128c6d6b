/*
 * Keeps the equipped item data for eight slots (weapon, sub weapon, inner shirt, inner pants,
 * costume, hat, axe and pickaxe) as opaque strings, and holds each one twice: in a public static
 * field for the running session and in EncryptedPlayerPrefs under a key that matches its property
 * name. Every slot follows the same pattern. A Set method writes both copies, a Temp_Get method
 * reads the stored copy, and a Get method returns the static field without touching storage. Each
 * field starts empty and nothing here copies the stored value back into it, so Get returns an
 * empty string until Set runs in the current session.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

/// <summary>
/// All members are static, so the component instance carries no state and every caller shares the
/// same data.
/// </summary>
public class PlayerEquipManager : MonoBehaviour
{
    // 편데이터는 웨폰,서브웨폰,인셔츠,인팬츠,코스튬,모자 (외형)

    #region Lobby_WeaponData       Temporary

    public static string m_WeaponEquipData = string.Empty;
    public static string WEAPON_EQUIP_DATA                  // 무기아이템
    {
        // The key string is the only link to saved data, so renaming it makes previously saved
        // values unreachable through Temp_GetWeaponEquipData.
        get { return EncryptedPlayerPrefs.GetString("WEAPON_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("WEAPON_EQUIP_DATA", value); }
    }
    /// <summary>
    /// Writes storage first and the field second, so both copies hold the same string afterward. If
    /// the storage write throws, the field keeps its old value.
    /// </summary>
    public static void SetWeaponEquipData(string _itemData)
    {
        WEAPON_EQUIP_DATA = _itemData;
        m_WeaponEquipData = _itemData;
    }
    public static string Temp_GetWeaponEquipData()
    {
        return WEAPON_EQUIP_DATA;
    }
    /// <summary>
    /// Reads only memory, so it is cheap to call often. It returns stale or empty data if only the
    /// WEAPON_EQUIP_DATA property was written.
    /// </summary>
    public static string GetWeaponEquipData()
    {
        return m_WeaponEquipData;
    }

    #endregion
    #region Lobby_SubWeaponData        Temporary

    public static string m_SubWeaponEquipData = string.Empty;
    public static string SUB_WEAPON_EQUIP_DATA              // 서브무기아이템
    {
        get { return EncryptedPlayerPrefs.GetString("SUB_WEAPON_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("SUB_WEAPON_EQUIP_DATA", value); }
    }
    // 로비씬 - 서버로부터 받은 데이터를 저장
    public static void SetSubWeaponEquipData(string _itemData)
    {
        SUB_WEAPON_EQUIP_DATA = _itemData;
        m_SubWeaponEquipData = _itemData;
    }
    // 로비씬에서 호출 - 매니저의 클래스를 초기화하기 위한 함수
    public static string Temp_GetSubWeaponEquipData()
    {
        return SUB_WEAPON_EQUIP_DATA;
    }
    // 거점씬에서 호출할 함수
    public static string GetSubWeaponEquipData()
    {        
        // Like the weapon getter, this returns string.Empty after a fresh launch even when
        // SUB_WEAPON_EQUIP_DATA holds saved data, until SetSubWeaponEquipData runs.
        return m_SubWeaponEquipData;
    }

    #endregion
    #region Lobby_InShirtData      Temporary

    public static string m_InShirtEquipData = string.Empty;
    public static string INSHIRT_EQUIP_DATA                 // 인셔츠아이템
    {
        get { return EncryptedPlayerPrefs.GetString("INSHIRT_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("INSHIRT_EQUIP_DATA", value); }
    }
    public static void SetInShirtEquipData(string _itemData)
    {
        INSHIRT_EQUIP_DATA = _itemData;
        m_InShirtEquipData = _itemData;
    }
    public static string Temp_GetInShirtEquipData()
    {
        return INSHIRT_EQUIP_DATA;
    }
    public static string GetInShirtEquipData()
    {        
        return m_InShirtEquipData;
    }

    #endregion
    #region Lobby_InPantsData      Temporary

    public static string m_InPantsEquipData = string.Empty;
    public static string INPANTS_EQUIP_DATA                 // 인팬츠아이템
    {
        get { return EncryptedPlayerPrefs.GetString("INPANTS_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("INPANTS_EQUIP_DATA", value); }
    }
    // 로비씬 - 서버로부터 받은 데이터를 저장
    public static void SetInPantsEquipData(string _itemData)
    {
        INPANTS_EQUIP_DATA = _itemData;
        m_InPantsEquipData = _itemData;
    }
    // 로비씬에서 호출 - 매니저의 클래스를 초기화하기 위한 함수
    public static string Temp_GetInPantsEquipData()
    {
        // Each call reads through EncryptedPlayerPrefs rather than the cached field, so it
        // reflects what was last saved, even in a new session.
        return INPANTS_EQUIP_DATA;
    }
    // 거점씬에서 호출할 함수
    public static string GetInPantsEquipData()
    {
        return m_InPantsEquipData;
    }

    #endregion
    #region Lobby_CostumeData      Temporary

    public static string m_CostumeEquipData = string.Empty;
    public static string COSTUME_EQUIP_DATA                 // 코스튬아이템
    {
        get { return EncryptedPlayerPrefs.GetString("COSTUME_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("COSTUME_EQUIP_DATA", value); }
    }
    // 로비씬 - 서버로부터 받은 데이터를 저장
    public static void SetCostumeEquipData(string _itemData)
    {
        COSTUME_EQUIP_DATA = _itemData;
        m_CostumeEquipData = _itemData;
    }
    // 로비씬에서 호출 - 매니저의 클래스를 초기화하기 위한 함수
    public static string Temp_GetCostumeEquipData()
    {
        return COSTUME_EQUIP_DATA;
    }
    // 거점씬에서 호출할 함수
    public static string GetCostumeEquipData()
    {
        return m_CostumeEquipData;
    }

    #endregion
    #region Lobby_HatData      Temporary

    public static string m_HatEquipData = string.Empty;
    public static string HAT_EQUIP_DATA                 // 모자아이템
    {        
        // The hat slot uses the key HAT_EQUIP_DATA. Every slot's key is distinct, so slots never
        // overwrite each other in storage.
        get { return EncryptedPlayerPrefs.GetString("HAT_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("HAT_EQUIP_DATA", value); }
    }
    // 로비씬 - 서버로부터 받은 데이터를 저장
    public static void SetHatEquipData(string _itemData)
    {
        HAT_EQUIP_DATA = _itemData;
        m_HatEquipData = _itemData;
    }
    // 로비씬에서 호출 - 매니저의 클래스를 초기화하기 위한 함수
    public static string Temp_GetHatEquipData()
    {
        return HAT_EQUIP_DATA;
    }
    // 거점씬에서 호출할 함수
    public static string GetHatEquipData()
    {
        return m_HatEquipData;
    }

    #endregion
    #region Lobby_Collect_AxeData      Temporary        // 도끼 아이템

    public static string m_Collect_AxeEquipData = string.Empty;
    public static string COLLECT_AXE_EQUIP_DATA
    {
        get { return EncryptedPlayerPrefs.GetString("COLLECT_AXE_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("COLLECT_AXE_EQUIP_DATA", value); }
    }
    // 로비씬 - 서버로부터 받은 데이터를 저장
    public static void SetCollectAxeEquipData(string _itemData)
    {
        // No check is made on the string, so empty or malformed data is passed to storage and
        // cached exactly as given.
        COLLECT_AXE_EQUIP_DATA = _itemData;
        m_Collect_AxeEquipData = _itemData;
    }
    // 로비씬에서 호출 - 매니저의 클래스를 초기화하기 위한 함수
    public static string Temp_GetCollectAxeEquipData()
    {
        return COLLECT_AXE_EQUIP_DATA;
    }
    // 거점씬에서 호출할 함수
    public static string GetCollectAxeEquipData()
    {
        return m_Collect_AxeEquipData;
    }
    #endregion
    #region Lobby_Collect_PickAxeData      Temporary    // 곡괭이 아이템

    public static string m_Collect_PickAxeEquipData = string.Empty;
    public static string COLLECT_PICKAXE_EQUIP_DATA
    {
        get { return EncryptedPlayerPrefs.GetString("COLLECT_PICKAXE_EQUIP_DATA"); }
        set { EncryptedPlayerPrefs.SetString("COLLECT_PICKAXE_EQUIP_DATA", value); }
    }
    // 로비씬 - 서버로부터 받은 데이터를 저장
    public static void SetCollectPickAxeEquipData(string _itemData)
    {
        COLLECT_PICKAXE_EQUIP_DATA = _itemData;
        m_Collect_PickAxeEquipData = _itemData;
    }
    // 로비씬에서 호출 - 매니저의 클래스를 초기화하기 위한 함수
    public static string Temp_GetCollectPickAxeEquipData()
    {
        return COLLECT_PICKAXE_EQUIP_DATA;
    }
    // 거점씬에서 호출할 함수
    public static string GetCollectPickAxeEquipData()
    {
        // Returns only what SetCollectPickAxeEquipData or a direct assignment to
        // m_Collect_PickAxeEquipData stored during this session.
        return m_Collect_PickAxeEquipData;
    }
    #endregion

}
