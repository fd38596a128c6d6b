// The low-poly library's jobs L1-L4 (shared/JOBS.md) on the engine stand-in.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using VacuumShaders.LowPolyMeshGenerator;
using Xunit;
using Info = VacuumShaders.LowPolyMeshGenerator.LowPolyMeshGenerator.CONVERTION_INFO;

/// <summary>
/// Runs the low-poly generator on small hand-built meshes, textures and terrains. The tests cover
/// flattening a mesh and baking colour from its texture and tint, combining a group of meshes, and
/// cutting a terrain into chunks. They also check that the chunk loader welds the seams back. Each
/// test builds its input with Tex, MeshObject, Quads and MakeTerrain and calls one entry point. It
/// then checks vertex counts, names, the returned info codes, sampled colours through Near, and
/// whether the source transforms were left alone.
/// </summary>
[Collection("Engine")]
public class LowPolyTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own host directory under
	/// the temp folder.
	/// </summary>
	public LowPolyTests() { Host.Reset(Path.Combine(Path.GetTempPath(), "lowpoly-tests-" + Guid.NewGuid().ToString("N"))); }

	/// <summary>
	/// Sums the absolute differences of the four channels and accepts anything under 0.001, so
	/// rounding in baked colours passes while a real mismatch fails.
	/// </summary>
	static void Near(Color want, Color got) => Assert.True(Mathf.Abs(want.r - got.r) + Mathf.Abs(want.g - got.g) + Mathf.Abs(want.b - got.b) + Mathf.Abs(want.a - got.a) < 1e-3f, $"want {want}, got {got}");

	static Texture2D Tex(int w, int h, Func<int, int, Color> f)
	{
		Texture2D t = new Texture2D(w, h);
		Color[] px = new Color[w * h];
		// Pixels are stored row by row at index y*w+x, so f receives the column first and then the
		// row.
		for (int y = 0; y < h; y++) for (int x = 0; x < w; x++) px[y * w + x] = f(x, y);
		t.SetPixels(px); t.Apply();
		return t;
	}

	static GameObject MeshObject(string name, Mesh mesh, params Material[] materials)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		go.AddComponent<MeshRenderer>().sharedMaterials = materials;
		return go;
	}

	// Unit quads in the xz plane facing up (4 vertices, uv 0..1), in `sub` submeshes of `quads` quads each.
	static Mesh Quads(string name, int subs, int quads)
	{
		int n = subs * quads;
		Mesh m = new Mesh { name = name };
		// Quad q uses corners (q,0,0), (q,0,1), (q+1,0,1) and (q+1,0,0), so the quads sit side by
		// side along x.
		m.vertices = Enumerable.Range(0, n).SelectMany(q => new[] { new Vector3(q, 0, 0), new Vector3(q, 0, 1), new Vector3(q + 1, 0, 1), new Vector3(q + 1, 0, 0) }).ToArray();
		m.uv = Enumerable.Range(0, n).SelectMany(q => new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) }).ToArray();
		m.subMeshCount = subs;
		for (int s = 0; s < subs; s++)
			m.SetTriangles(Enumerable.Range(s * quads, quads).SelectMany(q => new[] { 4 * q, 4 * q + 1, 4 * q + 2, 4 * q, 4 * q + 2, 4 * q + 3 }).ToArray(), s);
		m.RecalculateNormals();
		return m;
	}

	static Terrain MakeTerrain()
	{
		TerrainData d = new TerrainData { heightmapResolution = 3, size = new Vector3(2f, 10f, 2f) };
		// Each row runs 0, 0.5, 1 across x over a height of 10, so the terrain's top vertex
		// reaches y 10.
		d.SetHeights(0, 0, new float[,] { { 0f, 0.5f, 1f }, { 0f, 0.5f, 1f }, { 0f, 0.5f, 1f } });
		d.splatPrototypes = new[]
		{
			new SplatPrototype { texture = Tex(2, 2, (x, y) => Color.red), tileSize = Vector2.one },
			new SplatPrototype { texture = Tex(2, 2, (x, y) => Color.blue), tileSize = Vector2.one },
		};
		d.alphamapResolution = 2;
		// Two layers on a 2x2 alphamap: the x 0 column is all layer 0 (red) and the x 1 column all
		// layer 1 (blue).
		d.SetAlphamaps(0, 0, new float[,,] { { { 1f, 0f }, { 0f, 1f } }, { { 1f, 0f }, { 0f, 1f } } });
		GameObject go = new GameObject("My.Terrain");
		// The offset position lets tests check that the generator puts the terrain back where it
		// was.
		go.transform.position = new Vector3(10f, 5f, 20f);
		Terrain t = go.AddComponent<Terrain>();
		t.terrainData = d;
		return t;
	}

	/// <summary>
	/// A 2x2 grid of chunks, 3x3 vertices each, with Hard sampling.
	/// </summary>
	static Mesh[] Chunks(Terrain t) => LowPolyMeshGenerator.GenerateLowPolyTerrain(t, out _, out _, new LowPolyTerrainOptions
		{ chunkCountHorizontal = 2, chunkCountVertical = 2, vertexCountHorizontal = 3, vertexCountVertical = 3, samplingType = LowPolyTerrainOptions.SAMPLING_TYPE.Hard });

	[Fact]
	public void L1_GenerateLowPolyMesh_FlattensAndBakesTextureAndTint()
	{
		Material m0 = new Material((Shader)null) { name = "M0" };
		m0.SetTexture("_MainTex", Tex(4, 4, (x, y) => x < 2 ? Color.red : Color.blue));
		m0.SetColor("_Color", Color.white);
		Material m1 = new Material((Shader)null) { name = "M1" };
		m1.SetColor("_Color", Color.green);
		// Two submeshes of one quad each: m0 carries the red/blue texture under a white tint, and
		// m1 has only a green tint and no texture.
		GameObject go = MeshObject("Cube", Quads("Cube.01", 2, 1), m0, m1);

		Mesh low = LowPolyMeshGenerator.GenerateLowPolyMesh(go.GetComponent<Renderer>(), out var codes, out _,
			new LowPolyMeshOptions { colorName = "_Color", samplingType = LowPolyMeshOptions.SAMPLING_TYPE.Hard });

		// Every triangle gets its own three vertices, so 2 quads x 2 triangles x 3 gives 12, all
		// in one submesh. The dot is dropped from the mesh name.
		Assert.Equal(12, low.vertexCount);
		Assert.Equal(1, low.subMeshCount);
		Assert.Equal("Cube01", low.name);
		// Only m1 lacks a texture, so exactly one code comes back.
		Assert.Equal(new[] { Info.Material_Has_No_Variable_Texture }, codes);
		// Triangle (0,1,2) has its UV centroid at (1/3, 2/3): texels 1 (red) and 2 (blue) mixed 2:1; triangle (0,2,3) at (2/3, 1/3): blue.
		Color[] c = low.colors;
		Near(new Color(2f / 3f, 0f, 1f / 3f), c[0]);
		Near(Color.blue, c[3]);
		// Vertices from 6 on belong to the second submesh's quad and take its green tint.
		foreach (Color g in c.Skip(6)) Near(Color.green, g);
		// With Hard sampling the three vertices of each triangle share one colour.
		Assert.True(Enumerable.Range(0, 4).All(t => c[3 * t] == c[3 * t + 1] && c[3 * t] == c[3 * t + 2]));

		// Mipmap option on a texture without mips, vertex alpha on a mesh without colours: the material keeps its texture, alpha reads white.
		Texture2D plain = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		m0.SetTexture("_MainTex", plain);
		low = LowPolyMeshGenerator.GenerateLowPolyMesh(go.GetComponent<Renderer>(), out _, out _, new LowPolyMeshOptions { texture_1_useMipmap = true, alpha = LowPolyMeshOptions.ALPHA.VertexAlpha });
		// Unity's == on an object is also true once the object is destroyed, so this checks the
		// texture still exists.
		Assert.False(plain == null);
		Assert.Equal(1f, low.colors[0].a);
	}

	[Fact]
	public void L1_BlockedInput_RendererWithoutMesh_GivesNullAndReason()
	{
		GameObject go = new GameObject("NoMesh");
		go.AddComponent<MeshFilter>();
		Renderer r = go.AddComponent<MeshRenderer>();

		// Even with null options, a renderer without a mesh returns its reason code and a line
		// naming the object.
		Mesh low = LowPolyMeshGenerator.GenerateLowPolyMesh(r, out var codes, out var lines, null);

		Assert.Null(low);
		Assert.Equal(new[] { Info.Mesh_Is_Null }, codes);
		Assert.Equal(new[] { "(NoMesh) has no mesh." }, lines);
	}

	[Fact]
	public void L2_CanBeMeshesCombined_And_GenerateLowPolyMeshesAndThenCombine()
	{
		Material red = new Material((Shader)null);
		red.SetTexture("_MainTex", Tex(2, 2, (x, y) => Color.red));
		GameObject group = new GameObject("Group");
		group.transform.position = new Vector3(100f, 0f, 0f);
		GameObject a = MeshObject("A", Quads("quadA", 1, 1), red), b = MeshObject("B", Quads("quadB", 1, 1), red);
		a.transform.SetParent(group.transform, false);
		b.transform.SetParent(group.transform, false);
		// B sits 2 to the right of A inside a group at x 100. The combined mesh keeps coordinates
		// relative to the group, so x runs from 0 to 3 and the group itself stays put.
		b.transform.localPosition = new Vector3(2f, 0f, 0f);

		Assert.Equal(LowPolyMeshGenerator.COMBINE_INFO.OK, LowPolyMeshGenerator.CanBeMeshesCombined(group.transform));
		Mesh m = LowPolyMeshGenerator.GenerateLowPolyMeshesAndThenCombine(group.transform, out var codes, out _, new LowPolyMeshOptions());

		// Two flattened quads of 6 vertices each make 12, and the combined mesh takes the first
		// child's mesh name.
		Assert.Equal(12, m.vertexCount);
		Assert.Equal(1, m.subMeshCount);
		Assert.Equal("quadA", m.name);
		Assert.Equal(new[] { Info.Ok, Info.Ok }, codes);
		Assert.Equal(0f, m.vertices.Min(v => v.x), 4);
		Assert.Equal(3f, m.vertices.Max(v => v.x), 4);
		foreach (Color c in m.colors) Near(Color.red, c);
		Assert.True(group.transform.position == new Vector3(100f, 0f, 0f));

		// 43,344 vertices in all, but 65,016 once flattened: over the limit.
		MeshObject("C", Quads("quadC", 1, 10834), red).transform.SetParent(group.transform, false);
		// The check counts six vertices per flattened quad, not the four the source quads store.
		Assert.Equal(LowPolyMeshGenerator.COMBINE_INFO.VertexCountLimitExceeded, LowPolyMeshGenerator.CanBeMeshesCombined(group.transform));
	}

	[Fact]
	public void L3_GenerateLowPolyTerrain_WholeAndInChunks()
	{
		Terrain t = MakeTerrain();

		Mesh[] one = LowPolyMeshGenerator.GenerateLowPolyTerrain(t, out _, out _, new LowPolyTerrainOptions
			{ vertexCountHorizontal = 3, vertexCountVertical = 3, samplingType = LowPolyTerrainOptions.SAMPLING_TYPE.Hard });
		Assert.Single(one);
		// 3x3 vertices make 2x2 cells of two triangles each, and three vertices per triangle gives
		// 24.
		Assert.Equal(24, one[0].vertexCount);
		Assert.Equal("MyTerrain", one[0].name);
		Assert.Equal(10f, one[0].vertices.Max(v => v.y), 3);
		// The first vertex lies in the red column and the last in the blue.
		Near(Color.red, one[0].colors[0]);
		Near(Color.blue, one[0].colors[23]);

		Mesh[] four = Chunks(t);
		// Chunk names list x before y, and the array is ordered by x first.
		Assert.Equal(new[] { "MyTerrain_x0_y0", "MyTerrain_x0_y1", "MyTerrain_x1_y0", "MyTerrain_x1_y1" }, four.Select(m => m.name));
		for (int k = 0; k < 4; k++)
		{
			Assert.Equal(24, four[k].vertexCount);
			Assert.Equal(k / 2, four[k].vertices.Min(v => v.x), 4);
			// Each chunk covers one unit of the 2-unit terrain. For example four[2] has minimum x
			// 2/2 = 1 and maximum z 2%2+1 = 1.
			Assert.Equal(k % 2 + 1, four[k].vertices.Max(v => v.z), 4);
		}
		// Chunk (1,1) lies in the blue column.
		Near(Color.blue, four[3].colors[0]);
		Assert.True(t.transform.position == new Vector3(10f, 5f, 20f));
	}

	[Fact]
	public void L3_RefusedTerrain_StaysWhereItWas()
	{
		Terrain t = MakeTerrain();
		t.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
		t.transform.localScale = new Vector3(2f, 1f, 2f);

		// A rotated, scaled terrain asked for 300x300 vertices is refused, returning null and the
		// vertex-limit code.
		Mesh[] r = LowPolyMeshGenerator.GenerateLowPolyTerrain(t, out var codes, out _, new LowPolyTerrainOptions { vertexCountHorizontal = 300, vertexCountVertical = 300 });

		Assert.Null(r);
		Assert.Equal(new[] { Info.Vertex_Count_Limit_21666_Exceeded }, codes);
		// Position, rotation and scale are all checked after the refusal, so any change the
		// generator makes while measuring has to be undone on that path too.
		Assert.True(t.transform.position == new Vector3(10f, 5f, 20f));
		Assert.Equal(Quaternion.Euler(0f, 30f, 0f), t.transform.rotation);
		Assert.True(t.transform.localScale == new Vector3(2f, 1f, 2f));
	}

	[Fact]
	public void L3_TerrainWithoutSplatLayers_IsStillFlattened()
	{
		Terrain t = MakeTerrain();
		t.terrainData.splatPrototypes = new SplatPrototype[0];

		Mesh[] one = LowPolyMeshGenerator.GenerateLowPolyTerrain(t, out var codes, out _, new LowPolyTerrainOptions { vertexCountHorizontal = 3, vertexCountVertical = 3 });

		// Without splat layers the code reports missing textures, but the meshes are still built.
		Assert.Equal(new[] { Info.Terrain_Has_No_Textures }, codes);
		foreach (Mesh m in one.Concat(Chunks(t)))
		{
			Assert.Equal(24, m.vertexCount);
			// Both the whole mesh and every chunk come out at 24 vertices with 24 triangle
			// indices, one index per flattened vertex.
			Assert.Equal(24, m.triangles.Length);
		}
	}

	[Fact]
	public void L3_MipmapOption_TiledLayer_LayersWithoutTextureReadAccessOrMips()
	{
		Terrain t = MakeTerrain();
		Texture2D locked = Tex(2, 2, (x, y) => Color.red), plain = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		// Passing true as makeNoLongerReadable leaves the pixels unreadable from the CPU.
		locked.Apply(false, true);
		t.terrainData.splatPrototypes = new[] { new SplatPrototype { texture = Tex(4, 4, (x, y) => x < 2 ? Color.red : Color.blue), tileSize = Vector2.one },
			new SplatPrototype(), new SplatPrototype { texture = locked }, new SplatPrototype { texture = plain } };   // layer 0 weighs 1 everywhere

		// The empty, unreadable and mipless layers go in with the tiled one, and the bake must
		// still finish.
		Mesh[] one = LowPolyMeshGenerator.GenerateLowPolyTerrain(t, out _, out _, new LowPolyTerrainOptions
			{ vertexCountHorizontal = 3, vertexCountVertical = 3, samplingType = LowPolyTerrainOptions.SAMPLING_TYPE.Hard, useMipmap = true });

		// Triangle 2's centroid (u 0.666) tiles to 1.332 on the 2x2 mip copy: it wraps to texels 0 (red) and 1 (blue), not the edge.
		Near(new Color(0.336f, 0f, 0.664f), one[0].colors[6]);
		// Unity's == again: the mipless texture must not be destroyed by the mipmap option.
		Assert.False(plain == null);
		Assert.True(t.transform.position == new Vector3(10f, 5f, 20f));
	}

	[Fact]
	public void L4_CompressedMeshLoader_WeldsChunkSeams()
	{
		Mesh[] four = Chunks(MakeTerrain());
		GameObject root = new GameObject("Chunks");
		for (int k = 0; k < 4; k++)
		{
			GameObject c = new GameObject("chunk" + k);
			c.AddComponent<MeshFilter>().sharedMesh = four[k];
			c.transform.SetParent(root.transform, false);
		}
		Vector3[] v = four[1].vertices;
		Vector3 seam = v[0];                       // chunk (0,1)'s bottom-left corner, on the seam with chunk (0,0)
		// Lifts chunk (0,1)'s seam corner 0.3 above the matching point in chunk (0,0).
		v[0] += new Vector3(0f, 0.3f, 0f);
		four[1].vertices = v;
		CompressedMeshLoader loader = root.AddComponent<CompressedMeshLoader>();
		// The loader is given the same chunk and vertex grid the chunks were built with.
		loader.chunkCountHorizontal = 2; loader.chunkCountVertical = 2; loader.vertexCountHorizontal = 3; loader.vertexCountVertical = 3;

		Host.Frame();   // Start

		Assert.True(loader.enabled);
		// After Start the loader is still enabled and the lifted corner is back on the seam.
		Assert.True(four[1].vertices[0] == seam);
	}
}
