// Stand-in for Unity's AudioClip and AudioSource (no sound; a source plays for its clip's length in game time).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || pitch == 0f || Time.time <= startedAt + clip.length / Mathf.Abs(pitch)); } }

		public void Play() { playing = clip != null; startedAt = Time.time; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		/// <summary>
		/// Ignored here, so nothing plays, unlike Unity, which plays the clip through this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) return;
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Destroy(go, clip.length);
		}
	}
}
