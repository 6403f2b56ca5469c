// Stand-in for the Unity engine (not Unity itself): sprites, camera, sound and text. Nothing is
// drawn or heard here: sound and text changes are printed, one line each, by Host.Print.
using System.Globalization;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
        public int sortingOrder { get; set; }
    }

    public class Camera : Behaviour
    {
        // The scene's camera: the first active one.
        public static Camera main
        {
            get
            {
                // Any tag qualifies here, unlike Unity, which returns only an enabled camera
                // tagged MainCamera.
                foreach (GameObject g in Host.all)
                {
                    var c = g.GetComponent<Camera>();
                    if (c != null && c.enabled && g.activeInHierarchy) return c;
                }
                return null;
            }
        }

        // Screen pixel (x, y), origin bottom left, to the world point of the 240 x 400 field.
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x * 0.01f - 1.2f, p.y * 0.01f - 2f, 0f); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        AudioClip _clip;
        float _volume = 1f;
        // As in Unity, a new clip stops what was playing.
        public AudioClip clip
        {
            get { return _clip; }
            set { if (value != _clip) isPlaying = false; _clip = value; }
        }
        public float volume
        {
            get { return _volume; }
            set
            {
                if (isPlaying && value != _volume) Host.Print(string.Format(CultureInfo.InvariantCulture, "volume {0} {1}", _clip?.name, value));
                _volume = value;
            }
        }
        public bool loop { get; set; }
        /// <summary>
        /// Stays true until Stop or a new clip, since nothing here tracks playback; in Unity it
        /// turns false when a non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Print(string.Format(CultureInfo.InvariantCulture, "play {0} volume {1} loop {2}", clip?.name, volume, loop));
        }

        public void Stop()
        {
            if (isPlaying) Host.Print("stop " + clip?.name);
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip c, float volumeScale)
        {
            // Prints volumeScale alone, whereas Unity plays the shot at volumeScale times this
            // source's volume.
            Host.Print(string.Format(CultureInfo.InvariantCulture, "se {0} volume {1}", c?.name, volumeScale));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string _text = "";
        public string text
        {
            get { return _text; }
            set
            {
                if (value == _text) return;
                _text = value;
                Host.Print("text " + name + ": " + value.Replace("\n", "\\n"));
            }
        }
    }
}
