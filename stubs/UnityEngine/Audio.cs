// Stand-in for the Unity engine's AudioSource and AudioClip (UnityEngine): keep clip, volume and play state; nothing is heard.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public bool UnloadAudioData()
        {
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool playOnAwake { get; set; } = true;

        // True from Play (with a clip) or PlayOneShot until Stop; clips have no length here.
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                isPlaying = true;
            }
        }
    }
}
