using UnityEngine;

// Token: 0x02000929 RID: 2345
public class BagContainer : MonoBehaviour
{
	// Token: 0x0400219E RID: 8606
	public GameObject[] g_Bag;
}
