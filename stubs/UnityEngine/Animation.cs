// Stand-in for Unity's legacy Animation: clips by name with their speed and time; the clips are
// missing art, so each has length 0 and ends as soon as it starts, unless it loops.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8
    }

    public class AnimationState
    {
        public float speed = 1f;
        public float time;
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_akStates = new Dictionary<string, AnimationState>();
        string m_sPlaying;
        float m_fStarted;

        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                if (!m_akStates.TryGetValue(name, out AnimationState kState))
                    m_akStates[name] = kState = new AnimationState();
                return kState;
            }
        }

        public bool Play(string animation)
        {
            m_sPlaying = animation;
            m_fStarted = Time.time;
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public bool IsPlaying(string name)
        {
            return m_sPlaying == name && (wrapMode == WrapMode.Loop || Time.time - m_fStarted < this[name].length);
        }
    }
}
