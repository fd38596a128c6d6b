// Stand-in for UnityEngine's AudioSource and AudioClip: playback state is kept, no sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { name = ""; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		internal AudioClip lastOneShot;

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static partial class Host
	{
	}
}
