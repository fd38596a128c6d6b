// Stand-in for UnityEngine.Bounds: axis-aligned box stored as center and extents.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Bounds
	{
		Vector3 m_Center, m_Extents;

		public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

		public Vector3 center { get => m_Center; set => m_Center = value; }
		public Vector3 extents { get => m_Extents; set => m_Extents = value; }

		public override bool Equals(object o) => o is Bounds b && center.Equals(b.center) && extents.Equals(b.extents);
		public override int GetHashCode() => center.GetHashCode() ^ (extents.GetHashCode() << 2);
		public override string ToString() => string.Format("Center: {0}, Extents: {1}", m_Center, m_Extents);
	}
}
