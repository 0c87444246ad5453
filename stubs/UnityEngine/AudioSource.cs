// Stand-in for the Unity 4 engine: AudioSource; nothing is heard, and what plays is recorded.
namespace UnityEngine {

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public bool isPlaying;
		public int playCount;

		public void Play () {
			isPlaying = true;
			playCount++;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}
