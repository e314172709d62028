// Stand-in for the Unity engine: sprites, renderers, sound and the camera. Nothing is drawn or
// heard; what would be shown or played is kept for the start to print.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        public void Play() => Engine.sounds.Add(clip?.name);
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; }

        public static Camera main => Engine.objects.Find(o => o.name == "Main Camera")?.GetComponent<Camera>();
    }

    public static class Screen
    {
        public static int width => 1365;
        public static int height => 768;
    }
}
