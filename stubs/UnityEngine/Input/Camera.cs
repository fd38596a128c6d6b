// Stand-in for UnityEngine.Camera: a perspective camera doing plain screen-to-world ray maths; Camera.main is never null.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> s_All = new List<Camera>();

		public float fieldOfView { get; } = 60f;
		public float nearClipPlane { get; } = 0.3f;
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

		/// <summary>A ray from the near plane through the screen point (pixels, origin bottom-left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / pixelWidth * 2f - 1f, ny = position.y / pixelHeight * 2f - 1f;
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 dir = transform.rotation * new Vector3(nx * t * aspect, ny * t, 1f);
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}
}
