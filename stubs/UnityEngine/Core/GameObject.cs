// Stand-in for UnityEngine.GameObject: components, tag, active state (messages go through Host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_Active = true, m_IsAsset, m_DontDestroy, m_Dying;
		Transform m_Transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			m_Name = name;
			m_IsAsset = Host.s_BuildingAsset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Host.s_Objects.Add(this);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the tag manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool CompareTag(string tag) { return this.tag == tag; }

		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!m_Active || m_Dying || m_Destroyed) return false;
				var p = m_Transform.m_Parent;
				return (object)p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			m_Active = value;
			Host.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return Host.AddComponent(this, componentType); }

		public T GetComponent<T>()
		{
			foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var l = new List<T>();
			foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) l.Add(t);
			return l.ToArray();
		}
		/// <summary>
		/// Inactive objects in the parent chain are searched too; Unity's GetComponentInParent
		/// without includeInactive skips components on inactive objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (var t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				var c = t.m_GameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			var a = GetComponentsInChildren<T>(includeInactive);
			return a.Length > 0 ? a[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(this, includeInactive, l);
			return l.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> l)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (var c in g.m_Components) if (c is T t && !c.m_Destroyed) l.Add(t);
			foreach (var ch in g.m_Transform.m_Children) Collect(ch.m_GameObject, includeInactive, l);
		}
	}
}
