// Stand-in for UnityEngine.Physics: casts are answered by the host's oracles (Host.RayHit, Host.BoxCastHit), not simulated.
namespace UnityEngine
{
	public static class Physics
	{
		internal static bool Hittable(Collider c) => c != null && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy;

		static bool Fill(Collider c, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			if (!Hittable(c)) return false;
			hit.m_Collider = c;
			return true;
		}

		/// <summary>A screen ray: the pending Host.Tap target wins, else Host.RayHit answers.</summary>
		static bool Cast(Ray ray, out RaycastHit hit, bool screenRay)
		{
			Collider c = screenRay && Host.s_TapCollider != null ? Host.s_TapCollider : Host.RayHit?.Invoke(ray);
			return Fill(c, out hit);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Cast(ray, out hitInfo, true);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Cast(new Ray(origin, direction), out hitInfo, false);

		public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance)
			=> Fill(Host.BoxCastHit?.Invoke(center, direction), out hitInfo);
	}
}
