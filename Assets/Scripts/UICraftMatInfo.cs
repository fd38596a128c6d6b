/*
 * Inspector-set references for one craft material row: the enabled view, the disabled view and the
 * amount label.
 */
using UnityEngine;

[System.Serializable]

public class UICraftMatInfo
{
    public GameObject Obj_EnableMatList;
    public GameObject Obj_DisableMatList;
    public UILabel Lb_Amount;
}
