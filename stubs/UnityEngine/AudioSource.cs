// Stand-in for the Unity engine's AudioSource: records what it was told to play; makes no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool isPlaying;

        public void Play() => isPlaying = clip != null;

        public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
        {
        }
    }
}
