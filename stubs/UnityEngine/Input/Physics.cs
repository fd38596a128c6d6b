// Stand-in for UnityEngine.Physics: casts are answered by the host's oracles (Host.RayHit, Host.BoxCastHit), not simulated.
namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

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

		public static bool Raycast(Ray ray) => Cast(ray, out _, true);
		public static bool Raycast(Ray ray, float maxDistance) => Cast(ray, out _, true);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray, out hitInfo, true);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Cast(ray, out hitInfo, true);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Cast(ray, out hitInfo, true);
		public static bool Raycast(Vector3 origin, Vector3 direction) => Cast(new Ray(origin, direction), out _, false);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Cast(new Ray(origin, direction), out _, false);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Cast(new Ray(origin, direction), out hitInfo, false);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Cast(new Ray(origin, direction), out hitInfo, false);

		public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance)
			=> Fill(Host.BoxCastHit?.Invoke(center, direction), center, out hitInfo);
		public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo)
			=> BoxCast(center, halfExtents, direction, out hitInfo, Quaternion.identity, float.PositiveInfinity);
	}
}
