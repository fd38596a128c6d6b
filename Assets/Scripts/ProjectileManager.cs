/*
 * Declares an empty ProjectileManager component with no fields or behaviour.
 */
using UnityEngine;

public class ProjectileManager : MonoBehaviour {
	
}
