// Stand-in for UnityEngine's ParticleSystem and Light: they keep the state they are given and draw nothing.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		public void Play() => Play(true);
		public void Play(bool withChildren) { isPlaying = true; isPaused = false; }
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) { isPlaying = false; isPaused = false; }
	}
}
