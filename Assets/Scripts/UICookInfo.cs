/*
 * Holds one recipe row's labels for material amounts and cooking time, plus its item index.
 */
using UnityEngine;

public class UICookInfo : MonoBehaviour
{
	public UILabel[] Lb_MatAmount;

	public UILabel lbl_CookMakingTime;


	public int iCookItemIndex = 0;
}
