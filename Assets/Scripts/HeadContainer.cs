/*
 * Holds the head GameObject array that EtcEquipManager copies in HeadInit and UIHeadInit.
 */
using UnityEngine;

public class HeadContainer : MonoBehaviour {
    
    public GameObject[] g_Head;

}
