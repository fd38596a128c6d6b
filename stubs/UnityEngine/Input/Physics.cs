// Stand-in for UnityEngine.Physics: casts are answered by the host's oracles (Host.RayHit, Host.BoxCastHit), not simulated.
namespace UnityEngine
{
	public static class Physics
	{
		internal static bool Hittable(Collider c) => c != null && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy;

		static bool Fill(Collider c, Vector3 origin, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			if (!Hittable(c)) return false;
			hit.m_Collider = c;
			hit.point = c.transform.position;
			hit.distance = Vector3.Distance(origin, hit.point);
			hit.normal = -(hit.point - origin).normalized;
			return true;
		}

		/// <summary>A screen ray: the pending Host.Tap target wins, else Host.RayHit answers.</summary>
		static bool Cast(Ray ray, out RaycastHit hit, bool screenRay)
		{
			Collider c = screenRay && Host.s_TapCollider != null ? Host.s_TapCollider : Host.RayHit?.Invoke(ray);
			return Fill(c, ray.origin, out hit);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Cast(ray, out hitInfo, true);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Cast(new Ray(origin, direction), out hitInfo, false);

		public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance)
			=> Fill(Host.BoxCastHit?.Invoke(center, direction), center, out hitInfo);
	}
}
