using UnityEngine;

public class PlayerFollow : MonoBehaviour {
	public Transform _player;
	public Transform _player_child;

	private Transform this_Transform = null;
	// Use this for initialization
	void Start () 
	{
		this_Transform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		this_Transform.localPosition = _player.localPosition;
		this_Transform.localEulerAngles = _player_child.localEulerAngles;
	}
}
