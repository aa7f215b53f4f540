// Stand-in for Unity (UnityEngine): assets, camera, audio and 2D colliders, and the UI (UnityEngine.UI,
// UnityEngine.Events). Sound is a device and isn't rebuilt: AudioSource.Play writes a line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play() => Debug.Log("play " + clip?.name);
    }

    public class Collider2D : Behaviour { }

    // Points in the object's local space.
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        internal Vector3[] World() => points.Select(p => transform.TransformPoint(new Vector3(p.x, p.y, 0))).ToArray();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        Sprite over;
        public Sprite sprite;

        public Sprite overrideSprite { get => over ?? sprite; set => over = value; }
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }
}
