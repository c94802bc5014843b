// Stand-in for the Unity engine's built-in components (not a rebuild): sound and particles only keep
// whether they play, colliders only gate the pointer's messages, and nothing is drawn.
namespace UnityEngine {

    public class AudioSource : Behaviour {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Collider2D : Behaviour {
    }

    public class BoxCollider2D : Collider2D {
    }

    // A unit square on the object's position, scaled by its localScale.
    public class Renderer : Component {
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    // Screen units are world units.
    public class Camera {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
