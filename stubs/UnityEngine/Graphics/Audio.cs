// Stand-in for UnityEngine's AudioSource and AudioClip: playback state is kept, no sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { name = ""; }
		public float length { get; private set; }
		public int frequency { get; private set; }
		public int channels { get; private set; }
		public int samples { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		internal AudioClip lastOneShot;

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}

	public static partial class Host
	{
		public static AudioClip LastOneShot(AudioSource s) => s.lastOneShot;
	}
}
