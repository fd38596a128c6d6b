/*
 * During the two-second window after a revive, deactivates the parent object when it overlaps a
 * BUILD or CAMPFIRE collider.
 */
using UnityEngine;

public class RockCollider : MonoBehaviour {

	public RockInfo _rockInfo;
	void OnTriggerEnter(Collider col)
	{
		if( _rockInfo.bReviveFlag == true )
		{
			if( col.CompareTag("BUILD") || col.CompareTag("CAMPFIRE") )
			{
				transform.parent.gameObject.SetActive( false );
			}
		}
	}
}
