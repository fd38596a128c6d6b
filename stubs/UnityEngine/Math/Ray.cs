// Stand-in for UnityEngine.Ray and RaycastHit: a ray (direction kept normalised) and the answer a cast fills in.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Ray
	{
		Vector3 m_Origin, m_Direction;

		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

		public override string ToString() => string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction);
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;
		public Collider collider => m_Collider;
	}
}
