// Stand-in for NGUI's UIInput: the typed text (the host or a test types into value).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string mValue = "";

	public string value { get { return mValue; } set { mValue = value ?? ""; } }
}
