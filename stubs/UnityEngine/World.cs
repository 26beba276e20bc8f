// Stand-in for the game engine's physics, navigation, cameras, rendering, animation and sound, in
// plain geometry: every collider is a sphere around its object, a navigation agent walks straight to
// its destination, a renderer draws nothing and sound plays nothing.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            if (enabled)
                transform.position += motion;
        }
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        /// <summary>
        /// The force is added straight to velocity. Unity's default ForceMode.Force scales it by
        /// mass and the physics time step.
        /// </summary>
        public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest enabled collider the ray enters within maxDistance; one the ray starts in is
        // not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                Vector3 toCentre = collider.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float offSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                float radiusSquared = collider.radius * collider.radius;
                if (Vector3.Dot(toCentre, toCentre) <= radiusSquared || along < 0 || offSquared > radiusSquared)
                    continue;
                float distance = along - (float)Math.Sqrt(radiusSquared - offSquared);
                if (distance > nearest)
                    continue;
                nearest = distance;
                Vector3 point = ray.origin + ray.direction * distance;
                hitInfo = new RaycastHit { collider = collider, point = point, normal = (point - collider.transform.position) / collider.radius };
            }
            return hitInfo.collider != null;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
        public float distance;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        /// <summary>
        /// In this stub acceleration is never read, so the agent walks at full speed at once.
        /// Unity's agent instead speeds up by it.
        /// </summary>
        public float acceleration = 8f;
        Vector3 target;
        bool hasDestination, stopped;

        public Vector3 destination
        {
            get => hasDestination ? target : transform.position;
            set { target = value; hasDestination = true; }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public void Stop() => stopped = true;
        public void Resume() => stopped = false;

        // Nothing stands in the way: the hit is the target itself.
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(transform.position, targetPosition) };
            return false;
        }

        internal void Walk()
        {
            if (hasDestination && !stopped)
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }

    public static class NavMesh
    {
        // The whole world is walkable.
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        // The reticle sits at the screen's centre: the ray runs along the camera's forward direction.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * new Vector3(0, 0, 1));
    }

    public class Renderer : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which makes isVisible true only while some camera renders the object, this
        /// stub checks only the enabled and active flags.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool IsPlaying(string name) => playing == name;
        /// <summary>
        /// A played name counts as playing until another Play. Unity's Animation stops playing a
        /// clip once it ends unless it loops.
        /// </summary>
        public void Play(string animation) => playing = animation;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
