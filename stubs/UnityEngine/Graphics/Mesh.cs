// Stand-in for UnityEngine's Mesh, CombineInstance and BoneWeight: vertex channels, submeshes, normals and combining on the CPU.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Empty here: Unity's BoneWeight carries four bone indices and four weights, none of which
	/// exist, so no skinning data can be expressed.
	/// </summary>
	public struct BoneWeight
	{
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		/// <summary>
		/// Get-only with no constructor to set it, so it is always 0 here; Unity lets callers set
		/// it, and CombineMeshes then takes that submesh's indices.
		/// </summary>
		public int subMeshIndex { get; }
		public Matrix4x4 transform { get; set; }
	}

	public sealed class Mesh : Object
	{
		// Arrays are replaced, never changed in place, so a shallow copy of a mesh stays independent.
		Vector3[] verts = new Vector3[0], norms = new Vector3[0];
		Vector4[] tans = new Vector4[0];
		Color[] cols = new Color[0];
		Vector4[][] uvs = { new Vector4[0], new Vector4[0], new Vector4[0], new Vector4[0] };
		BoneWeight[] weights = new BoneWeight[0];
		Matrix4x4[] poses = new Matrix4x4[0];
		int[][] subs = { new int[0] };
		/// <summary>
		/// Never set to false, so isReadable is always true and the "Not allowed to access" branch
		/// in Get never runs; in Unity a mesh imported without Read/Write enabled is unreadable.
		/// </summary>
		bool readable = true;

		public Mesh() { name = ""; }

		public bool isReadable => readable;
		public int vertexCount => verts.Length;

		T[] Get<T>(T[] a, string what)
		{
			if (!readable) { Debug.LogError("Not allowed to access " + what + " on mesh '" + name + "' (isReadable is false; Read/Write must be enabled in import settings)"); return new T[0]; }
			return (T[])a.Clone();
		}

		// Unity: a per-vertex array must match the vertex count; null or empty removes the channel.
		T[] Set<T>(T[] value, string what, T[] old)
		{
			if (value == null || value.Length == 0) return new T[0];
			if (value.Length != verts.Length) { Debug.LogError("Mesh." + what + " is out of bounds. The supplied array needs to be the same size as the Mesh.vertices array."); return old; }
			return (T[])value.Clone();
		}

		static T[] Resize<T>(T[] a, int n) { if (a.Length == 0) return a; Array.Resize(ref a, n); return a; }

		public Vector3[] vertices
		{
			get => Get(verts, "vertices");
			set
			{
				value = value ?? new Vector3[0];
				if (value.Length != verts.Length)
				{
					norms = Resize(norms, value.Length); tans = Resize(tans, value.Length); cols = Resize(cols, value.Length); weights = Resize(weights, value.Length);
					uvs = Array.ConvertAll(uvs, a => Resize(a, value.Length));
				}
				verts = (Vector3[])value.Clone();
			}
		}
		public Vector3[] normals { get => Get(norms, "normals"); set => norms = Set(value, "normals", norms); }
		public Vector4[] tangents { get => Get(tans, "tangents"); set => tans = Set(value, "tangents", tans); }
		public Color[] colors { get => Get(cols, "colors"); set => cols = Set(value, "colors", cols); }
		public BoneWeight[] boneWeights { get => Get(weights, "boneWeights"); set => weights = Set(value, "boneWeights", weights); }
		public Matrix4x4[] bindposes { get => Get(poses, "bindposes"); set => poses = value == null ? new Matrix4x4[0] : (Matrix4x4[])value.Clone(); }
		public Vector2[] uv { get => GetUV2(0); set => SetUV2(0, value); }
		public Vector2[] uv2 { get => GetUV2(1); set => SetUV2(1, value); }
		/// <summary>
		/// uv3 and uv4 can only be read here (empty unless SetUVs fills channel 2 or 3); Unity also
		/// gives them setters.
		/// </summary>
		public Vector2[] uv3 { get => GetUV2(2); }
		public Vector2[] uv4 { get => GetUV2(3); }

		Vector2[] GetUV2(int ch) => Array.ConvertAll(Get(uvs[ch], "uv"), v => new Vector2(v.x, v.y));
		void SetUV2(int ch, Vector2[] value) => SetUV(ch, Set(value == null ? null : Array.ConvertAll(value, v => new Vector4(v.x, v.y, 0f, 0f)), "uv", uvs[ch]));
		void SetUV(int ch, Vector4[] a) { uvs = (Vector4[][])uvs.Clone(); uvs[ch] = a; }

		public void GetUVs(int channel, List<Vector4> uvs) { uvs.Clear(); uvs.AddRange(Get(this.uvs[channel], "uv")); }
		public void SetUVs(int channel, List<Vector4> uvs) => SetUV(channel, Set(uvs?.ToArray(), "uv", this.uvs[channel]));

		public int subMeshCount
		{
			get => subs.Length;
			set
			{
				if (value < 0) { Debug.LogError("Mesh.subMeshCount can't be negative"); return; }
				int[][] n = new int[value][];
				for (int i = 0; i < value; i++) n[i] = i < subs.Length ? subs[i] : new int[0];
				subs = n;
			}
		}

		bool Valid(int[] t)
		{
			if (t.Length % 3 != 0) { Debug.LogError("Failed setting triangles. The number of supplied triangle indices must be a multiple of 3."); return false; }
			foreach (int i in t)
				if (i < 0 || i >= verts.Length) { Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices. IndexCount: " + t.Length + ", VertexCount: " + verts.Length); return false; }
			return true;
		}

		// Getting concatenates every submesh; setting makes one submesh (as in Unity).
		public int[] triangles
		{
			get { var all = new List<int>(); foreach (int[] s in subs) all.AddRange(s); return readable ? all.ToArray() : Get(new int[0], "triangles"); }
			set { value = value ?? new int[0]; if (Valid(value)) subs = new int[][] { (int[])value.Clone() }; }
		}

		public int[] GetTriangles(int submesh)
		{
			if (submesh < 0 || submesh >= subs.Length) { Debug.LogError("Failed getting triangles. Submesh index is out of bounds."); return new int[0]; }
			return Get(subs[submesh], "triangles");
		}
		public void SetTriangles(int[] triangles, int submesh)
		{
			if (submesh < 0 || submesh >= subs.Length) { Debug.LogError("Failed setting triangles. Submesh index is out of bounds."); return; }
			triangles = triangles ?? new int[0];
			if (!Valid(triangles)) return;
			int[][] n = (int[][])subs.Clone(); n[submesh] = (int[])triangles.Clone(); subs = n;
		}

		// Drops all vertex data and triangles; the name stays.
		public void Clear() => Clear(true);
		/// <summary>
		/// keepVertexLayout is ignored, so every channel and submesh is emptied either way; in
		/// Unity the flag only decides whether the vertex attribute layout survives, and the data
		/// is cleared in both cases.
		/// </summary>
		public void Clear(bool keepVertexLayout)
		{
			verts = new Vector3[0]; norms = new Vector3[0]; tans = new Vector4[0]; cols = new Color[0]; weights = new BoneWeight[0];
			uvs = new Vector4[][] { new Vector4[0], new Vector4[0], new Vector4[0], new Vector4[0] };
			subs = new int[][] { new int[0] };
		}

		/// <summary>
		/// Empty body, and there is no bounds property here; Unity recomputes the mesh's bounding
		/// box from its vertices.
		/// </summary>
		public void RecalculateBounds() { }

		// Per vertex index: the normalised sum of the (area-weighted) face normals Cross(v1-v0, v2-v0) of every triangle using it.
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[verts.Length];
			foreach (int[] s in subs)
				for (int i = 0; i + 2 < s.Length; i += 3)
				{
					Vector3 f = Vector3.Cross(verts[s[i + 1]] - verts[s[i]], verts[s[i + 2]] - verts[s[i]]);
					n[s[i]] += f; n[s[i + 1]] += f; n[s[i + 2]] += f;
				}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			norms = n;
		}

		// Appends every instance's vertices (through its matrix) and the indices of its subMeshIndex submesh; null meshes are skipped.
		// A channel that some meshes lack is filled with white (colours) or zero.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			var list = new List<CombineInstance>();
			foreach (CombineInstance ci in combine)
				if (ci.mesh == null) Debug.LogError("Combine mesh instance " + list.Count + " is null");
				else list.Add(ci);
			bool hasN = false, hasT = false, hasC = false; bool[] hasUV = new bool[4];
			foreach (CombineInstance ci in list)
			{
				Mesh m = ci.mesh;
				hasN |= m.norms.Length > 0; hasT |= m.tans.Length > 0; hasC |= m.cols.Length > 0;
				for (int c = 0; c < 4; c++) hasUV[c] |= m.uvs[c].Length > 0;
			}
			var v = new List<Vector3>(); var n = new List<Vector3>(); var t = new List<Vector4>(); var col = new List<Color>();
			var uv = new List<Vector4>[] { new List<Vector4>(), new List<Vector4>(), new List<Vector4>(), new List<Vector4>() };
			var outSubs = new List<List<int>>();
			foreach (CombineInstance ci in list)
			{
				Mesh m = ci.mesh; Matrix4x4 x = ci.transform; int baseIndex = v.Count;
				for (int i = 0; i < m.verts.Length; i++)
				{
					v.Add(useMatrices ? x.MultiplyPoint3x4(m.verts[i]) : m.verts[i]);
					if (hasN) n.Add(m.norms.Length == 0 ? Vector3.zero : useMatrices ? NormalThrough(x, m.norms[i]) : m.norms[i]);
					if (hasT)
					{
						Vector4 tan = m.tans.Length == 0 ? Vector4.zero : m.tans[i];
						if (useMatrices && m.tans.Length > 0) { Vector3 d = x.MultiplyVector(new Vector3(tan.x, tan.y, tan.z)).normalized; tan = new Vector4(d.x, d.y, d.z, tan.w); }
						t.Add(tan);
					}
					if (hasC) col.Add(m.cols.Length == 0 ? Color.white : m.cols[i]);
					for (int c = 0; c < 4; c++) if (hasUV[c]) uv[c].Add(m.uvs[c].Length == 0 ? Vector4.zero : m.uvs[c][i]);
				}
				int si = ci.subMeshIndex < m.subs.Length ? ci.subMeshIndex : 0;
				if (!mergeSubMeshes || outSubs.Count == 0) outSubs.Add(new List<int>());
				foreach (int i in m.subs[si]) outSubs[outSubs.Count - 1].Add(i + baseIndex);
			}
			Clear();
			verts = v.ToArray(); norms = n.ToArray(); tans = t.ToArray(); cols = col.ToArray();
			uvs = Array.ConvertAll(uv, l => l.ToArray());
			subs = outSubs.Count == 0 ? new int[][] { new int[0] } : outSubs.ConvertAll(s => s.ToArray()).ToArray();
			RecalculateBounds();
		}

		// Normals go through the inverse transpose of the upper 3x3, i.e. the cofactor matrix (sign-corrected by the determinant).
		static Vector3 NormalThrough(Matrix4x4 m, Vector3 n)
		{
			float c00 = m.m11 * m.m22 - m.m12 * m.m21, c01 = m.m12 * m.m20 - m.m10 * m.m22, c02 = m.m10 * m.m21 - m.m11 * m.m20;
			float c10 = m.m02 * m.m21 - m.m01 * m.m22, c11 = m.m00 * m.m22 - m.m02 * m.m20, c12 = m.m01 * m.m20 - m.m00 * m.m21;
			float c20 = m.m01 * m.m12 - m.m02 * m.m11, c21 = m.m02 * m.m10 - m.m00 * m.m12, c22 = m.m00 * m.m11 - m.m01 * m.m10;
			float det = m.m00 * c00 + m.m01 * c01 + m.m02 * c02;
			Vector3 r = new Vector3(c00 * n.x + c01 * n.y + c02 * n.z, c10 * n.x + c11 * n.y + c12 * n.z, c20 * n.x + c21 * n.y + c22 * n.z);
			return (det < 0f ? r * -1f : r).normalized;
		}
	}
}
