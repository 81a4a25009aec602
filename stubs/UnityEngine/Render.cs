// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        [System.NonSerialized] bool own;

        // As in Unity, reading material gives this renderer its own copy first.
        public Material material
        {
            get
            {
                if (!own && sharedMaterial != null)
                {
                    sharedMaterial = Instantiate(sharedMaterial);
                    sharedMaterial.name = sharedMaterial.name.Replace("(Clone)", " (Instance)");
                }
                own = true;
                return sharedMaterial;
            }
            set { sharedMaterial = value; own = false; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;

        // plain perspective projection: x, y in pixels from the bottom left, z the depth
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            // The scale comes from a fixed vertical view angle, because this Camera has no
            // fieldOfView to read; Unity uses the camera's own fieldOfView. A point at depth zero
            // is moved to a tiny positive depth so the division below stays finite.
            float f = Screen.height / 2f / (float)System.Math.Tan(System.Math.PI / 6); // 60 degrees field of view
            if (v.z == 0) v.z = 1e-5f;
            return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    public static class Shader
    {
        internal static Dictionary<int, object> globals = new Dictionary<int, object>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
        public static void SetGlobalFloat(int id, float value) => globals[id] = value;
    }

    public class ParticleSystem : Component
    {
        float speed = 5f;
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve startSpeed { get => new MinMaxCurve(ps.speed); set => ps.speed = value.constant; }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }

    // IMGUI: only labels, recorded into Host.Labels.
    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public int fontSize;
        /// <summary>
        /// The size is estimated as 0.6 of the font size per character by 1.2 of the font size,
        /// with 12 when fontSize is 0 or less; for "Play" at 20 that is 48 by 24. Unity measures
        /// the text with the font's real glyph metrics.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) => new Vector2((content.text ?? "").Length * (fontSize > 0 ? fontSize : 12) * 0.6f, (fontSize > 0 ? fontSize : 12) * 1.2f);
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
        public static void Label(Rect position, string text) => Host.Labels.Add(text);
    }
}
