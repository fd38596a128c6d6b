// One short run of the low-poly library's four jobs (L1-L4) on the engine stand-in, with inputs built here.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using VacuumShaders.LowPolyMeshGenerator;

// The host is reset first, with a save directory under the system temp folder, before any object
// of this run is built.
Host.Reset(Path.Combine(Path.GetTempPath(), "lowpoly-example"));

// L1: a cube with two materials: a 4x4 texture (left half red, right half blue) on the first three faces, a green tint on the rest.
Texture2D tex = Solid(4, 4, (x, y) => x < 2 ? Color.red : Color.blue);
Material m0 = new Material((Shader)null) { name = "M0" };
m0.SetTexture("_MainTex", tex); m0.SetColor("_Color", Color.white);
Material m1 = new Material((Shader)null) { name = "M1" };
m1.SetColor("_Color", Color.green);
// Unity pairs sharedMaterials[i] with submesh i, so M0 and its texture go to the first three faces
// and M1's green tint to the other three.
GameObject cube = MeshObject("Cube", Cube(), m0, m1);
// colorName is the property both materials set with SetColor: white on M0, green on M1.
var options = new LowPolyMeshOptions { colorName = "_Color", samplingType = LowPolyMeshOptions.SAMPLING_TYPE.Hard };
Mesh low = LowPolyMeshGenerator.GenerateLowPolyMesh(cube.GetComponent<Renderer>(), out var codes, out var lines, options);
// Cube() builds 24 vertices (6 faces of 4), so the first figure printed is 24.
Console.WriteLine($"L1 cube: {cube.GetComponent<MeshFilter>().sharedMesh.vertexCount} vertices -> {low.vertexCount} ({low.triangles.Length / 3} triangles), submeshes {low.subMeshCount}, name '{low.name}'");
Console.WriteLine($"   colours: first {low.colors[0]}, second {low.colors[3]}, last {low.colors[low.vertexCount - 1]}; report: {string.Join(", ", codes)}");
// The blocked case: a MeshFilter that holds no mesh and a renderer with no materials.
GameObject empty = new GameObject("NoMesh");
empty.AddComponent<MeshFilter>(); empty.AddComponent<MeshRenderer>();
// codes and lines are out arguments, so this call replaces what the cube's call reported.
Mesh none = LowPolyMeshGenerator.GenerateLowPolyMesh(empty.GetComponent<Renderer>(), out codes, out lines, options);
Console.WriteLine($"L1 blocked: {(none == null ? "null" : "a mesh")}, {string.Join(", ", codes)}: {string.Join(" ", lines)}");

// L2: two quads under one parent, converted and combined.
GameObject group = new GameObject("Group");
group.transform.position = new Vector3(100f, 0f, 0f);
Material red = new Material((Shader)null) { name = "Red" };
red.SetTexture("_MainTex", Solid(2, 2, (x, y) => Color.red));
GameObject a = MeshObject("A", Quad("quadA"), red), b = MeshObject("B", Quad("quadB"), red);
// With SetParent(..., false) the children keep their local positions under the parent at x = 100,
// so quad A spans world x 100..101 and B, moved to local x 2, spans 102..103.
a.transform.SetParent(group.transform, false);
b.transform.SetParent(group.transform, false);
b.transform.localPosition = new Vector3(2f, 0f, 0f);
Console.WriteLine($"L2 CanBeMeshesCombined: {LowPolyMeshGenerator.CanBeMeshesCombined(group.transform)}");
Mesh combined = LowPolyMeshGenerator.GenerateLowPolyMeshesAndThenCombine(group.transform, out codes, out lines, new LowPolyMeshOptions());
// The parent's position is printed after the call, to show whether it is still (100, 0, 0).
Console.WriteLine($"L2 combined '{combined.name}': {combined.vertexCount} vertices, x {combined.vertices.Min(v => v.x)}..{combined.vertices.Max(v => v.x)}, colour {combined.colors[0]}, parent back at {group.transform.position}");

// L3: a 2x2 (x 10 high) terrain ramping up along x, red splat layer on the left half, blue on the right.
Terrain terrain = MakeTerrain();
// Only vertex counts are set here; 3 a side matches the heightmap's 3 samples a side.
var whole = new LowPolyTerrainOptions { vertexCountHorizontal = 3, vertexCountVertical = 3, samplingType = LowPolyTerrainOptions.SAMPLING_TYPE.Hard };
Mesh[] one = LowPolyMeshGenerator.GenerateLowPolyTerrain(terrain, out codes, out lines, whole);
Console.WriteLine($"L3 whole: {one.Length} mesh '{one[0].name}', {one[0].vertexCount} vertices, first triangle {one[0].colors[0]}, last {one[0].colors[one[0].vertexCount - 1]}");
// Over the terrain's 2 x 2 extent, two chunks a side meet at x = 1 and z = 1, the lines
// SeamMismatches checks.
var chunked = new LowPolyTerrainOptions { chunkCountHorizontal = 2, chunkCountVertical = 2, vertexCountHorizontal = 3, vertexCountVertical = 3, samplingType = LowPolyTerrainOptions.SAMPLING_TYPE.Hard };
Mesh[] four = LowPolyMeshGenerator.GenerateLowPolyTerrain(terrain, out codes, out lines, chunked);
foreach (Mesh m in four)
	Console.WriteLine($"   chunk '{m.name}': {m.vertexCount} vertices, x {m.vertices.Min(v => v.x)}..{m.vertices.Max(v => v.x)}, z {m.vertices.Min(v => v.z)}..{m.vertices.Max(v => v.z)}, colour {m.colors[0]}");

// L4: the chunks under a CompressedMeshLoader; one seam vertex is pushed off, Start (first frame) welds it back.
GameObject root = new GameObject("Chunks");
// Each chunk gets its own child, named chunk0..chunk3 in the array's order, with its local
// position left at zero.
for (int k = 0; k < four.Length; k++)
{
	GameObject c = new GameObject("chunk" + k);
	c.AddComponent<MeshFilter>().sharedMesh = four[k];
	c.transform.SetParent(root.transform, false);
}
// Mesh.vertices hands back a copy, so the edit reaches the mesh only when the array is assigned
// back below.
Vector3[] v1 = four[1].vertices;
v1[0] += new Vector3(0f, 0.3f, 0f);   // bottom-left corner of chunk (0,1): on the seam with chunk (0,0)
four[1].vertices = v1;
Console.WriteLine($"L4 before: seam mismatches {SeamMismatches(four)}");
// The loader's counts are set after AddComponent but before Host.Frame, the frame in which its
// Start runs, so Start sees 2 x 2 chunks of 3 x 3 vertices.
CompressedMeshLoader loader = root.AddComponent<CompressedMeshLoader>();
loader.chunkCountHorizontal = 2; loader.chunkCountVertical = 2; loader.vertexCountHorizontal = 3; loader.vertexCountVertical = 3;
Host.Frame();
Console.WriteLine($"L4 after Start: seam mismatches {SeamMismatches(four)}, loader enabled {loader.enabled}");

// Pixels are filled row by row at index y * w + x, the layout SetPixels takes with row 0 at the
// bottom; for w = 4, pixel (2, 1) is index 6. Apply then commits the array.
static Texture2D Solid(int w, int h, Func<int, int, Color> f)
{
	Texture2D t = new Texture2D(w, h);
	Color[] px = new Color[w * h];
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

// A unit quad in the xz plane, facing up.
static Mesh Quad(string name)
{
	Mesh m = new Mesh { name = name };
	m.vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(1, 0, 0) };
	m.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
	// The winding 0,1,2 runs clockwise seen from +y: the cross product of (0,0,1) and (1,0,1) is
	// (0,1,0), so RecalculateNormals gives the normal up.
	m.triangles = new[] { 0, 1, 2, 0, 2, 3 };
	m.RecalculateNormals();
	return m;
}

// A unit cube, 4 vertices a face; faces 0-2 in submesh 0, faces 3-5 in submesh 1.
static Mesh Cube()
{
	Vector3[] n = { Vector3.up, Vector3.right, Vector3.forward, Vector3.down, Vector3.left, Vector3.back };
	var verts = new System.Collections.Generic.List<Vector3>();
	var uvs = new System.Collections.Generic.List<Vector2>();
	foreach (Vector3 f in n)
	{
		// u is an in-plane axis of the face (right for the top and bottom faces, where up would be
		// parallel to f) and s = Cross(f, u) the other one; for f = up, s is (0, 0, -1).
		Vector3 u = Mathf.Abs(f.y) > 0.5f ? Vector3.right : Vector3.up, s = Vector3.Cross(f, u);
		Vector3 c = f * 0.5f;
		// The corners step through -u-s, -u+s, +u+s, +u-s (halved), so uv x follows s and uv y
		// follows u; on the top face they are (-0.5,0.5,0.5), (-0.5,0.5,-0.5), (0.5,0.5,-0.5),
		// (0.5,0.5,0.5).
		verts.AddRange(new[] { c - u * 0.5f - s * 0.5f, c - u * 0.5f + s * 0.5f, c + u * 0.5f + s * 0.5f, c + u * 0.5f - s * 0.5f });
		uvs.AddRange(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) });
	}
	Mesh m = new Mesh { name = "Cube.01" };
	m.vertices = verts.ToArray();
	m.uv = uvs.ToArray();
	// subMeshCount must already be 2 when SetTriangles writes submesh 1.
	m.subMeshCount = 2;
	for (int sub = 0; sub < 2; sub++)
	{
		var t = new System.Collections.Generic.List<int>();
		// Face f uses indices 4f..4f+3 in the order 0,2,1 and 0,3,2, which winds outward (the top
		// face's first triangle has normal (0, 1, 0)); submesh 0 holds up, right and forward,
		// submesh 1 down, left and back.
		for (int f = sub * 3; f < sub * 3 + 3; f++) t.AddRange(new[] { 4 * f, 4 * f + 2, 4 * f + 1, 4 * f, 4 * f + 3, 4 * f + 2 });
		m.SetTriangles(t.ToArray(), sub);
	}
	m.RecalculateNormals();
	return m;
}

static Terrain MakeTerrain()
{
	TerrainData d = new TerrainData { heightmapResolution = 3, size = new Vector3(2f, 10f, 2f) };
	// SetHeights takes [z, x], so every row is the same ramp along x: 0, 0.5 and 1 of the 10-unit
	// height, that is 0, 5 and 10, at x = 0, 1 and 2.
	d.SetHeights(0, 0, new float[,] { { 0f, 0.5f, 1f }, { 0f, 0.5f, 1f }, { 0f, 0.5f, 1f } });
	d.splatPrototypes = new[]
	{
		new SplatPrototype { texture = Solid(2, 2, (x, y) => Color.red), tileSize = Vector2.one },
		new SplatPrototype { texture = Solid(2, 2, (x, y) => Color.blue), tileSize = Vector2.one },
	};
	d.alphamapResolution = 2;
	// The alphamap is indexed [z, x, layer]: on both rows column 0 is all layer 0 (the red
	// texture) and column 1 all layer 1 (blue).
	d.SetAlphamaps(0, 0, new float[,,] { { { 1f, 0f }, { 0f, 1f } }, { { 1f, 0f }, { 0f, 1f } } });
	GameObject go = new GameObject("MyTerrain");
	go.transform.position = new Vector3(10f, 5f, 20f);
	Terrain t = go.AddComponent<Terrain>();
	t.terrainData = d;
	return t;
}

// Seam vertices (on x = 1 or z = 1) whose height differs from another chunk's vertex at the same x,z.
static int SeamMismatches(Mesh[] chunks)
{
	// Each seam vertex keeps the index of its chunk, so the check below compares only vertices of
	// different chunks.
	var all = chunks.SelectMany((m, k) => m.vertices.Select(v => (k, v))).Where(p => Mathf.Abs(p.v.x - 1f) < 1e-4f || Mathf.Abs(p.v.z - 1f) < 1e-4f).ToList();
	// A vertex counts once however many partners differ, and both sides of a mismatch count: one
	// raised vertex with a single partner in another chunk gives 2.
	return all.Count(p => all.Any(q => q.k != p.k && Mathf.Abs(q.v.x - p.v.x) < 1e-4f && Mathf.Abs(q.v.z - p.v.z) < 1e-4f && Mathf.Abs(q.v.y - p.v.y) > 1e-4f));
}
