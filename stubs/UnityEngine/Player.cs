// The stand-in engine's runtime, in place of the Unity player: the objects of the loaded scene,
// the messages (Awake, OnEnable, Start, Update, OnLevelWasLoaded ...), frames with a fixed time
// step, coroutines, scene loading at the end of a frame, and the inspector fill that plays the part
// of Unity's scenes and prefabs. The host (start/) registers the scenes and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> m_akRoots = new List<GameObject>();
        internal static readonly List<Behaviour> m_akBehaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> m_akCoroutines = new List<Coroutine>();
        internal static readonly List<Object> m_akToDestroy = new List<Object>();
        internal static readonly HashSet<KeyCode> m_akKeysThisFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_akKeysNextFrame = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> s_akScenes = new Dictionary<string, Action>();
        static readonly List<string> s_asSceneOrder = new List<string>();
        static readonly Dictionary<(Type, string), MethodInfo> s_akMessages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Type> s_akFilling = new List<Type>();
        static string s_sPendingScene;

        /// <summary>Length of an inspector array field ("Type.field"), where the scene table sets one; else 30.</summary>
        public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>();
        /// <summary>Paths ("A/B") of the objects that the scene being built holds inactive from the start.</summary>
        public static readonly HashSet<string> InactivePaths = new HashSet<string>();
        /// <summary>What the game logged as an error, exceptions in messages and coroutines included.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static int FrameCount { get; private set; }
        public static string LoadedScene { get; private set; }
        public const int DefaultArrayLength = 30;

        public static void RegisterScene(string sName, Action kBuild)
        {
            if (!s_akScenes.ContainsKey(sName))
                s_asSceneOrder.Add(sName);
            s_akScenes[sName] = kBuild;
        }

        internal static int sceneIndex(string sName)
        {
            return s_asSceneOrder.IndexOf(sName);
        }

        /// <summary>Everything goes (kept objects too), time and input start again.</summary>
        public static void Reset()
        {
            foreach (GameObject kRoot in m_akRoots.ToArray())
                destroyObject(kRoot);
            m_akRoots.Clear();
            m_akBehaviours.Clear();
            m_akCoroutines.Clear();
            m_akToDestroy.Clear();
            m_akKeysThisFrame.Clear();
            s_akKeysNextFrame.Clear();
            Errors.Clear();
            s_sPendingScene = null;
            LoadedScene = null;
            FrameCount = 0;
            Time.time = 0f;
            PlayerPrefs.m_akValues = null;
            Resources.m_akLoaded.Clear();
        }

        /// <summary>Loads a scene at once, as the player does at its start.</summary>
        public static void LoadScene(string sName)
        {
            if (!s_akScenes.ContainsKey(sName))
                throw new ArgumentException("no scene named " + sName);
            foreach (GameObject kRoot in m_akRoots.ToArray())
                if (!kRoot.m_bKept)
                    destroyObject(kRoot);
            Behaviour[] akKept = m_akBehaviours.ToArray();
            LoadedScene = sName;
            s_akScenes[sName]();
            foreach (Behaviour kBehaviour in akKept)
                if (kBehaviour.isActiveAndEnabled)
                    sendMessage(kBehaviour, "OnLevelWasLoaded", sceneIndex(sName));
        }

        /// <summary>Application.LoadLevel and SceneManager.LoadScene: takes effect at the end of the frame.</summary>
        internal static void requestLoad(string sName)
        {
            if (!s_akScenes.ContainsKey(sName))
            {
                Debug.LogError("Scene '" + sName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            s_sPendingScene = sName;
        }

        public static void PressKey(KeyCode eKey)
        {
            s_akKeysNextFrame.Add(eKey);
        }

        /// <summary>One frame: pending Starts, Update on every active behaviour, coroutines, then destroys and a scene load.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.time += Time.deltaTime;
            m_akKeysThisFrame.Clear();
            m_akKeysThisFrame.UnionWith(s_akKeysNextFrame);
            s_akKeysNextFrame.Clear();

            foreach (Behaviour kBehaviour in m_akBehaviours.ToArray())
                startIfDue(kBehaviour);
            foreach (Behaviour kBehaviour in m_akBehaviours.ToArray())
                if (kBehaviour.m_bStarted && kBehaviour.isActiveAndEnabled)
                    sendMessage(kBehaviour, "Update");
            foreach (Coroutine kCoroutine in m_akCoroutines.ToArray())
                if (kCoroutine.m_nFrame < FrameCount && isDue(kCoroutine))
                    step(kCoroutine);
            endOfFrame();
        }

        /// <summary>Runs the frames, then what the frame's end leaves (destroys, a scene load).</summary>
        public static void Frames(int nCount)
        {
            for (int i = 0; i < nCount; i++)
                Frame();
        }

        static void startIfDue(Behaviour kBehaviour)
        {
            if (kBehaviour.m_bStarted || !kBehaviour.m_bAwoken || !kBehaviour.isActiveAndEnabled)
                return;
            kBehaviour.m_bStarted = true;
            object kResult = sendMessage(kBehaviour, "Start");
            if (kResult is IEnumerator kRoutine && kBehaviour is MonoBehaviour kMono)
                kMono.StartCoroutine(kRoutine);
        }

        /// <summary>
        /// The end of the frame that a click or a key happened in: what was destroyed goes, a
        /// scene that was asked for loads.
        /// </summary>
        public static void EndFrame()
        {
            endOfFrame();
        }

        static void endOfFrame()
        {
            while (m_akToDestroy.Count > 0)
            {
                Object[] akObjects = m_akToDestroy.ToArray();
                m_akToDestroy.Clear();
                foreach (Object kObject in akObjects)
                {
                    if (kObject is GameObject kGameObject)
                        destroyObject(kGameObject);
                    else if (kObject is Component kComponent && !kComponent.m_bDestroyed)
                        destroyComponent(kComponent);
                    else
                        kObject.m_bDestroyed = true;
                }
            }
            if (s_sPendingScene != null)
            {
                string sScene = s_sPendingScene;
                s_sPendingScene = null;
                LoadScene(sScene);
            }
        }

        internal static IEnumerable<GameObject> allObjects(bool bIncludeInactive)
        {
            foreach (GameObject kRoot in m_akRoots.ToArray())
                foreach (GameObject kObject in subtree(kRoot, bIncludeInactive))
                    yield return kObject;
        }

        static IEnumerable<GameObject> subtree(GameObject kObject, bool bIncludeInactive)
        {
            if (kObject.m_bDestroyed || (!bIncludeInactive && !kObject.m_bActive))
                yield break;
            yield return kObject;
            foreach (Transform kChild in kObject.transform.m_akChildren.ToArray())
                foreach (GameObject kFound in subtree(kChild.gameObject, bIncludeInactive))
                    yield return kFound;
        }

        static void destroyObject(GameObject kObject)
        {
            if (kObject.m_bDestroyed)
                return;
            foreach (Transform kChild in kObject.transform.m_akChildren.ToArray())
                destroyObject(kChild.gameObject);
            foreach (Component kComponent in kObject.m_akComponents.ToArray())
                destroyComponent(kComponent);
            kObject.m_bDestroyed = true;
            Transform kParent = kObject.transform.m_kParent;
            if (kParent != null)
                kParent.m_akChildren.Remove(kObject.transform);
            else
                m_akRoots.Remove(kObject);
        }

        static void destroyComponent(Component kComponent)
        {
            if (kComponent is Behaviour kBehaviour)
            {
                if (kBehaviour.m_bAwoken && kBehaviour.isActiveAndEnabled)
                    sendMessage(kBehaviour, "OnDisable");
                if (kBehaviour.m_bAwoken)
                    sendMessage(kBehaviour, "OnDestroy");
                m_akBehaviours.Remove(kBehaviour);
                m_akCoroutines.RemoveAll(c => c.m_kOwner == kBehaviour);
            }
            kComponent.m_bDestroyed = true;
            if (!(kComponent is Transform))
                kComponent.gameObject.m_akComponents.Remove(kComponent);
        }

        internal static void componentAdded(Component kComponent)
        {
            if (!(kComponent is Behaviour kBehaviour))
                return;
            m_akBehaviours.Add(kBehaviour);
            if (kComponent.gameObject.activeInHierarchy)
                wake(kBehaviour);
        }

        static void wake(Behaviour kBehaviour)
        {
            if (!kBehaviour.m_bAwoken)
            {
                kBehaviour.m_bAwoken = true;
                sendMessage(kBehaviour, "Awake");
            }
            if (kBehaviour.m_bEnabled && !kBehaviour.m_bDestroyed && kBehaviour.gameObject.activeInHierarchy)
                sendMessage(kBehaviour, "OnEnable");
        }

        /// <summary>An object became active or inactive in the hierarchy: its behaviours wake, or are disabled.</summary>
        internal static void activationChanged(GameObject kObject, bool bWasActive)
        {
            bool bIsActive = kObject.activeInHierarchy;
            if (bWasActive == bIsActive)
                return;
            foreach (GameObject kChanged in subtree(kObject, false).ToArray())
                foreach (Behaviour kBehaviour in kChanged.m_akComponents.OfType<Behaviour>().ToArray())
                {
                    if (bIsActive)
                        wake(kBehaviour);
                    else if (kBehaviour.m_bAwoken && kBehaviour.m_bEnabled)
                        sendMessage(kBehaviour, "OnDisable");
                }
        }

        /// <summary>Calls a message by name at any access level; an exception is logged, as Unity does.</summary>
        public static object sendMessage(Component kTarget, string sMessage, params object[] akArgs)
        {
            MethodInfo kMethod = findMessage(kTarget.GetType(), sMessage);
            if (kMethod == null)
                return null;
            try
            {
                return kMethod.Invoke(kTarget, kMethod.GetParameters().Length == 0 ? null : akArgs);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(kTarget.GetType().Name + "." + sMessage + ": " + e.InnerException);
                return null;
            }
        }

        static MethodInfo findMessage(Type kType, string sMessage)
        {
            if (s_akMessages.TryGetValue((kType, sMessage), out MethodInfo kFound))
                return kFound;
            for (Type t = kType; t != null && t != typeof(Component) && kFound == null; t = t.BaseType)
                kFound = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == sMessage && m.GetParameters().Length <= 1);
            s_akMessages[(kType, sMessage)] = kFound;
            return kFound;
        }

        internal static void startCoroutine(Coroutine kCoroutine)
        {
            m_akCoroutines.Add(kCoroutine);
            step(kCoroutine);
        }

        static bool isDue(Coroutine kCoroutine)
        {
            switch (kCoroutine.m_kWait)
            {
                case WaitForSeconds _:
                    return Time.time >= kCoroutine.m_fWaitUntil;
                case Coroutine kInner:
                    return kInner.m_bDone;
                default:
                    return true;
            }
        }

        static void step(Coroutine kCoroutine)
        {
            kCoroutine.m_nFrame = FrameCount;
            bool bMore;
            try
            {
                bMore = kCoroutine.m_kRoutine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError("Coroutine of " + kCoroutine.m_kOwner.GetType().Name + ": " + e);
                bMore = false;
            }
            if (!bMore)
            {
                kCoroutine.m_bDone = true;
                m_akCoroutines.Remove(kCoroutine);
                return;
            }
            object kWait = kCoroutine.m_kRoutine.Current;
            if (kWait is IEnumerator kNested)
                kWait = kCoroutine.m_kOwner.StartCoroutine(kNested);
            if (kWait is WaitForSeconds kSeconds)
                kCoroutine.m_fWaitUntil = Time.time + kSeconds.m_fSeconds;
            kCoroutine.m_kWait = kWait;
        }

        /// <summary>
        /// Plays the part of the scene or prefab that Unity would have wired: each null public (or
        /// [SerializeField]) field of type GameObject, Sprite, a component type, or an array of these
        /// gets new placeholder objects named after the field, as children of the component's object
        /// (an object of that name already below it is taken instead).
        /// </summary>
        internal static void fillInspectorFields(Component kComponent)
        {
            Type kType = kComponent.GetType();
            if (kType.Assembly == typeof(Player).Assembly || s_akFilling.Contains(kType))
                return;
            s_akFilling.Add(kType);
            try
            {
                for (Type t = kType; t != null && t.Assembly != typeof(Player).Assembly; t = t.BaseType)
                    foreach (FieldInfo kField in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!kField.IsPublic && !kField.IsDefined(typeof(SerializeField)))
                            continue;
                        if ((kField.Attributes & FieldAttributes.NotSerialized) != 0 || kField.GetValue(kComponent) != null)
                            continue;
                        Type kFieldType = kField.FieldType;
                        if (kFieldType.IsArray && isFillable(kFieldType.GetElementType()))
                        {
                            int nLength;
                            if (!ArrayLengths.TryGetValue(kType.Name + "." + kField.Name, out nLength))
                                nLength = DefaultArrayLength;
                            Array akValues = Array.CreateInstance(kFieldType.GetElementType(), nLength);
                            for (int i = 0; i < nLength; i++)
                                akValues.SetValue(placeholderFor(kComponent, kField.Name + "[" + i + "]", kFieldType.GetElementType(), false), i);
                            kField.SetValue(kComponent, akValues);
                        }
                        else if (isFillable(kFieldType))
                            kField.SetValue(kComponent, placeholderFor(kComponent, kField.Name, kFieldType, true));
                    }
            }
            finally
            {
                s_akFilling.Remove(kType);
            }
        }

        /// <summary>A descendant of that name, depth first: where the scene put the object deeper down.</summary>
        static Transform findBelow(Transform kParent, string sName)
        {
            foreach (Transform kChild in kParent.m_akChildren)
            {
                Transform kFound = kChild.name == sName ? kChild : findBelow(kChild, sName);
                if (kFound != null)
                    return kFound;
            }
            return null;
        }

        static bool isFillable(Type kType)
        {
            return kType == typeof(GameObject) || kType == typeof(Sprite)
                || (typeof(Component).IsAssignableFrom(kType) && !kType.IsAbstract && kType != typeof(Component));
        }

        static object placeholderFor(Component kOwner, string sName, Type kType, bool bSingle)
        {
            if (kType == typeof(Sprite))
                return Sprite.blank(sName);
            Transform kChild = kOwner.transform.Find(sName) ?? findBelow(kOwner.transform, sName);
            // A script's field (not an array's element) takes a child that already carries that
            // script, as a scene's reference to it would.
            if (kChild == null && bSingle && kType.Assembly != typeof(Player).Assembly && typeof(Component).IsAssignableFrom(kType))
                kChild = kOwner.transform.m_akChildren.Find(c => c.gameObject.findComponent(kType) != null);
            GameObject kObject;
            if (kChild != null)
                kObject = kChild.gameObject;
            else
            {
                kObject = new GameObject(sName, kOwner.gameObject.m_bPrefab);
                kObject.m_bPlaceholder = true;
                kObject.transform.SetParent(kOwner.transform);
                kObject.m_bActive = !InactivePaths.Contains(pathOf(kObject.transform));
            }
            if (kType == typeof(GameObject))
                return kObject;
            if (typeof(Transform).IsAssignableFrom(kType))
                return kObject.transform;
            if (s_akFilling.Contains(kType))
                return kObject.findComponent(kType);
            return kObject.GetComponent(kType);
        }

        /// <summary>
        /// A scene object of the host's table by path "A/B": the parts that are not there yet are made,
        /// as placeholders (a kept object of an earlier scene is not taken).
        /// </summary>
        public static GameObject MakePlaceholder(string sPath)
        {
            Transform kParent = null;
            foreach (string sName in sPath.Split('/'))
            {
                Transform kFound = kParent != null ? kParent.Find(sName)
                    : m_akRoots.Find(o => o.name == sName && !o.m_bKept && !o.m_bDestroyed)?.transform;
                if (kFound == null)
                {
                    GameObject kObject = new GameObject(sName);
                    kObject.m_bPlaceholder = true;
                    kObject.transform.SetParent(kParent);
                    kObject.m_bActive = !InactivePaths.Contains(pathOf(kObject.transform));
                    kFound = kObject.transform;
                }
                kParent = kFound;
            }
            return kParent.gameObject;
        }

        /// <summary>Each active object with its path, depth first: what is on the screen.</summary>
        public static IEnumerable<(string, GameObject)> ActiveObjects()
        {
            return allObjects(false).Select(o => (pathOf(o.transform), o));
        }

        static string pathOf(Transform t)
        {
            return t.m_kParent == null ? t.name : pathOf(t.m_kParent) + "/" + t.name;
        }
    }
}
