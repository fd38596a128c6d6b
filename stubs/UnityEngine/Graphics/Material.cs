// Stand-in for UnityEngine's Material, Shader and ProceduralMaterial: a property store (no shaders exist).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		// A property is declared once it is set.
		Dictionary<string, object> props = new Dictionary<string, object>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();
		Material owner;   // copy-on-write: a shallow clone (Instantiate) gets its own property tables on its first write
		public Shader shader { get; set; }

		void Own()
		{
			if (owner == this) return;
			props = new Dictionary<string, object>(props); scales = new Dictionary<string, Vector2>(scales); offsets = new Dictionary<string, Vector2>(offsets);
			owner = this;
		}

		public Material(Shader shader) { name = ""; this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader;
			props = new Dictionary<string, object>(source.props);
			scales = new Dictionary<string, Vector2>(source.scales);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		// A material the stand-in makes itself (a renderer's default slots, a scene placeholder): like the standard shader's, it declares _Color and _MainTex.
		Material() : this((Shader)null) { SetColor("_Color", Color.white); SetTexture("_MainTex", null); }
		internal static Material Default() => new Material { name = "Default-Material" };

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

		public bool HasProperty(string name) => props.ContainsKey(name);

		public Color GetColor(string name) => props.TryGetValue(name, out object v) && v is Color c ? c : default(Color);
		public void SetColor(string name, Color value) { Own(); props[name] = value; }

		public void SetFloat(string name, float value) { Own(); props[name] = value; }
		public void SetFloat(int nameID, float value) => SetFloat(Shader.IDToName(nameID), value);

		public Texture GetTexture(string name) => props.TryGetValue(name, out object v) ? v as Texture : null;
		public void SetTexture(string name, Texture value) { Own(); props[name] = value; }

		public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out Vector2 v) ? v : new Vector2(1f, 1f);
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0f, 0f);
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		static readonly List<string> names = new List<string>();
		Shader() { }

		// No shader assets exist in the stand-in.
		public static Shader Find(string name) => null;

		public static int PropertyToID(string name)
		{
			lock (ids)
			{
				if (!ids.TryGetValue(name, out int id)) { id = names.Count; names.Add(name); ids[name] = id; }
				return id;
			}
		}
		internal static string IDToName(int id) { lock (ids) return id >= 0 && id < names.Count ? names[id] : ""; }
	}

	// Substance materials are unsupported (Unity removed them), so callers take their plain-texture path.
	public sealed class ProceduralMaterial : Material
	{
		ProceduralMaterial() : base((Shader)null) { }
		public static bool isSupported => false;
		public bool isReadable { get; set; }
		public void RebuildTexturesImmediately() { }
		public ProceduralTexture GetGeneratedTexture(string textureName) => null;
	}
}
