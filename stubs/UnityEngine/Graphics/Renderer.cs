// Stand-in for UnityEngine's Renderer, MeshRenderer, SkinnedMeshRenderer and MeshFilter: they hold materials and meshes and draw nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		// A renderer from the scene carries its materials; a new one starts with two default-material slots, so the game's
		// `m = r.materials; m[1] = ...` finds a second slot (the scene's character renderers have one).
		Material[] mats = { Material.Default(), Material.Default() };
		Renderer instancedFor;   // the renderer whose own copies mats holds (a clone re-instances)

		public bool enabled { get; set; } = true;

		public Material[] sharedMaterials { get => (Material[])mats.Clone(); set { mats = value == null ? new Material[0] : (Material[])value.Clone(); instancedFor = null; } }
		public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; }

		// As in Unity, reading material(s) gives this renderer its own copies of the shared materials (once).
		public Material[] materials
		{
			get
			{
				if (instancedFor != this)
				{
					Material[] m = new Material[mats.Length];
					for (int i = 0; i < m.Length; i++) m[i] = mats[i] == null ? null : new Material(mats[i]) { name = mats[i].name + " (Instance)" };
					mats = m; instancedFor = this;
				}
				return (Material[])mats.Clone();
			}
			set { mats = value == null ? new Material[0] : (Material[])value.Clone(); instancedFor = this; }
		}
		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { Material[] m = mats.Length > 0 ? (Material[])mats.Clone() : new Material[1]; m[0] = value; mats = m; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}
}
