/*
 * Moves toward t_player at fMoveSpeed units per second, copying t_PlayerChild's local yaw, and
 * deactivates itself within 0.65 units. index 0 runs this in LateUpdate, 1 in Update, any other
 * value never.
 */
using UnityEngine;

public class ShadowMotion : MonoBehaviour {
	public int index;

	public Transform t_player;
	public Transform t_PlayerChild;
	private Transform _transform;
	private Vector3 a_direction;
	public float fMoveSpeed = 0f;
	private float fCurrentDis = 0f;
	private float fMinDis = 0.65f;

	void Awake()
	{
		_transform = transform;
	}

	void LateUpdate()
	{
		if(index == 0)
		{
			updateShadow();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(index == 1)
		{
			updateShadow();
		}
	}

	private void updateShadow()
	{
		fCurrentDis = Vector3.Distance(t_player.position,_transform.position);
		if(fCurrentDis > fMinDis)
		{
			a_direction = Vector3.Normalize(t_player.position - _transform.position);
			// Speed 2 over a 0.02 s frame moves 0.04 units.
			_transform.position += (a_direction * fMoveSpeed * Time.deltaTime);
			_transform.localEulerAngles = new Vector3(_transform.localEulerAngles.x, t_PlayerChild.localEulerAngles.y,0f);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
