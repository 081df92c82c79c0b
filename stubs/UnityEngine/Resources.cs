// Stand-in for Unity's Resources and its assets: a TextAsset is read from Resources/<path>.txt
// beside the game's assembly (an absent table gives null); art and sound with no file give blank
// placeholders named after the path (missing art); a prefab path gives a placeholder prefab.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> m_akLoaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>The same asset each time it is asked for, as in Unity.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (m_akLoaded.TryGetValue((path, systemTypeInstance), out Object kLoaded))
                return kLoaded;
            string sName = path.Split('/').Last();
            Object kAsset;
            if (systemTypeInstance == typeof(TextAsset))
            {
                string sFile = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                kAsset = File.Exists(sFile) ? new TextAsset(File.ReadAllText(sFile)) { name = sName } : null;
            }
            else if (systemTypeInstance == typeof(Sprite))
                kAsset = Sprite.blank(path);
            else if (systemTypeInstance == typeof(Texture2D))
                kAsset = new Texture2D(path);
            else if (systemTypeInstance == typeof(Font))
                kAsset = new Font { name = path };
            else if (systemTypeInstance == typeof(AudioClip))
                kAsset = new AudioClip { name = path };
            else
            {
                // Any type not matched above, Object included, gets a GameObject here. So Load<T>
                // for such a T gives null through the as cast, while Unity loads the asset of that
                // type.
                GameObject kPrefab = new GameObject(sName, true);
                kPrefab.m_bPlaceholder = true;
                kAsset = kPrefab;
            }
            m_akLoaded[(path, systemTypeInstance)] = kAsset;
            return kAsset;
        }

        /// <summary>A font the engine brings along.</summary>
        public static Object GetBuiltinResource(Type type, string path)
        {
            return Load(path, type);
        }

        /// <summary>Scene objects' components, inactive ones included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            // Only components are searched here, so asking for GameObject gives an empty array.
            // Unity also returns loaded assets and GameObjects.
            return Player.allObjects(true).SelectMany(o => o.m_akComponents).OfType<T>().ToArray();
        }
    }

    public class Font : Object
    {
    }

    public class TextAsset : Object
    {
        readonly string m_sText;

        public TextAsset(string text)
        {
            m_sText = text;
        }

        public string text
        {
            get { return m_sText; }
        }
    }

    public class Texture2D : Object
    {
        readonly Color[] m_akPixels;
        readonly bool m_bReadable;

        public int width { get; }
        public int height { get; }

        /// <summary>A texture made by code: readable, transparent until set.</summary>
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_akPixels = new Color[width * height];
            m_bReadable = true;
        }

        /// <summary>Missing art: a blank texture whose pixels can't be read, as an imported one without Read/Write.</summary>
        internal Texture2D(string sName)
        {
            name = sName;
            width = 1;
            height = 1;
            m_akPixels = new Color[1];
        }

        public Color GetPixel(int x, int y)
        {
            if (!m_bReadable)
                throw new UnityException("Texture '" + name + "' is not readable, the texture memory can not be accessed from scripts.");
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return m_akPixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            m_akPixels[y * width + x] = color;
        }
    }

    public enum SpriteMeshType
    {
        FullRect, Tight
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect textureRect { get; private set; }
        public Vector4 border { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, new Vector4(0, 0, 0, 0));
        }

        /// <summary>
        /// This stub ignores pivot, pixelsPerUnit, extrude and meshType, which Unity uses to build
        /// the sprite's geometry and size.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            return new Sprite { texture = texture, textureRect = rect, border = border, name = texture.name };
        }

        internal static Sprite blank(string sName)
        {
            Texture2D kTexture = new Texture2D(sName);
            return new Sprite { texture = kTexture, textureRect = new Rect(0, 0, 1, 1), name = sName };
        }
    }
}
