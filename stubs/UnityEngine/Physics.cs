// Stand-in for the Unity engine's camera and physics: a plain perspective camera over Screen, box
// colliders from the object's position and a size, rigidbodies that take impulses, and a ray-cast.
// Nothing moves by itself: there is no physics simulation and no rendering.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f, fieldOfView = 60;

        public static Camera main
        {
            get { return Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        // The direction through a screen point, at a depth of 1 in front of the camera.
        Vector3 View(Vector3 p)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            return transform.rotation * new Vector3((2 * p.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * p.y / Screen.height - 1) * t, 1);
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, View(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + View(position) * position.z; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        public float mass = 1;
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
    }

    public class ConstantForce : Behaviour { public Vector3 force; }

    public struct RaycastHit { public Collider collider; public float distance; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()))
            {
                float d;
                if (c.bounds.IntersectRay(ray, out d) && d < hit.distance) hit = new RaycastHit { collider = c, distance = d };
            }
            return hit.collider != null;
        }
    }
}
