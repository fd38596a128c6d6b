/*
 * Stores three crafting slots in EncryptedPlayerPrefs, each holding an item index, a completed
 * count and a total amount under fixed keys, and loads a few saved recipe-state values into static
 * arrays. Callers pick a slot number from 1 to 3, and the Set/Get methods route it to the matching
 * property. That property reads or writes storage on every access, with no in-memory copy.
 * InitLoomSaveData is separate, and copies the recipe-state keys into the arrays once per call.
 */
using UnityEngine;

public partial class UILoomManager : MonoBehaviour
{
    // 대장간 제작 저장
    // 제작 인덱스
    public static void SetCraftingIndex_SAVE(int _slot, int _itemIndex)
    {
        // Only slots 1, 2 and 3 are handled; any other value matches no case, so nothing is
        // written and no error is raised. Each assignment goes through the property setter, which
        // writes to storage at once.
        switch (_slot)
        {
            case 1:
                CRAFTING_INDEX_7023_01 = _itemIndex;
                break;
            case 2:
                CRAFTING_INDEX_7023_02 = _itemIndex;
                break;
            case 3:
                CRAFTING_INDEX_7023_03 = _itemIndex;
                break;
        }
    }
    /// <summary>
    /// Reads through the property getter, so each call is a fresh storage read rather than a cached
    /// value.
    /// </summary>
    public static int GetCraftingIndex_SAVE(int _slot)
    {
        switch (_slot)
        {
            case 1:
                return CRAFTING_INDEX_7023_01;
            case 2:
                return CRAFTING_INDEX_7023_02;
            case 3:
                return CRAFTING_INDEX_7023_03;
        }
        // An unknown slot returns 0, which callers cannot tell apart from a slot that really
        // stores 0.
        return 0;
    }

    // 제작 제작수량
    public static void SetCraftingComplete_SAVE(int _slot, int _completeCount)
    {
        // For example, SetCraftingComplete_SAVE(2, 5) stores 5 under the key
        // CRAFTING_COMPLETE_7023_02, and a later GetCraftingComplete_SAVE(2) reads it back from
        // that key.
        switch (_slot)
        {
            case 1:
                CRAFTING_COMPLETE_7023_01 = _completeCount;
                break;
            case 2:
                CRAFTING_COMPLETE_7023_02 = _completeCount;
                break;
            case 3:
                CRAFTING_COMPLETE_7023_03 = _completeCount;
                break;
        }
    }
    public static int GetCraftingComplete_SAVE(int _slot)
    {
        switch (_slot)
        {
            case 1:
                return CRAFTING_COMPLETE_7023_01;
            case 2:
                return CRAFTING_COMPLETE_7023_02;
            case 3:
                return CRAFTING_COMPLETE_7023_03;
        }
        // An out-of-range slot yields 0 here as well.
        return 0;
    }

    // 제작 전체수량
    public static void SetCraftingAmount_SAVE(int _slot, int _amount)
    {
        // Uses the same slot-to-key mapping as the index and completed-count setters, so a given
        // slot number addresses one consistent trio of keys.
        switch (_slot)
        {
            case 1:
                CRAFTING_AMOUNT_7023_01 = _amount;
                break;
            case 2:
                CRAFTING_AMOUNT_7023_02 = _amount;
                break;
            case 3:
                CRAFTING_AMOUNT_7023_03 = _amount;
                break;
        }
    }
    public static int GetCraftingAmount_SAVE(int _slot)
    {
        switch (_slot)
        {
            case 1:
                return CRAFTING_AMOUNT_7023_01;
            case 2:
                return CRAFTING_AMOUNT_7023_02;
            case 3:
                return CRAFTING_AMOUNT_7023_03;
        }
        // Slots other than 1 to 3 return 0.
        return 0;
    }    

    /// <summary>
    /// Sized 30 and 10, but the code shown fills only indices 1 to 4 here and 2 to 3 in the next
    /// array. All other entries stay at the int default of 0 from array creation.
    /// </summary>
    public static int[] m_iRecipeStateItemIndex_2100 = new int[30];
    public static int[] m_iRecipeStateItemIndex_9000 = new int[10];

    /// <summary>
    /// Each property wraps one storage key whose name matches the property name, so renaming a key
    /// string would leave earlier saved data unreadable through it.
    /// </summary>
    public static int CRAFTING_INDEX_7023_01
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_INDEX_7023_01"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_INDEX_7023_01", value); }
    }
    public static int CRAFTING_INDEX_7023_02
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_INDEX_7023_02"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_INDEX_7023_02", value); }
    }
    public static int CRAFTING_INDEX_7023_03
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_INDEX_7023_03"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_INDEX_7023_03", value); }
    }

    public static int CRAFTING_COMPLETE_7023_01
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_COMPLETE_7023_01"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_COMPLETE_7023_01", value); }
    }
    public static int CRAFTING_COMPLETE_7023_02
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_COMPLETE_7023_02"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_COMPLETE_7023_02", value); }
    }
    public static int CRAFTING_COMPLETE_7023_03
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_COMPLETE_7023_03"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_COMPLETE_7023_03", value); }
    }

    public static int CRAFTING_AMOUNT_7023_01
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_AMOUNT_7023_01"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_AMOUNT_7023_01", value); }
    }
    public static int CRAFTING_AMOUNT_7023_02
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_AMOUNT_7023_02"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_AMOUNT_7023_02", value); }
    }
    public static int CRAFTING_AMOUNT_7023_03
    {
        get { return EncryptedPlayerPrefs.GetInt("CRAFTING_AMOUNT_7023_03"); }
        set { EncryptedPlayerPrefs.SetInt("CRAFTING_AMOUNT_7023_03", value); }
    }

    /// <summary>
    /// Within the code shown, these recipe-state values are read only by InitLoomSaveData, which
    /// copies them into the arrays.
    /// </summary>
    public static int RECIPE_STATE_INDEX_2101
    {
        get { return EncryptedPlayerPrefs.GetInt("RECIPE_STATE_INDEX_2101"); }
        set { EncryptedPlayerPrefs.SetInt("RECIPE_STATE_INDEX_2101", value); }
    }
    public static int RECIPE_STATE_INDEX_2102
    {
        get { return EncryptedPlayerPrefs.GetInt("RECIPE_STATE_INDEX_2102"); }
        set { EncryptedPlayerPrefs.SetInt("RECIPE_STATE_INDEX_2102", value); }
    }
    public static int RECIPE_STATE_INDEX_2103
    {
        get { return EncryptedPlayerPrefs.GetInt("RECIPE_STATE_INDEX_2103"); }
        set { EncryptedPlayerPrefs.SetInt("RECIPE_STATE_INDEX_2103", value); }
    }
    public static int RECIPE_STATE_INDEX_2104
    {
        get { return EncryptedPlayerPrefs.GetInt("RECIPE_STATE_INDEX_2104"); }
        set { EncryptedPlayerPrefs.SetInt("RECIPE_STATE_INDEX_2104", value); }
    }
    public static int RECIPE_STATE_INDEX_9002
    {
        get { return EncryptedPlayerPrefs.GetInt("RECIPE_STATE_INDEX_9002"); }
        set { EncryptedPlayerPrefs.SetInt("RECIPE_STATE_INDEX_9002", value); }
    }
    public static int RECIPE_STATE_INDEX_9003
    {
        get { return EncryptedPlayerPrefs.GetInt("RECIPE_STATE_INDEX_9003"); }
        set { EncryptedPlayerPrefs.SetInt("RECIPE_STATE_INDEX_9003", value); }
    }

    /// <summary>
    /// Takes a snapshot: writing a RECIPE_STATE property later does not update the arrays until
    /// this runs again. Until the first call, every array entry reads 0.
    /// </summary>
    public static void InitLoomSaveData()
    {
        // The array index is the key number minus the array's base, so key 2101 goes to index 1 of
        // the 2100 array, and 2104 to index 4.
        m_iRecipeStateItemIndex_2100[1] = RECIPE_STATE_INDEX_2101;
        m_iRecipeStateItemIndex_2100[2] = RECIPE_STATE_INDEX_2102;
        m_iRecipeStateItemIndex_2100[3] = RECIPE_STATE_INDEX_2103;
        m_iRecipeStateItemIndex_2100[4] = RECIPE_STATE_INDEX_2104;

        // The same rule applies here: key 9002 goes to index 2 and key 9003 to index 3, leaving
        // indices 0, 1 and 4 to 9 at 0.
        m_iRecipeStateItemIndex_9000[2] = RECIPE_STATE_INDEX_9002;
        m_iRecipeStateItemIndex_9000[3] = RECIPE_STATE_INDEX_9003;



    }
}
