/*
 * Turns on an island's animal, rock and pick-object groups only while a Player-tagged collider is
 * inside its trigger. On entry it also saves the island's index for the next spawn.
 */
using UnityEngine;

public class IslandCollider : MonoBehaviour
{
	public int iMapIndex;

	public GameObject g_AnimalGroup;
	public GameObject g_RockGroup;
	public GameObject g_PickObjectGroup;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag("Player"))
		{
			Global.SAVE_MAP_INDEX = iMapIndex;

			g_AnimalGroup.SetActive(true);
			g_RockGroup.SetActive(true);
			g_PickObjectGroup.SetActive(true);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.CompareTag("Player"))
		{
			// The saved map index is not changed here, so the last island entered stays recorded.
			g_AnimalGroup.SetActive(false);
			g_RockGroup.SetActive(false);
			g_PickObjectGroup.SetActive(false);
		}
	}

}
