/*
 * Holds a public array of food GameObjects exposed to the Inspector.
 */
using UnityEngine;

public class FoodContainer : MonoBehaviour {
	
	public GameObject[] g_Food;
	
}
