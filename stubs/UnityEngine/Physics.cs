// A plain stand-in for the Unity engine's 2D physics, written from the scripts' calls, not from
// Unity's own source: axis-aligned boxes, no rotation, friction, bounce or layer matrix.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        /// <summary>
        /// The mass is 1: a force adds force × deltaTime to the velocity, an impulse the force itself.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// Carries only the other object here, unlike Unity's Collision2D, which also gives the
    /// colliders, contact points and relative velocity.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Holds only the collider and distance, unlike Unity's RaycastHit2D, which also gives the
    /// point, normal and fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        private const float Touching = 0.01f;
        private static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        private static HashSet<GameObject> hovered = new HashSet<GameObject>();

        /// <summary>
        /// The nearest box on the mask that the ray meets within the distance, one holding the
        /// origin included.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = default;
            direction = direction.normalized;
            foreach (BoxCollider2D box in OnMask(layerMask))
            {
                Vector2 min = Min(box), max = min + box.size;
                float near = 0, far = distance;
                if (Slab(origin.x, direction.x, min.x, max.x, ref near, ref far)
                    && Slab(origin.y, direction.y, min.y, max.y, ref near, ref far)
                    && (!hit || near < hit.distance))
                {
                    hit = new RaycastHit2D { collider = box, distance = near };
                }
            }
            return hit;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return OnMask(layerMask).Where(box => Distance(point, box) <= radius).ToArray<Collider2D>();
        }

        /// <summary>
        /// One step: bodies fall and move, solid bodies are pushed out of solid boxes that have no
        /// body, then contacts that begin or end are sent to both objects.
        /// </summary>
        internal static void Step()
        {
            BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
            BoxCollider2D[] walls = boxes.Where(w => !w.isTrigger && w.GetComponent<Rigidbody2D>() == null).ToArray();
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity += Vector2.down * (9.81f * body.gravityScale * Time.deltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                BoxCollider2D box = body.GetComponent<BoxCollider2D>();
                if (box == null || box.isTrigger) continue;
                // Only boxes without a body push a body out, so two solid bodies pass through each
                // other here, unlike Unity, where dynamic bodies collide.
                foreach (BoxCollider2D wall in walls) PushOut(body, box, wall);
            }
            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    Vector2 depth = Overlap(boxes[i], boxes[j]);
                    bool anyBody = boxes[i].GetComponent<Rigidbody2D>() != null || boxes[j].GetComponent<Rigidbody2D>() != null;
                    if (anyBody && depth.x > -Touching && depth.y > -Touching) touching.Add((boxes[i], boxes[j]));
                }
            }
            foreach (var (a, b) in touching.Except(contacts)) Contact(a, b, "Enter");
            foreach (var (a, b) in contacts.Except(touching)) Contact(a, b, "Exit");
            contacts = touching;
        }

        /// <summary>
        /// Sends OnMouseEnter and OnMouseExit as the pointer comes over a box and leaves it.
        /// </summary>
        internal static void MoveMouse()
        {
            if (Camera.main == null) return;
            Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            HashSet<GameObject> under = Object.FindObjectsOfType<BoxCollider2D>().Where(box => Distance(point, box) == 0).Select(box => box.gameObject).ToHashSet();
            foreach (GameObject gameObject in under.Except(hovered)) Engine.Send(gameObject, "OnMouseEnter");
            foreach (GameObject gameObject in hovered.Except(under)) Engine.Send(gameObject, "OnMouseExit");
            hovered = under;
        }

        private static void Contact(BoxCollider2D a, BoxCollider2D b, string phase)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (!a.isTrigger && !b.isTrigger)
                {
                    Engine.Send(self.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = other.gameObject });
                }
                else if (phase == "Enter")
                {
                    Engine.Send(self.gameObject, "OnTriggerEnter2D", other);
                }
            }
        }

        private static void PushOut(Rigidbody2D body, BoxCollider2D box, BoxCollider2D wall)
        {
            Vector2 depth = Overlap(box, wall);
            if (depth.x <= 0 || depth.y <= 0) return;
            Vector3 position = body.transform.position, wallPosition = wall.transform.position;
            if (depth.x < depth.y)
            {
                position.x += position.x < wallPosition.x ? -depth.x : depth.x;
                body.velocity.x = 0;
            }
            else
            {
                position.y += position.y < wallPosition.y ? -depth.y : depth.y;
                body.velocity.y = 0;
            }
            body.transform.position = position;
        }

        // How far two boxes overlap along each axis; negative for a gap.
        private static Vector2 Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 gap = (Vector2)a.transform.position - (Vector2)b.transform.position;
            return new Vector2((a.size.x + b.size.x) / 2 - Math.Abs(gap.x), (a.size.y + b.size.y) / 2 - Math.Abs(gap.y));
        }

        private static Vector2 Min(BoxCollider2D box) => (Vector2)box.transform.position - box.size * 0.5f;

        private static float Distance(Vector2 point, BoxCollider2D box)
        {
            Vector2 min = Min(box), max = min + box.size;
            return (new Vector2(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y)) - point).magnitude;
        }

        // Narrows [near, far], the part of the ray inside the box along one axis; false once it is empty.
        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        private static IEnumerable<BoxCollider2D> OnMask(int layerMask)
        {
            return Object.FindObjectsOfType<BoxCollider2D>().Where(box => (layerMask & (1 << box.gameObject.layer)) != 0);
        }
    }
}
