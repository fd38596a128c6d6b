using UnityEngine;

public class AnimalInfo : MonoBehaviour {

	public int				hp;
	public Collider			_collider;
	public AnimalAI			_animalAI;

}
