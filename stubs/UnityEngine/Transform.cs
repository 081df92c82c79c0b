// Stand-in for Unity's Transform and RectTransform: the parent and children of an object, and the
// plain 2D placement that RectTransformUtility and the UI read.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_kParent;
        internal readonly List<Transform> m_akChildren = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return m_kParent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_akChildren.Count; }
        }

        public void SetParent(Transform kParent)
        {
            SetParent(kParent, true);
        }

        public void SetParent(Transform kParent, bool bWorldPositionStays)
        {
            if (kParent == m_kParent)
                return;
            GameObject kObject = gameObject;
            bool bWas = kObject.activeInHierarchy;
            if (m_kParent != null)
                m_kParent.m_akChildren.Remove(this);
            else
                Player.m_akRoots.Remove(kObject);
            m_kParent = kParent;
            if (kParent != null)
            {
                kParent.m_akChildren.Add(this);
                kObject.m_bKept = false;
            }
            else if (!kObject.m_bPrefab)
                Player.m_akRoots.Add(kObject);
            Player.activationChanged(kObject, bWas);
        }

        public Transform GetChild(int nIndex)
        {
            return m_akChildren[nIndex];
        }

        /// <summary>A child by name, or a descendant by a path "A/B" of names.</summary>
        public Transform Find(string sName)
        {
            Transform t = this;
            foreach (string sPart in sName.Split('/'))
            {
                t = t.m_akChildren.Find(c => c.name == sPart && !c.m_bDestroyed);
                if (t == null)
                    return null;
            }
            return t;
        }

        public Transform FindChild(string sName)
        {
            return Find(sName);
        }

        public IEnumerator GetEnumerator()
        {
            return m_akChildren.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// Placement in screen pixels: a root's anchoredPosition is where its pivot stands on the
    /// screen, a child's is relative to its parent's pivot.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        internal Vector2 screenPosition
        {
            get
            {
                Vector2 kPosition = anchoredPosition;
                for (Transform t = m_kParent; t != null; t = t.m_kParent)
                    kPosition += ((RectTransform)t).anchoredPosition;
                return kPosition;
            }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point relative to the rect's pivot (a screen-space overlay canvas: no camera).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector2 kOffset = screenPoint - rect.screenPosition;
            localPoint = new Vector2(kOffset.x / rect.localScale.x, kOffset.y / rect.localScale.y);
            return true;
        }
    }

    public sealed class Camera : Behaviour { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
