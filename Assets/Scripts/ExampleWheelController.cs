/*
 * Drives a wheel's rigidbody from the Up and Down arrow keys by adding torque about its local X
 * axis. Each frame it also passes the wheel's spin to a material as a clamped motion amount. Start
 * caches the rigidbody that Update uses.
 */
using UnityEngine;
using UnityEngine.Rendering;

[DisallowMultipleComponent]
public class ExampleWheelController : MonoBehaviour
{
	private void Start()
	{
		this.m_Rigidbody = base.GetComponent<Rigidbody>();
		// Raises the spin cap so the wheel can reach the rates the shader value is scaled against.
		this.m_Rigidbody.maxAngularVelocity = 100f;
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
			this.m_Rigidbody.AddRelativeTorque(new Vector3(-1f * this.acceleration, 0f, 0f), ForceMode.Acceleration);
		}
		else if (Input.GetKey(KeyCode.DownArrow))
		{
			this.m_Rigidbody.AddRelativeTorque(new Vector3(1f * this.acceleration, 0f, 0f), ForceMode.Acceleration);
		}
		// A spin of -20 rad/s about X gives 0.2, and the clamp below limits the result to ±0.25.
		float motionAmount = -this.m_Rigidbody.angularVelocity.x / 100f;
		if (this.motionVectorRenderer)
		{
			this.motionVectorRenderer.material.SetFloat(ExampleWheelController.Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
		}
	}

	public float acceleration;

	public Renderer motionVectorRenderer;

	private Rigidbody m_Rigidbody;

	private static class Uniforms
	{
		internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
	}
}
