// Stand-in for UnityEngine's built-in components and assets, and UnityEngine.UI's Text, Image and
// Button. Each keeps the values set on it; nothing is drawn, played or simulated.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }

        public Color color { get; set; } = Color.white;
    }

    public class AudioClip : Object { }

    public class Light : Behaviour
    {
        Color lightColor = Color.white;

        public Color color { get { return Alive(this).lightColor; } set { Alive(this).lightColor = value; } }
    }

    public class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    public class Camera : Behaviour
    {
        const float OrthographicSize = 5;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        /// <summary>Orthographic: the screen's centre is the camera's position, its height
        /// 2 * OrthographicSize units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            // This stub always projects as an orthographic camera of size 5 centred on its
            // position, whatever the camera's own settings; Unity uses the camera's actual
            // projection and orthographic size or field of view.
            float unit = 2 * OrthographicSize / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (point.x - Screen.width / 2f) * unit, p.y + (point.y - Screen.height / 2f) * unit, p.z + point.z);
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public float volume { get; set; } = 1;

        public void Play() { isPlaying = true; }
        public void PlayDelayed(float delay) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played.</summary>
        public string playing { get; private set; }

        /// <summary>
        /// Always returns true and only records the name; Unity returns false when the component
        /// has no clip of that name.
        /// </summary>
        public bool Play(string animation) { playing = animation; return true; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>A box at the object's position, the size of its scale.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class BoxCollider : Collider { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Color color { get; set; } = Color.white;
        float fill = 1;

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}
