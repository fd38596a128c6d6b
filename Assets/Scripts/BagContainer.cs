/*
 * Exposes one public GameObject array, g_Bag, with no behaviour of its own.
 */
using UnityEngine;

public class BagContainer : MonoBehaviour
{
	public GameObject[] g_Bag;
}
