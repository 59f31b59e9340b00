// Stand-in for Unity's built-in components and assets (Camera, renderers, Animation, CanvasGroup, AudioSource, 3D physics, Sprite, Texture2D, TextAsset, Material, AudioClip).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in Engine.Live<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        /// <summary>
        /// Maps through a fixed 1080 by 1920 screen at 100 pixels per unit around the camera
        /// position, unlike Unity, which uses the camera's projection and the real screen size.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - 540f) / 100f, c.y + (position.y - 960f) / 100f, c.z + position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3((position.x - c.x) * 100f + 540f, (position.y - c.y) * 100f + 960f, position.z - c.z);
        }
        internal static Vector3 ToScreen(Vector3 world)
        {
            var m = main;
            return m != null ? m.WorldToScreenPoint(world) : new Vector3(world.x * 100f + 540f, world.y * 100f + 960f, world.z);
        }
    }

    public class CanvasGroup : Behaviour
    {
        [field: SerializeField] public float alpha { get; set; } = 1f;
    }

    public class Renderer : Component
    {
        [field: SerializeField] public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        [field: SerializeField] public Sprite sprite { get; set; }
        [field: SerializeField] public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class Animation : Behaviour
    {
        [field: SerializeField] public string playing { get; private set; }
        /// <summary>
        /// Records the name and returns true for any name, whereas Unity returns false when the
        /// component has no clip of that name.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class BoxCollider : Component
    {
        [field: SerializeField] public Vector3 center { get; set; }
        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, s));
            }
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { rect = rect, name = texture != null ? texture.name : "" };
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        Texture2D() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        TextAsset() { }
        public string text { get; } = "";
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        [field: SerializeField] public bool mute { get; set; }
        public void PlayOneShot(AudioClip clip) { if (!mute) Debug.Log("PlayOneShot: " + (clip != null ? clip.name : "none")); }
    }
}
