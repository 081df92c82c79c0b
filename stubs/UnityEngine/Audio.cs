// Stand-in for Unity's AudioSource and AudioClip: a source keeps its clip and state; missing
// sound is a blank clip of length 0 (a looping source plays it until stopped).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        float m_fStarted = -1f;

        public bool isPlaying
        {
            get { return m_fStarted >= 0f && clip != null && (loop || Time.time - m_fStarted < clip.length); }
        }

        public void Play()
        {
            m_fStarted = Time.time;
        }

        public void Stop()
        {
            m_fStarted = -1f;
        }
    }
}
