// Stand-in for UnityEngine.AI.NavMeshAgent: no navigation; velocity stays zero.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 velocity { get; }

		public bool SetDestination(Vector3 target) { return true; }
	}
}
