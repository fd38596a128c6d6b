// Stand-in for UnityEngine.Camera: a perspective/orthographic camera doing plain screen<->world maths; Camera.main is never null.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_All = new List<Camera>();

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float aspect => pixelWidth / (float)pixelHeight;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;

		public Camera() { lock (s_All) s_All.Add(this); }

		/// <summary>The first enabled, active camera tagged MainCamera; when there is none, a "Main Camera" object is made.</summary>
		public static Camera main
		{
			get
			{
				lock (s_All)
				{
					s_All.RemoveAll(c => c == null);
					foreach (Camera c in s_All)
						if (c.enabled && !c.gameObject.m_IsAsset && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
				}
				GameObject go = new GameObject("Main Camera");
				go.tag = "MainCamera";
				return go.AddComponent<Camera>();
			}
		}

		// Camera space: x right, y up, z forward (view direction), from the transform's world pose.
		Vector3 FromCamera(Vector3 local) => transform.position + transform.rotation * local;

		/// <summary>A ray from the near plane through the screen point (pixels, origin bottom-left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / pixelWidth * 2f - 1f, ny = position.y / pixelHeight * 2f - 1f;
			if (orthographic)
			{
				Vector3 o = FromCamera(new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane));
				return new Ray(o, transform.rotation * Vector3.forward);
			}
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = transform.rotation * new Vector3(nx * t * aspect, ny * t, 1f);
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}
}
