// Stand-in for Unity's UnityEngine.Object: the base of every engine object, with Unity's
// "destroyed equals null" comparison, Instantiate, Destroy and the scene-wide look-ups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_bDestroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool bANull = (object)a == null || a.m_bDestroyed;
            bool bBNull = (object)b == null || b.m_bDestroyed;
            if (bANull || bBNull)
                return bANull && bBNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o) || (o == null && m_bDestroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Just the name; Unity's gives the name followed by the type in parentheses.
            return name;
        }

        /// <summary>A copy with fresh components of the same types and copied children.</summary>
        public static Object Instantiate(Object original)
        {
            if (original is GameObject kObject)
                return kObject.copy();
            if (original is Component kComponent)
            {
                GameObject kCopy = kComponent.gameObject.copy();
                int nIndex = kComponent.gameObject.m_akComponents.IndexOf(kComponent);
                return kCopy.m_akComponents[nIndex];
            }
            throw new ArgumentException("Instantiate takes a GameObject or a Component");
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>Destroys at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object o)
        {
            if ((object)o != null)
                Player.m_akToDestroy.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject kObject = o is Component kComponent ? kComponent.gameObject : o as GameObject;
            if (kObject == null)
                return;
            // Detaches a child so that it is kept; Unity does not move a child, it warns that only
            // root objects can be kept.
            kObject.transform.SetParent(null);
            kObject.m_bKept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Player.allObjects(false).SelectMany(o => o.m_akComponents).OfType<T>().ToArray();
        }
    }
}
