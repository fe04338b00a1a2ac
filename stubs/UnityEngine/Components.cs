// Stand-in of the game engine (not the engine itself): the built-in components the scripts touch.
// Nothing is drawn, played or simulated; each keeps the state the scripts set on it.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// In this stub it is a plain field that gives back the assigned Material itself, whereas
        /// Unity's getter gives each renderer its own copy.
        /// </summary>
        public Material material;
        public int sortingOrder;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        private string playing;

        /// <summary>
        /// Here any name plays and returns true until another replaces it, whereas Unity fails for
        /// a missing clip and ends an unlooped clip when it finishes.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>A sphere of radius about the object's position, for Physics.Raycast.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = distance;
            Vector3 d = direction.normalized;
            foreach (GameObject o in Engine.objects)
            {
                Collider c = o.GetComponent<Collider>();
                if (c == null || !o.activeInHierarchy)
                {
                    continue;
                }
                Vector3 toCentre = o.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                if (missSquared > c.radius * c.radius)
                {
                    continue;
                }
                float enter = along - (float)System.Math.Sqrt(c.radius * c.radius - missSquared);
                if (enter >= 0 && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.collider = c;
                    hitInfo.point = origin + d * enter;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
