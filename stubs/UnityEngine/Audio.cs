// Stands in for Unity's audio (AudioClip, AudioSource). Nothing is heard: a source logs what it plays
// and counts as playing for the clip's length, or until Stop when it loops.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float m_fEndTime = -1;

		public bool isPlaying
		{
			get { return m_fEndTime > Time.time; }
		}

		public void Play()
		{
			Debug.Log("audio: " + (loop ? "loop " : "play ") + clip.name);
			m_fEndTime = loop ? float.MaxValue : Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("audio: play " + oneShot.name);
			m_fEndTime = Mathf.Max(m_fEndTime, Time.time + oneShot.length);
		}

		public void Stop()
		{
			Debug.Log("audio: stop " + (clip == null ? string.Empty : clip.name));
			m_fEndTime = -1;
		}
	}
}
