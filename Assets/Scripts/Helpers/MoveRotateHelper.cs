/*
 * Rotate turns a transform toward a 2D drag from startPoint to position, adds the main camera's
 * yaw, and copies the angles onto the player's base transform. Move shifts a transform along world
 * z.
 */
using UnityEngine;

namespace Assets.Scripts.Helpers
{
	public class MoveRotateHelper
	{
		public void Rotate(Transform t, Vector3 position, Vector3 startPoint)
		{
			Vector3 relative = (position - startPoint);
			// The drag's y becomes forward z and height is flattened, e.g. a drag of (0,10) first
			// faces +z.
			relative.z = relative.y;
			relative.y = 0;

			Quaternion rotation = Quaternion.LookRotation(relative);
			t.localRotation = rotation;
			// Adding the camera's yaw makes the facing follow the camera; the extra 180 degrees
			// reverses it.
			t.localEulerAngles = new Vector3(t.localEulerAngles.x, t.localEulerAngles.y + Camera.main.transform.eulerAngles.y + 180.0f, t.localEulerAngles.z);

			// Описание поворота героя, в зависимости от поворота джойстика
			MyCharacter._myCharacter._baseCharacterTransform.localEulerAngles = t.localEulerAngles;
		}

		public void Move(int ammount, Transform t)
		{
			t.position = new Vector3(t.position.x, t.position.y, t.position.z + ammount);
		}
	}
}
