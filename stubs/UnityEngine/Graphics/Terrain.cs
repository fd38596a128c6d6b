// Stand-in for UnityEngine's Terrain, TerrainData and SplatPrototype: a height grid, splat layers and their alphamaps.
using System;

namespace UnityEngine
{
	public sealed class SplatPrototype
	{
		public Texture2D texture { get; set; }
		public Vector2 tileSize { get; set; } = new Vector2(15f, 15f);
		public Vector2 tileOffset { get; } = new Vector2(0f, 0f);
	}

	public sealed class TerrainData : Object
	{
		int res = 33, alphaRes = 16;
		float[,] heights = new float[33, 33];
		float[,,] alpha = new float[16, 16, 0];
		SplatPrototype[] splats = new SplatPrototype[0];

		public TerrainData() { name = ""; }

		public Vector3 size { get; set; } = new Vector3(1000f, 600f, 1000f);

		// Unity rounds the resolution to 2^n+1 from 33 up; the stand-in keeps small grids (3, 5, ...) for tests. Heights are cleared.
		public int heightmapResolution { get => res; set { res = Math.Max(2, value); heights = new float[res, res]; } }

		public void SetHeights(int xBase, int yBase, float[,] heights)
		{
			for (int y = 0; y < heights.GetLength(0); y++)
				for (int x = 0; x < heights.GetLength(1); x++) this.heights[yBase + y, xBase + x] = Mathf.Clamp01(heights[y, x]);
		}

		// Bilinear between heightmap samples at normalised (x, y), clamped to the terrain; in world units.
		public float GetInterpolatedHeight(float x, float y)
		{
			float fx = Mathf.Clamp01(x) * (res - 1), fy = Mathf.Clamp01(y) * (res - 1);
			int x0 = Math.Min((int)fx, res - 2), y0 = Math.Min((int)fy, res - 2);
			float tx = fx - x0, ty = fy - y0;
			float h0 = heights[y0, x0] + (heights[y0, x0 + 1] - heights[y0, x0]) * tx;
			float h1 = heights[y0 + 1, x0] + (heights[y0 + 1, x0 + 1] - heights[y0 + 1, x0]) * tx;
			return (h0 + (h1 - h0) * ty) * size.y;
		}

		public SplatPrototype[] splatPrototypes
		{
			get => (SplatPrototype[])splats.Clone();
			set { splats = value == null ? new SplatPrototype[0] : (SplatPrototype[])value.Clone(); ResetAlphamaps(); }
		}

		// Layer 0 is fully weighted wherever the alphamap is reset (new size or new layer count).
		void ResetAlphamaps()
		{
			alpha = new float[alphaRes, alphaRes, splats.Length];
			if (splats.Length > 0) for (int y = 0; y < alphaRes; y++) for (int x = 0; x < alphaRes; x++) alpha[y, x, 0] = 1f;
		}

		public int alphamapResolution { get => alphaRes; set { alphaRes = Math.Max(1, value); ResetAlphamaps(); } }
		public int alphamapWidth => alphaRes;
		public int alphamapHeight => alphaRes;

		// Indexed [y, x, layer] as in Unity.
		public float[,,] GetAlphamaps(int x, int y, int width, int height)
		{
			int n = splats.Length;
			float[,,] r = new float[height, width, n];
			for (int j = 0; j < height; j++) for (int i = 0; i < width; i++) for (int k = 0; k < n; k++) r[j, i, k] = alpha[y + j, x + i, k];
			return r;
		}
		public void SetAlphamaps(int x, int y, float[,,] map)
		{
			if (map.GetLength(2) != splats.Length) throw new ArgumentException("X or Y base out of bounds. Setting up to " + map.GetLength(2) + " layers but only " + splats.Length + " splat prototypes exist");
			for (int j = 0; j < map.GetLength(0); j++) for (int i = 0; i < map.GetLength(1); i++) for (int k = 0; k < map.GetLength(2); k++) alpha[y + j, x + i, k] = map[j, i, k];
		}
	}

	public sealed class Terrain : Behaviour
	{
		public TerrainData terrainData { get; set; }

		// Height at a world x,z (clamped to the terrain), relative to the terrain's own height; the terrain is never rotated or scaled.
		public float SampleHeight(Vector3 worldPosition)
		{
			if (terrainData == null) return 0f;
			Vector3 p = worldPosition - transform.position, s = terrainData.size;
			return terrainData.GetInterpolatedHeight(s.x != 0f ? p.x / s.x : 0f, s.z != 0f ? p.z / s.z : 0f);
		}
	}
}
