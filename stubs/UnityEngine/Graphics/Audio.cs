// Stand-in for UnityEngine's AudioSource and AudioClip: no sound is made.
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

		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
	}
}
