// Stands in for the Unity engine: AudioClip (blank placeholders with a length) and AudioSource,
// which is playing until its clip's length has played (paused time does not count).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_clip;
		[SerializeField] bool m_loop;
		[SerializeField] float m_volume = 1;
		bool m_playing;
		bool m_paused;
		float m_played;

		public AudioClip clip { get { return m_clip; } set { m_clip = value; } }
		public bool loop { get { return m_loop; } set { m_loop = value; } }
		public float volume { get { return m_volume; } set { m_volume = value < 0 ? 0 : value > 1 ? 1 : value; } }

		public bool isPlaying
		{
			get { return m_playing && !m_paused && m_clip != null && (m_loop || m_played < m_clip.length); }
		}

		public void Play()
		{
			m_playing = true;
			m_paused = false;
			m_played = 0;
		}

		public void Stop()
		{
			m_playing = false;
			m_paused = false;
		}

		public void Pause() { m_paused = true; }
		public void UnPause() { m_paused = false; }

		internal override void Advance(float dt)
		{
			if (m_playing && !m_paused) m_played += dt;
		}
	}
}
