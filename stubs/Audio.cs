// Stand-in for the Unity engine's audio: sources keep their volume and playing state; no sound.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
