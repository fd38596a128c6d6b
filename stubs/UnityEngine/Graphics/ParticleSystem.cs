// Stand-in for UnityEngine's ParticleSystem: it draws nothing.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public void Play() => Play(true);
		public void Play(bool withChildren) { }
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) { }
	}
}
