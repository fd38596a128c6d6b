// Stand-in for UnityEngine.AI.NavMeshAgent: no navigation; SetDestination records the target, velocity is whatever was set.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 velocity { get; set; }
		public Vector3 destination { get; set; }

		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}
}
