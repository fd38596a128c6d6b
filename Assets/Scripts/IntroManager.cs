/*
 * After 0.5 s the title appears, and the notice also shows on the first two counted launches.
 * After a further 1.7 s the Lobby scene loads.
 */
using UnityEngine;
using System.Collections;

public class IntroManager : MonoBehaviour
{
	public GameObject g_NoticeText;
	public GameObject g_ConpanyTitle;

	void Start()
	{
		StartCoroutine(delayIntro());
	}

	IEnumerator delayIntro()
	{
		yield return new WaitForSeconds(0.5f);
		g_ConpanyTitle.SetActive(true);
		// The counter is raised and saved before the check, so the notice shows for counts 1 and 2
		// only.
		NoticeCnt++;
		if (NoticeCnt <= 2)
		{
			g_NoticeText.SetActive(true);
		}

		yield return new WaitForSeconds(1.7f);
		Application.LoadLevelAsync("Lobby");
	}
	public static int NoticeCnt
	{
		set { EncryptedPlayerPrefs.SetInt("NoticeCnt", value); }
		get { return EncryptedPlayerPrefs.GetInt("NoticeCnt"); }
	}
}
