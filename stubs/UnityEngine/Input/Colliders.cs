// Stand-in for UnityEngine.Collider, BoxCollider, CapsuleCollider and Collision: state only, no shapes are tested.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds => new Bounds(transform.localToWorldMatrix.MultiplyPoint3x4(center), Vector3.Scale(size, transform.lossyScale));
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
	}

	/// <summary>What OnCollisionEnter/Exit receive: the other object's collider.</summary>
	public class Collision
	{
		readonly Collider m_Collider;

		public Collision(Collider other) { m_Collider = other; }

		public Collider collider => m_Collider;
		public GameObject gameObject => m_Collider != null ? m_Collider.gameObject : null;
		public Transform transform => m_Collider != null ? m_Collider.transform : null;
		public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
	}
}
