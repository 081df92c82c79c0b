// Stand-in for Unity's Component, Behaviour and MonoBehaviour: a component belongs to one object;
// a behaviour gets its messages (Awake, Start, Update ...) from Player, and runs coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_kGameObject;

        public GameObject gameObject
        {
            get { return m_kGameObject; }
        }

        public Transform transform
        {
            get { return m_kGameObject.transform; }
        }

        public new string name
        {
            get { return m_kGameObject.name; }
            set { m_kGameObject.name = value; }
        }

        public Component GetComponent(Type kType)
        {
            return m_kGameObject.GetComponent(kType);
        }

        public T GetComponent<T>()
        {
            return m_kGameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_kGameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_kGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool bIncludeInactive = false)
        {
            return m_kGameObject.GetComponentsInChildren<T>(bIncludeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return m_kGameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool m_bEnabled = true;
        internal bool m_bAwoken;
        internal bool m_bStarted;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                    return;
                m_bEnabled = value;
                if (m_bAwoken && gameObject.activeInHierarchy)
                    Player.sendMessage(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_bEnabled && !m_bDestroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; the rest follows frame by frame.</summary>
        public Coroutine StartCoroutine(IEnumerator kRoutine)
        {
            // There is no check of the object: Unity refuses to start a coroutine on an inactive
            // object and logs an error.
            Coroutine kCoroutine = new Coroutine(this, kRoutine);
            Player.startCoroutine(kCoroutine);
            return kCoroutine;
        }

        public void StopAllCoroutines()
        {
            Player.m_akCoroutines.RemoveAll(c => c.m_kOwner == this);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_kOwner;
        internal readonly IEnumerator m_kRoutine;
        internal object m_kWait;
        internal float m_fWaitUntil;
        internal int m_nFrame;
        internal bool m_bDone;

        internal Coroutine(MonoBehaviour kOwner, IEnumerator kRoutine)
        {
            m_kOwner = kOwner;
            m_kRoutine = kRoutine;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_fSeconds;

        public WaitForSeconds(float seconds)
        {
            m_fSeconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_kType;

        public RequireComponent(Type type)
        {
            m_kType = type;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
