// Stand-in for UnityEngine.Rigidbody, RigidbodyConstraints and ForceMode: state plus a settle rule (no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	/// <summary>
	/// No physics is simulated. Instead, at the end of every frame a non-kinematic body's velocity halves and
	/// snaps to zero below 0.01, so a moving body passes through 0 &lt; |v| &lt; 0.07 and then rests (BuildInfo saves a
	/// new building at that moment). Turning gravity on for a resting, free body starts a small fall of 1 unit/s.
	/// Positions are not moved.
	/// </summary>
	public class Rigidbody : Component
	{
		static readonly HashSet<Rigidbody> s_All = new HashSet<Rigidbody>();

		Vector3 m_Velocity;
		bool m_UseGravity = true;

		public Rigidbody() { s_All.Add(this); }

		// Clones made without a constructor call join the list when first moved.
		void Track() => s_All.Add(this);

		public Vector3 velocity { get => m_Velocity; set { m_Velocity = value; Track(); } }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public float mass { get; } = 1f;

		public bool useGravity
		{
			get => m_UseGravity;
			set
			{
				m_UseGravity = value;
				Track();
				if (value && !isKinematic && m_Velocity == Vector3.zero && (constraints & RigidbodyConstraints.FreezePositionY) == 0)
					m_Velocity = new Vector3(0f, -1f, 0f);
			}
		}

		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			m_Velocity += Delta(force, mode);
			Track();
		}
		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			if (isKinematic) return;
			angularVelocity += Delta(transform.rotation * torque, mode);
			Track();
		}

		Vector3 Delta(Vector3 v, ForceMode mode)
		{
			float dt = Time.deltaTime > 0f ? Time.deltaTime : 0.02f;
			switch (mode)
			{
				case ForceMode.Force: return v * (dt / mass);
				case ForceMode.Impulse: return v / mass;
				case ForceMode.Acceleration: return v * dt;
				default: return v;
			}
		}

		void Settle()
		{
			if (isKinematic) return;
			if ((constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition) m_Velocity = Vector3.zero;
			m_Velocity *= 0.5f;
			if (m_Velocity.magnitude < 0.01f) m_Velocity = Vector3.zero;
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			angularVelocity *= 0.95f;
			if (angularVelocity.magnitude < 0.01f) angularVelocity = Vector3.zero;
		}

		/// <summary>Called by the host at the end of every frame.</summary>
		internal static void SettleAll()
		{
			s_All.RemoveWhere(r => r == null);
			foreach (Rigidbody r in new List<Rigidbody>(s_All))
				if (r.gameObject.activeInHierarchy) r.Settle();
		}

		internal static void ForgetAll() => s_All.Clear();
	}
}
