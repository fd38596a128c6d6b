// Stand-in for UnityEngine.Collider, BoxCollider, CapsuleCollider and Collision: state only, no shapes are tested.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
	}

	/// <summary>What OnCollisionEnter/Exit receive: the other object's collider.</summary>
	public class Collision
	{
		readonly Collider m_Collider;

		public Collision(Collider other) { m_Collider = other; }

		public Collider collider => m_Collider;
		public GameObject gameObject => m_Collider != null ? m_Collider.gameObject : null;
	}
}
