/*
 * Respawns a felled tree. ReviveObject sinks the tree out of view and schedules restoration 150 s
 * later, which resets position, rotation and hp to 36. For two seconds after restoring, a trigger
 * overlap with BUILD or CAMPFIRE deactivates the tree.
 */
using UnityEngine;
using System.Collections;

public class TreeInfo : MonoBehaviour
{
	public enum TREE_TYPE
	{
		NONE,
		APPLE,
		COCONUT,
		BRANCH,
		BIGTREE
	}
	
	public TREE_TYPE _TREE_TYPE ;
	
	public Collider		_collider;
	public Outline		_outLine;
	public TweenRotation _tweenRotation;
	public TweenRotation _tweenBounce;
	
	public int				hp;
	private int				maxHp = 36;
	public Transform		_transform;
	public Vector3			v3_StartPosition;
	
	//재시작용
	bool				bReviveFlag;
	
	public void ReviveObject()
	{
		// Captured before hideObject moves the tree, so that restoring puts it back where it
		// stood.
		v3_StartPosition = _transform.localPosition;
		
		StartCoroutine( hideObject() );
		float reviveTime = 180f - 30f;
		Invoke("_reviveObject", reviveTime);
	}
	
	void _reviveObject()
	{
		_collider.enabled = true;
		_transform.localPosition = v3_StartPosition;
		_transform.localEulerAngles = Vector3.zero;
		hp = maxHp;
		bReviveFlag = true;
		Invoke("EndReviveFlag", 2f);
	}

	void EndReviveFlag ()
	{
		bReviveFlag = false;
	}

	IEnumerator hideObject()
	{
		// Waits 6.3 s, then sinks 3.7 units per second until the local y drops below -50.
		yield return new WaitForSeconds(6.3f);
		while( _transform.localPosition.y >= -50f )
		{
			_transform.localPosition -= new Vector3(0,Time.deltaTime * 3.7f, 0);
			yield return null;
		}
		StopCoroutine( hideObject() );
	}

	void OnTriggerEnter(Collider col)
	{
		if( bReviveFlag == true )
		{
			if( col.CompareTag("BUILD") || col.CompareTag("CAMPFIRE") )
			{
				_collider.enabled = false;
				gameObject.SetActive( false );
			}
		}
		
		
	}
}
