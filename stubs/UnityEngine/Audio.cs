// Stand-in for Unity's audio: AudioSource, AudioClip and AudioListener keep what is set on them
// and play nothing.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get { return false; } }

        public void Play() { }
        public void PlayDelayed(float delay) { }
        public void Stop() { }
    }

    public sealed class AudioListener : Behaviour { }
}
