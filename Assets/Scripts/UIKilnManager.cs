/*
 * Runs one kiln job that turns materials into an item over time, burning fuel as it goes, and
 * keeps the job in encrypted player prefs. KilnProcessing takes a recipe's first material, queues
 * one more unit and starts _KilnProccesing. That coroutine counts PROCESS_TIME down only while
 * fuel remains and, at zero, adds a finished unit and chains itself until all queued units are
 * done. Update burns one fuel every FUEL_LIFETIME seconds while the job still owes fuel.
 * ProccesingReceive hands finished units to the inventory, ProccesingStop clears the job, and
 * Awake restores a saved job through KilnProcessing_SAVE.
 */
using UnityEngine;
using System.Collections;

public class UIKilnManager : MonoBehaviour
{

    #region - KilnProccesingSave -
    /// <summary>
    /// A value type held in a field, so members such as _PROCESSING_INFO.PROCESS_TIME can be
    /// assigned in place. PROCESS_INDEX 0 means no job, PROCESS_NUM is the recipe row,
    /// PROCESS_AMOUNT the queued units, PROCESS_COMPLETE the finished but unclaimed units, and
    /// PROCESS_TIME the seconds left on the current unit.
    /// </summary>
    public struct PROCESS_INFO
    {
        public int PROCESS_NUM;
        public int PROCESS_INDEX;
        public int PROCESS_AMOUNT;
        public float PROCESS_TIME;
        public int PROCESS_COMPLETE;
    }
    public PROCESS_INFO _PROCESSING_INFO;
    public UIKilnItemInfo[] _UIKilnItemInfo;

    /// <summary>
    /// Only the item index, amount and finished count are saved. PROCESS_TIME has no key here, so a
    /// restored job restarts its current unit from the full crafting time.
    /// </summary>
    public static int KILN_INDEX_SAVE_7027
    {
        get { return EncryptedPlayerPrefs.GetInt("KILN_INDEX_SAVE_7027"); }
        set { EncryptedPlayerPrefs.SetInt("KILN_INDEX_SAVE_7027", value); }
    }
    public static int KILN_COMPLETE_SAVE_7027
    {
        get { return EncryptedPlayerPrefs.GetInt("KILN_COMPLETE_SAVE_7027"); }
        set { EncryptedPlayerPrefs.SetInt("KILN_COMPLETE_SAVE_7027", value); }
    }
    public static int KILN_AMOUNT_SAVE_7027
    {
        get { return EncryptedPlayerPrefs.GetInt("KILN_AMOUNT_SAVE_7027"); }
        set { EncryptedPlayerPrefs.SetInt("KILN_AMOUNT_SAVE_7027", value); }
    }
    #endregion

    #region - KilnFuel -
    /// <summary>
    /// Saved fuel stock. GetSaveFuelCount mirrors it in memory, and both are written together on
    /// every charge and burn.
    /// </summary>
    public static int CHARGE_FUEL
    {
        get { return EncryptedPlayerPrefs.GetInt("CHARGE_FUEL"); }
        set { EncryptedPlayerPrefs.SetInt("CHARGE_FUEL", value); }
    }
    /// <summary>
    /// Fuel each KilnProcessing call adds to the owed count for its recipe row. With three entries,
    /// rows must be 0 to 2. Example: row 1 owes 3 fuel, burned over 3 × 5 = 15 seconds.
    /// </summary>
    private int[] FuelNeedTable = new int[] { 2, 3, 4 };
    private float FUEL_LIFETIME = 5f;
    /// <summary>
    /// Seconds burned toward the next fuel unit, and fuel units the queued work still owes. Update
    /// burns only while both the owed count and the stock are above zero.
    /// </summary>
    private float fFuelCurrentTime = 0;
    private int iFuelNeedCount = 0;
    public int GetSaveFuelCount = 0;

    #endregion

    public GameObject Obj_ProccesingUI;
    public GameObject Obj_ProccesingUIEmpty;

    public GameObject Obj_ProccesingFire;

    private IEnumerator Cou_Proccesing;
    private IEnumerator Cou_ProccesingText;

    public UISprite[] Sprt_Mat;
    public UISprite Sprt_ProccesingGauge;
    public UISprite Sprt_ProccesingItem;
    public UISprite Sprt_ProccesingItemReceive;

    public UILabel[] Lb_MatAmount;
    public UILabel Lb_ProccesingItem;
    public UILabel Lb_ProccesingAmount;
    public UILabel Lb_ProccesingTime;
    public UILabel Lb_ProccesingReceiveItem;

    public UISprite sprite_FuelGauge;
    public UILabel lbl_FuelAmount;
    public GameObject g_FireEffect;
    public GameObject g_FuelEmpty;

    private int matHaveAmount;
    /// <summary>
    /// Grows by 0.3 to 0.7 s for each cost popup and decays in Update, so popups started close
    /// together appear one after another.
    /// </summary>
    private float fDeleteProccesingDelay = 0;

    private void Awake()
    {
        // Created once and reused. Every later stop and start works on this same enumerator and
        // never builds a new one.
        Cou_ProccesingText = _KilnProccesText();
        
        // Restoring here, before Start, lets Start see the saved finished count.
        GetSaveData();
    }
    void Start()
    {
        if(_PROCESSING_INFO.PROCESS_COMPLETE > 0)
        {
            BuildManager._buildManager.ShowCompleteEffect(7027, 0.15f);
        }
    }
    /// <summary>
    /// Starts a new Cou_Update every frame. Its body runs straight through to its only yield, so it
    /// behaves as ordinary per-frame code.
    /// </summary>
    void Update()
    {
        StartCoroutine(Cou_Update());
    }
    private IEnumerator Cou_Update()
    {
        //이펙트 지연삭제 딜레이 
        if (fDeleteProccesingDelay > 0)
        {
            fDeleteProccesingDelay -= Time.deltaTime;
        }

        // Example: with 2 fuel and 3 owed, after 5 s these become 1 and 2, and the gauge refills
        // from 0. With no fuel the timer stops and the gauge keeps its last fill.
        if(iFuelNeedCount > 0 && GetSaveFuelCount > 0)
        {
            fFuelCurrentTime += Time.deltaTime;

            if(fFuelCurrentTime >= FUEL_LIFETIME)
            {
                iFuelNeedCount--;
                DeclineFuel();
                fFuelCurrentTime = 0;
            }

            sprite_FuelGauge.fillAmount = fFuelCurrentTime / FUEL_LIFETIME;
        }

        yield return null;
    }
    /// <summary>
    /// A saved index above 0 means a job was running, so its amount, finished count and fuel are
    /// reloaded and the job restarted. With no saved job, the fuel count stays 0 until KilnInit
    /// reads it.
    /// </summary>
    private void GetSaveData()
    {
        int usingKilnCheck = KILN_INDEX_SAVE_7027;

        if (usingKilnCheck > 0)
        {
            _PROCESSING_INFO.PROCESS_INDEX = usingKilnCheck;
            _PROCESSING_INFO.PROCESS_AMOUNT = KILN_AMOUNT_SAVE_7027;
            _PROCESSING_INFO.PROCESS_COMPLETE = KILN_COMPLETE_SAVE_7027;
            GetSaveFuelCount = CHARGE_FUEL;

            KilnProcessing_SAVE();
        }
    }
    /// <summary>
    /// Costs one of item 6012. It lowers both ItemData and the inventory, refreshes the quick slot,
    /// adds and saves one fuel, then shows the cost popup. With none owned, only a toast is shown.
    /// </summary>
    public void ChargeFuel(Vector3 _buttonPos)
    {
        int chargeItemIndex = 6012;
        int haveCoalAmount = ItemData.GetItemIndex(chargeItemIndex);

        if(haveCoalAmount > 0)
        {
            haveCoalAmount--;

            ItemData.SetItemIndex(chargeItemIndex, haveCoalAmount);
            InventoryData.SetDeclineItemAmountInventory(chargeItemIndex, 1);
            UIManager._uiManager._QuickSlotManager.InitQuickSlot();

            GetSaveFuelCount++;
            CHARGE_FUEL = GetSaveFuelCount;
            InitFuelText();
            DeleteMatSet(chargeItemIndex, _buttonPos);
        }
        else
        {
            GlobalToast.Instance.ShowGlobalToast("보유한 석탄이 부족합니다", "red");
        }
    }
    public void DeclineFuel()
    {
        // Called by Update once per FUEL_LIFETIME. Update's guard keeps the count from going below
        // zero.
        GetSaveFuelCount--;
        CHARGE_FUEL = GetSaveFuelCount;
        InitFuelText();
    }
    private void InitFuelText()
    {
        lbl_FuelAmount.text = GetSaveFuelCount.ToString();
        
        // Zero fuel shows the count in red.
        if(GetSaveFuelCount > 0)
        {
            lbl_FuelAmount.color = Color.white;
        }
        else
        {
            lbl_FuelAmount.color = new Color(0.8235294f, 0.16470589f, 0.16470589f);
        }
    }
    public void KilnInit()
    {
        // Reloads the fuel count from prefs before redrawing the fuel label and every material
        // label.
        GetSaveFuelCount = CHARGE_FUEL;
        InitFuelText();
        KilnInit_Materials();
    }
    public void KilnInit_Materials()
    {
        // For every recipe row and each of its labels, shows owned/needed and turns it red when
        // owned is short. Row and label counts must fit ItemTable.m_iKilnMatIndex and
        // m_iKilnMatNeed.
        for (int iListInfo = 0; iListInfo < _UIKilnItemInfo.Length; iListInfo++)
        {
            for (int iLbInfo = 0; iLbInfo < _UIKilnItemInfo[iListInfo].Lb_MatAmount.Length; iLbInfo++)
            {
                if (ItemData.GetItemIndex(ItemTable.m_iKilnMatIndex[iListInfo, iLbInfo]) >= ItemTable.m_iKilnMatNeed[iListInfo, iLbInfo])
                {
                    _UIKilnItemInfo[iListInfo].Lb_MatAmount[iLbInfo].color = Color.white;
                }
                else
                {
                    _UIKilnItemInfo[iListInfo].Lb_MatAmount[iLbInfo].color = new Color(0.8627451f, 0.19607843f, 0.19607843f);
                }

                _UIKilnItemInfo[iListInfo].Lb_MatAmount[iLbInfo].text = ItemData.GetItemIndex(ItemTable.m_iKilnMatIndex[iListInfo, iLbInfo]) + "/" + ItemTable.m_iKilnMatNeed[iListInfo, iLbInfo];
            }
        }
    }

    public void KilnProcessing_SAVE()
    {
        // Saved indices map to recipe rows by subtracting 6021, so 6021, 6022 and 6023 become rows
        // 0, 1 and 2. The saved index must be in that range for the FuelNeedTable lookup.
        int ArrayIndex = (_PROCESSING_INFO.PROCESS_INDEX) - 6021;

        ProccesingEmptySet(false);

        iFuelNeedCount += FuelNeedTable[ArrayIndex];
        _PROCESSING_INFO.PROCESS_NUM = ArrayIndex;

        // All queued units are already finished. The fire is hidden, owed fuel is cleared, and the
        // coroutine starts with _bComplete true, so it only redraws the finished state without
        // counting another unit.
        if (_PROCESSING_INFO.PROCESS_COMPLETE >= _PROCESSING_INFO.PROCESS_AMOUNT)
        {
            g_FireEffect.SetActive(false);
            Obj_ProccesingFire.SetActive(false);

            if (_PROCESSING_INFO.PROCESS_TIME <= 0)
            {
                _PROCESSING_INFO.PROCESS_TIME = 0;
            }

            fFuelCurrentTime = 0;
            iFuelNeedCount = 0;

            if (Cou_Proccesing != null)
            {
                StopCoroutine(Cou_Proccesing);
            }

            Cou_Proccesing = _KilnProccesing(ArrayIndex, true);
        }
        else
        {
            g_FireEffect.SetActive(true);
            Obj_ProccesingFire.SetActive(true);

            // PROCESS_TIME is 0 after a load, so the current unit restarts from its full crafting
            // time.
            if (_PROCESSING_INFO.PROCESS_TIME <= 0)
            {
                _PROCESSING_INFO.PROCESS_TIME = ItemTable.m_fCraftingTime(_PROCESSING_INFO.PROCESS_INDEX);
            }

            if (Cou_Proccesing != null)
            {
                StopCoroutine(Cou_Proccesing);
            }

            Cou_Proccesing = _KilnProccesing(ArrayIndex, false);
        }

        // Stopping first keeps the text coroutine from running twice.
        StopCoroutine(Cou_ProccesingText);
        StartCoroutine(Cou_ProccesingText);

        StartCoroutine(Cou_Proccesing);
    }
    public void KilnProcessing(int KilnFlowIndex, int Amount, Vector3 ButtonPos)
    {
        // A different item already in the kiln blocks the request, while the same item just queues
        // Amount more units. Only material column 0 of the row is checked and taken. Example: with
        // 5 owned and 2 needed, 3 remain and PROCESS_AMOUNT rises by 1.
        if (_PROCESSING_INFO.PROCESS_INDEX > 0 && _PROCESSING_INFO.PROCESS_INDEX != ItemTable.m_iKilnItemIndex[KilnFlowIndex])
        {
            GlobalToast.Instance.ShowGlobalToast("이미 용광로를 사용 중입니다", "red");
            return;
        }

        matHaveAmount = ItemData.GetItemIndex(ItemTable.m_iKilnMatIndex[KilnFlowIndex, 0]);

        if (matHaveAmount >= ItemTable.m_iKilnMatNeed[KilnFlowIndex, 0])
        {
            ItemData.SetItemIndex(ItemTable.m_iKilnMatIndex[KilnFlowIndex, 0], (matHaveAmount - (ItemTable.m_iKilnMatNeed[KilnFlowIndex, 0])));
            InventoryData.SetDeclineItemAmountInventory(ItemTable.m_iKilnMatIndex[KilnFlowIndex, 0], ItemTable.m_iKilnMatNeed[KilnFlowIndex, 0]);

            g_FireEffect.SetActive(true);

            ProccesingEmptySet(false);

            // Each call adds its row's fuel need, so two queued units of row 0 owe 4 fuel.
            iFuelNeedCount += FuelNeedTable[KilnFlowIndex];
            _PROCESSING_INFO.PROCESS_NUM = KilnFlowIndex;
            _PROCESSING_INFO.PROCESS_INDEX = ItemTable.m_iKilnItemIndex[KilnFlowIndex];

            KILN_INDEX_SAVE_7027 = _PROCESSING_INFO.PROCESS_INDEX;

            // Time already left on a running unit is kept, so queuing more does not reset it. The
            // restarted coroutine below picks up from that value.
            if (_PROCESSING_INFO.PROCESS_TIME <= 0)
            {
                _PROCESSING_INFO.PROCESS_TIME = ItemTable.m_fCraftingTime(_PROCESSING_INFO.PROCESS_INDEX);
            }

            _PROCESSING_INFO.PROCESS_AMOUNT = _PROCESSING_INFO.PROCESS_AMOUNT + Amount;

            KILN_AMOUNT_SAVE_7027 = _PROCESSING_INFO.PROCESS_AMOUNT;

            DeleteMatSet(_PROCESSING_INFO.PROCESS_INDEX, ButtonPos);
            KilnInit_Materials();

            if (Cou_Proccesing != null)
            {
                StopCoroutine(Cou_Proccesing);
            }

            Cou_Proccesing = _KilnProccesing(KilnFlowIndex, false);

            StartCoroutine(Cou_Proccesing);

            StopCoroutine(Cou_ProccesingText);
            StartCoroutine(Cou_ProccesingText);
        }
        else
        {
            GlobalToast.Instance.ShowGlobalToast("재료가 부족합니다", "red");
        }
    }

    /// <summary>
    /// Counts the current unit down and, when it ends, records it and chains a fresh coroutine for
    /// the next queued unit. The gauge starts from the share already done: with 10 s total and 4 s
    /// left, it opens at 0.6.
    /// </summary>
    private IEnumerator _KilnProccesing(int ArrayIndex, bool _bComplete)
    {
        ProccesingSet(ArrayIndex);

        
        float StartProccesingTime = ItemTable.m_fCraftingTime(_PROCESSING_INFO.PROCESS_INDEX);
        
        float ProccesingTime = StartProccesingTime - _PROCESSING_INFO.PROCESS_TIME;

        Sprt_ProccesingGauge.fillAmount = ProccesingTime / StartProccesingTime;

        Lb_ProccesingTime.text = UITableMng.TimeString(_PROCESSING_INFO.PROCESS_TIME);
        

        // Stops just above zero. While fuel is 0 the time freezes and the fire objects swap to the
        // empty-fuel view until fuel returns.
        while (_PROCESSING_INFO.PROCESS_TIME > 0.05f)
        {
            if (GetSaveFuelCount > 0)
            {
                _PROCESSING_INFO.PROCESS_TIME -= Time.deltaTime;

                
                ProccesingTime += Time.deltaTime;

                Sprt_ProccesingGauge.fillAmount = ProccesingTime / StartProccesingTime;

                Lb_ProccesingTime.text = UITableMng.TimeString(_PROCESSING_INFO.PROCESS_TIME);


                if (!g_FireEffect.activeSelf)
                {
                    g_FireEffect.SetActive(true);
                    g_FuelEmpty.SetActive(false);
                    Obj_ProccesingFire.SetActive(true);
                }
            }
            else
            {
                if (g_FireEffect.activeSelf)
                {
                    g_FireEffect.SetActive(false);
                    g_FuelEmpty.SetActive(true);
                    Obj_ProccesingFire.SetActive(false);
                }
            }

            // Yielding a bool waits one frame, the same as yield return null.
            yield return _PROCESSING_INFO.PROCESS_TIME > 0.05f;
        }

        _PROCESSING_INFO.PROCESS_TIME = 0;
        
        // _bComplete true is the restore path, where the unit was already counted before saving.
        if (!_bComplete)
        {
            _PROCESSING_INFO.PROCESS_COMPLETE++;

            KILN_COMPLETE_SAVE_7027 = _PROCESSING_INFO.PROCESS_COMPLETE;
        }

        BuildManager._buildManager.ShowCompleteEffect(7027, 0);

        // The last queued unit is done. The text loop stops and the labels show the finished state
        // until it is collected.
        if (_PROCESSING_INFO.PROCESS_COMPLETE >= _PROCESSING_INFO.PROCESS_AMOUNT)
        {
            StopCoroutine(Cou_Proccesing);
            StopCoroutine(Cou_ProccesingText);

            Lb_ProccesingItem.text = "열가공 완료!";
            Lb_ProccesingTime.text = string.Empty;

            ProccesingSet(ArrayIndex);

            g_FireEffect.SetActive(false);
            Obj_ProccesingFire.SetActive(false);
        }
        else
        {   
            // More units are queued, so the next one starts at full time in a new coroutine. It is
            // stored in Cou_Proccesing so later stops reach it.
            _PROCESSING_INFO.PROCESS_TIME = StartProccesingTime;
            Cou_Proccesing = _KilnProccesing(ArrayIndex, false);

            StartCoroutine(Cou_Proccesing);

            g_FireEffect.SetActive(true);
        }

        yield return null;
    }

    /// <summary>
    /// Loops a three-step dot animation on the item label, one step per second, until stopped.
    /// </summary>
    private IEnumerator _KilnProccesText()
    {
        while(true)
        {   
            Lb_ProccesingItem.text = ItemTable.GetItemName(_PROCESSING_INFO.PROCESS_INDEX) + " 열가공 중.";

            yield return new WaitForSeconds(1f);

            Lb_ProccesingItem.text = ItemTable.GetItemName(_PROCESSING_INFO.PROCESS_INDEX) + " 열가공 중..";

            yield return new WaitForSeconds(1f);

            Lb_ProccesingItem.text = ItemTable.GetItemName(_PROCESSING_INFO.PROCESS_INDEX) + " 열가공 중...";

            yield return new WaitForSeconds(1f);

            yield return true;
        }
    }

    public void ProccesingReceive(Vector3 ButtonPos)
    {
        // Moves every finished unit to the inventory at once. If the inventory refuses them,
        // nothing changes. Example: 3 queued and 2 finished leaves 1 queued and the job running; 2
        // queued and 2 finished leaves 0, so the kiln is reset.
        if (_PROCESSING_INFO.PROCESS_COMPLETE <= 0)
        {
            GlobalToast.Instance.ShowGlobalToast("완료된 가공품이 없습니다", "red");
            return;
        }

        int iReceiveIndex = _PROCESSING_INFO.PROCESS_INDEX;
        int iReceiveAmount = _PROCESSING_INFO.PROCESS_COMPLETE;

        if (!InventoryData.SetItemAmountInventory(iReceiveIndex, iReceiveAmount))     // 인벤토리에 아이템을 저장함
        {
            GlobalToast.Instance.ShowGlobalToast("공간이 부족합니다", "red");

            return;
        }

        string TextString = ItemTable.GetItemName(iReceiveIndex) + "x" + iReceiveAmount;
        UIManager._uiManager._ObjPool_ReceiveItem.ObjectMake_LABEL_THUMB(new Vector3(ButtonPos.x, ButtonPos.y, ButtonPos.z), false, TextString, iReceiveIndex);

        _PROCESSING_INFO.PROCESS_COMPLETE = 0;
        KILN_COMPLETE_SAVE_7027 = 0;
        _PROCESSING_INFO.PROCESS_AMOUNT = _PROCESSING_INFO.PROCESS_AMOUNT - iReceiveAmount;
        KILN_AMOUNT_SAVE_7027 = _PROCESSING_INFO.PROCESS_AMOUNT;

        if (_PROCESSING_INFO.PROCESS_AMOUNT <= 0)
        {
            ProccesingStop();
        }
        else
        {
            ProccesingSet(_PROCESSING_INFO.PROCESS_NUM);
        }

        BuildManager._buildManager.HideCompleteEffect(7027, 0);
    }

    public void ProccesingStop()
    {
        // Cancels the job by stopping both coroutines, showing the empty panel and zeroing the
        // record and its saved keys. The fuel stock is left as it is.
        if (Cou_Proccesing != null)
        {
            StopCoroutine(Cou_Proccesing);
        }
        if (Cou_ProccesingText != null)
        {
            StopCoroutine(Cou_ProccesingText);
        }

        ProccesingEmptySet(true);

        fFuelCurrentTime = 0;
        iFuelNeedCount = 0;


        _PROCESSING_INFO.PROCESS_NUM = 0;
        _PROCESSING_INFO.PROCESS_INDEX = 0;
        _PROCESSING_INFO.PROCESS_AMOUNT = 0;
        _PROCESSING_INFO.PROCESS_TIME = 0;
        _PROCESSING_INFO.PROCESS_COMPLETE = 0;

        BuildManager._buildManager.HideCompleteEffect(7027, 0);

        KILN_INDEX_SAVE_7027 = 0;
        KILN_AMOUNT_SAVE_7027 = 0;
        KILN_COMPLETE_SAVE_7027 = 0;
    }

    private void ProccesingSet(int ArrayIndex)
    {
        // Redraws the job panel for recipe row ArrayIndex: material sprites and owned counts (red
        // when none are owned), product sprites, finished/queued and the receivable count.
        // Lb_MatAmount and the row's material columns must be at least as long as Sprt_Mat.
        for (int i = 0; i < Sprt_Mat.Length; i++)
        {
            Sprt_Mat[i] = ItemTable.GetItemSpriteSetting(Sprt_Mat[i], ItemTable.m_iKilnMatIndex[ArrayIndex, i]);

            if (ItemData.GetItemIndex(ItemTable.m_iKilnMatIndex[ArrayIndex, i]) > 0)
            {
                Lb_MatAmount[i].color = Color.white;
            }
            else
            {
                Lb_MatAmount[i].color = new Color(0.8627451f, 0.19607843f, 0.19607843f);
            }

            Lb_MatAmount[i].text = ItemData.GetItemIndex(ItemTable.m_iKilnMatIndex[ArrayIndex, i]).ToString();
        }

        Sprt_ProccesingItem = ItemTable.GetItemSpriteSetting(Sprt_ProccesingItem, ItemTable.m_iKilnItemIndex[ArrayIndex]);

        Lb_ProccesingAmount.text = _PROCESSING_INFO.PROCESS_COMPLETE + "/" + _PROCESSING_INFO.PROCESS_AMOUNT;

        Sprt_ProccesingItemReceive = ItemTable.GetItemSpriteSetting(Sprt_ProccesingItemReceive, ItemTable.m_iKilnItemIndex[ArrayIndex]);

        Lb_ProccesingReceiveItem.text = "x" + _PROCESSING_INFO.PROCESS_COMPLETE;
    }
    private void ProccesingEmptySet(bool Empty)
    {
        // Switches between the empty panel and the job panel, touching only objects whose state
        // differs. The fire object may be unassigned.
        if (Empty)
        {
            if (Obj_ProccesingUI.activeSelf)
            {
                Obj_ProccesingUI.SetActive(false);
            }

            if (!Obj_ProccesingUIEmpty.activeSelf)
            {
                Obj_ProccesingUIEmpty.SetActive(true);
            }

            if (Obj_ProccesingFire != null)
            {
                if (Obj_ProccesingFire.activeSelf)
                {
                    Obj_ProccesingFire.SetActive(false);
                }
            }
        }
        else
        {
            if (Obj_ProccesingUIEmpty.activeSelf)
            {
                Obj_ProccesingUIEmpty.SetActive(false);
            }

            if (!Obj_ProccesingUI.activeSelf)
            {
                Obj_ProccesingUI.SetActive(true);
            }

            if (Obj_ProccesingFire != null)
            {
                if (!Obj_ProccesingFire.activeSelf)
                {
                    Obj_ProccesingFire.SetActive(true);
                }
            }
        }
    }

    public float GetMakingCraftTime(int _makingItemIndex)
    {
        float returnCraftTime = 0;
        float originMakeTime = ItemTable.m_fCraftingTime(_makingItemIndex);

        // Each training level at index 314 takes 7% off the crafting time: level 3 turns 100 s
        // into 100 - 21 = 79 s. At level 15 or more the result is 0 or below.
        returnCraftTime = originMakeTime - (originMakeTime * (UITrainingManager.m_iTrainingLevel[314] * 0.07f));

        return returnCraftTime;
    }

    private void DeleteMatSet(int ItemIndex, Vector3 ButtonPos)
    {
        // Picks the item shown in the cost popup for each kiln index and queues it after the
        // current stagger delay. Any other index shows nothing.
        switch (ItemIndex)
        {
            case 6012:
                StartCoroutine(ItemDeleteText(fDeleteProccesingDelay, ButtonPos, ItemIndex, 1));
                break;
            case 6021:
                StartCoroutine(ItemDeleteText(fDeleteProccesingDelay, ButtonPos, 6013, 1));
                break;
            case 6022:
                StartCoroutine(ItemDeleteText(fDeleteProccesingDelay, ButtonPos, 6014, 1));
                break;
            case 6023:
                StartCoroutine(ItemDeleteText(fDeleteProccesingDelay, ButtonPos, 6015, 1));
                break;
        }
    }
    
    public IEnumerator ItemDeleteText(float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01)
    {
        // Adds 0.3 s to the shared stagger so the next popup starts later. This call waits only
        // for the delay that was passed in.
        fDeleteProccesingDelay += 0.3f;

        yield return new WaitForSeconds(DelayTime);

        string Text = ItemTable.GetItemName(Mat_Index_01) + " -" + Mat_Amount_01;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);
        yield return null;
    }
    public IEnumerator ItemDeleteText(float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01, int Mat_Index_02, int Mat_Amount_02)
    {
        // The two-material form reserves 0.5 s and shows the second popup 0.2 s after the first.
        fDeleteProccesingDelay += 0.5f;

        yield return new WaitForSeconds(DelayTime);

        string Text = ItemTable.GetItemName(Mat_Index_01) + " -" + Mat_Amount_01;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);

        yield return new WaitForSeconds(0.2f);

        Text = ItemTable.GetItemName(Mat_Index_02) + " -" + Mat_Amount_02;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_02);
    }
    public IEnumerator ItemDeleteText(float DelayTime, Vector3 ButtonPos, int Mat_Index_01, int Mat_Amount_01, int Mat_Index_02, int Mat_Amount_02, int Mat_Index_03, int Mat_Amount_03)
    {
        // The three-material form reserves 0.7 s, with 0.2 s between popups.
        fDeleteProccesingDelay += 0.7f;

        yield return new WaitForSeconds(DelayTime);

        string Text = ItemTable.GetItemName(Mat_Index_01) + " -" + Mat_Amount_01;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_01);

        yield return new WaitForSeconds(0.2f);

        Text = ItemTable.GetItemName(Mat_Index_02) + " -" + Mat_Amount_02;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_02);

        yield return new WaitForSeconds(0.2f);

        Text = ItemTable.GetItemName(Mat_Index_03) + " -" + Mat_Amount_03;
        UIManager._uiManager._ObjPool_CraftPay.ObjectMake_LABEL_THUMB(ButtonPos, false, Text, Mat_Index_03);
    }
}
