/*
 * Exposes a pooled object's label and sprite for ObjectPool's methods.
 */
using UnityEngine;

public class pool_child : MonoBehaviour {

	public UILabel lbl_chilText;
	public UISprite sprite_Image;
}
