/*
 * Inspector-set references for one craft output slot: open, locked, crafting and empty state
 * objects, plus item, gauge and result sprites and name, amount and time labels.
 */
using UnityEngine;

[System.Serializable]

public class UICraftReceiveInfo
{
    public GameObject Obj_CraftOpen;
    public GameObject Obj_CraftLock;
    public GameObject Obj_Crafting;
    public GameObject Obj_CraftEmpty;

    public UISprite Sprt_CraftItem;
    public UISprite Sprt_CraftGauge;
    public UISprite Sprt_CraftCompleteItem;
    public UILabel Lb_CrafName;
    public UILabel Lb_CrafAmount;
    public UILabel Lb_CrafTime;
    public UILabel Lb_CrafCompleteAmount;
}
