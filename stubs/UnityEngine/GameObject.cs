// Stand-in for Unity's GameObject: name, active flag, components and a RectTransform holding the
// children. Objects that stand for scene or prefab content are placeholders (see Player.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_akComponents = new List<Component>();
        internal bool m_bActive = true;
        internal bool m_bKept;
        internal bool m_bPlaceholder;
        internal bool m_bPrefab;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string sName, bool bPrefab)
        {
            name = sName;
            m_bPrefab = bPrefab;
            // Every object gets a RectTransform here; in Unity only UI objects have one, the
            // others a plain Transform.
            RectTransform kTransform = new RectTransform();
            kTransform.m_kGameObject = this;
            m_akComponents.Add(kTransform);
            if (!bPrefab)
                Player.m_akRoots.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)m_akComponents[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_bActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_bDestroyed || m_bPrefab)
                    return false;
                for (Transform t = transform; t != null; t = t.m_kParent)
                    if (!t.gameObject.m_bActive)
                        return false;
                return true;
            }
        }

        public void SetActive(bool bValue)
        {
            bool bWas = activeInHierarchy;
            m_bActive = bValue;
            Player.activationChanged(this, bWas);
        }

        /// <summary>An active object by name, or by a path "A/B" of names.</summary>
        public static GameObject Find(string sName)
        {
            string[] asPath = sName.Trim('/').Split('/');
            foreach (GameObject kObject in Player.allObjects(false))
            {
                Transform t = kObject.transform;
                int i = asPath.Length - 1;
                while (i >= 0 && t != null && t.name == asPath[i])
                {
                    t = t.m_kParent;
                    i--;
                }
                if (i < 0)
                    return kObject;
            }
            return null;
        }

        public Component AddComponent(Type kType)
        {
            foreach (RequireComponent kRequire in kType.GetCustomAttributes(typeof(RequireComponent), true))
                if (kRequire.m_kType != null && !typeof(Transform).IsAssignableFrom(kRequire.m_kType) && findComponent(kRequire.m_kType) == null)
                    AddComponent(kRequire.m_kType);
            Component kComponent = (Component)Activator.CreateInstance(kType, true);
            kComponent.m_kGameObject = this;
            m_akComponents.Add(kComponent);
            // Unlike Unity, the new component's empty inspector fields are filled with
            // placeholders before its Awake runs.
            Player.fillInspectorFields(kComponent);
            Player.componentAdded(kComponent);
            return kComponent;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component findComponent(Type kType)
        {
            return m_akComponents.FirstOrDefault(c => !c.m_bDestroyed && kType.IsInstanceOfType(c));
        }

        /// <summary>A placeholder answers with a new component where it has none.</summary>
        public Component GetComponent(Type kType)
        {
            Component kComponent = findComponent(kType);
            if (kComponent == null && m_bPlaceholder && !kType.IsAbstract && !kType.IsInterface)
                kComponent = AddComponent(kType);
            return kComponent;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>()
        {
            return m_akComponents.Where(c => !c.m_bDestroyed).OfType<T>().ToArray();
        }

        /// <summary>A placeholder with no T below it answers with its own, as with GetComponent.</summary>
        public T GetComponentInChildren<T>()
        {
            T kFound = GetComponentsInChildren<T>().FirstOrDefault();
            return kFound == null && m_bPlaceholder ? GetComponent<T>() : kFound;
        }

        public T[] GetComponentsInChildren<T>(bool bIncludeInactive = false)
        {
            List<T> akFound = new List<T>();
            collect(this, bIncludeInactive, akFound);
            return akFound.ToArray();
        }

        static void collect<T>(GameObject kObject, bool bIncludeInactive, List<T> akFound)
        {
            if (!bIncludeInactive && !kObject.activeInHierarchy && !kObject.m_bPrefab)
                return;
            akFound.AddRange(kObject.GetComponents<T>());
            foreach (Transform kChild in kObject.transform.m_akChildren)
                collect(kChild.gameObject, bIncludeInactive, akFound);
        }

        /// <summary>A placeholder with no T above it answers with its own, as with GetComponent.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.m_kParent)
            {
                // Inactive objects are searched too; Unity's GetComponentInParent without
                // includeInactive skips components on inactive objects.
                T kFound = t.gameObject.GetComponents<T>().FirstOrDefault();
                if (kFound != null)
                    return kFound;
            }
            return m_bPlaceholder ? GetComponent<T>() : default(T);
        }

        /// <summary>Copies the hierarchy first, then adds fresh components top-down and wakes them.</summary>
        internal GameObject copy()
        {
            GameObject kCopy = copyHierarchy(this, null);
            kCopy.name = name + "(Clone)";
            addComponents(this, kCopy);
            kCopy.SetActive(m_bActive);
            return kCopy;
        }

        static GameObject copyHierarchy(GameObject kOriginal, Transform kParent)
        {
            GameObject kCopy = new GameObject(kOriginal.name);
            kCopy.m_bPlaceholder = kOriginal.m_bPlaceholder || kOriginal.m_bPrefab;
            kCopy.m_bActive = kParent == null ? false : kOriginal.m_bActive;
            RectTransform kFrom = (RectTransform)kOriginal.transform;
            RectTransform kTo = (RectTransform)kCopy.transform;
            kTo.localScale = kFrom.localScale;
            kTo.anchoredPosition = kFrom.anchoredPosition;
            kTo.sizeDelta = kFrom.sizeDelta;
            kTo.pivot = kFrom.pivot;
            if (kParent != null)
                kTo.SetParent(kParent);
            foreach (Transform kChild in kOriginal.transform.m_akChildren.ToArray())
                copyHierarchy(kChild.gameObject, kTo);
            return kCopy;
        }

        static void addComponents(GameObject kOriginal, GameObject kCopy)
        {
            // Components are made anew by type, so their fields start at their defaults and are
            // filled again; Unity's Instantiate copies the serialized values.
            foreach (Component kComponent in kOriginal.m_akComponents.Skip(1))
                if (!kComponent.m_bDestroyed)
                    kCopy.AddComponent(kComponent.GetType());
            for (int i = 0; i < kOriginal.transform.m_akChildren.Count; i++)
                addComponents(kOriginal.transform.m_akChildren[i].gameObject, kCopy.transform.m_akChildren[i].gameObject);
        }
    }
}
