/*
 * Brings a depleted rock back after a delay that depends on ItemIndex: it re-enables the renderer
 * and collider, restores hp from a five-entry table, and raises bReviveFlag for two seconds.
 */
using UnityEngine;

public class RockInfo : MonoBehaviour {

	public Collider			_collider;
	public Outline			_outLine;
	public MeshRenderer		_meshRenderer;
	private int[]			maxHp = new int[] {42, 52, 65, 81, 101};
	public int				hp;
	public int				ItemIndex;
	
	//재시작용
	public bool				bReviveFlag;

	public void ReviveObject()
	{
		// ItemIndex 6011 to 6015 selects the tier. For example, 6013 waits 135 + 2*17 = 169 s and
		// then gets hp 65.
		float reviveTime = 135 + (ItemIndex - 6011) * 17;
		Invoke("_reviveObject", reviveTime);
	}
	
	void _reviveObject()
	{
		_meshRenderer.enabled = true;
		_collider.enabled = true;
		hp = maxHp[ItemIndex - 6011];
		bReviveFlag = true;
		Invoke("EndReviveFlag", 2f);
	}

	public void EndReviveFlag ()
	{
		bReviveFlag = false;
	}
}
