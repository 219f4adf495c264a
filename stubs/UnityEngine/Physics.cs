// Stand-in for the Unity engine: plain 2D physics. A dynamic body moves by its velocity each fixed
// step, and MovePosition takes a body to its target at the next fixed step; contacts are begun and
// ended by the host (Host.BeginContact) and no collision response is computed. A collider on a
// child of a body reports to the body's object as well.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        /// <summary>Set by the host: contacts with a trigger send OnTrigger*2D, others OnCollision*2D.</summary>
        public bool isTrigger { get; set; }

        internal bool live
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }

        public int GetContacts(ContactFilter2D contactFilter, Collider2D[] results)
        {
            int count = 0;
            foreach (Physics2D.Contact c in Physics2D.contacts)
            {
                Collider2D other = c.a == this ? c.b : c.b == this ? c.a : null;
                if (other == null || c.trigger || !contactFilter.Passes(other.gameObject.layer)) continue;
                if (count < results.Length) results[count++] = other;
            }
            return count;
        }
    }

    public sealed class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public RigidbodyType2D bodyType { get; set; }

        /// <summary>Where MovePosition last asked the body to go; the next fixed step takes it there.</summary>
        internal Vector2? target;

        public Vector2 position
        {
            get { return transform.position; }
        }

        public void MovePosition(Vector2 target)
        {
            this.target = target;
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public struct LayerMask
    {
        public int value { get; set; }
    }

    public struct ContactFilter2D
    {
        private bool useLayerMask;
        private LayerMask layerMask;

        public void SetLayerMask(LayerMask mask)
        {
            layerMask = mask;
            useLayerMask = true;
        }

        internal bool Passes(int layer)
        {
            return !useLayerMask || (layerMask.value & (1 << layer)) != 0;
        }
    }

    public static class Physics2D
    {
        internal sealed class Contact
        {
            internal Collider2D a;
            internal Collider2D b;
            internal bool trigger;
        }

        internal static readonly List<Contact> contacts = new List<Contact>();
        internal static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignoredPairs.Add((collider1, collider2));
            ignoredPairs.Add((collider2, collider1));
        }

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add((layer1, layer2));
            ignoredLayers.Add((layer2, layer1));
        }

        internal static bool Begin(Collider2D a, Collider2D b)
        {
            if (!a.live || !b.live || Find(a, b) != null || ignoredPairs.Contains((a, b))
                || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)))
                return false;
            Contact c = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
            contacts.Add(c);
            Notify(c, "Enter");
            return true;
        }

        internal static void End(Collider2D a, Collider2D b)
        {
            Contact c = Find(a, b);
            if (c == null) return;
            contacts.Remove(c);
            Notify(c, "Exit");
        }

        private static Contact Find(Collider2D a, Collider2D b)
        {
            return contacts.FirstOrDefault(c => (c.a == a && c.b == b) || (c.a == b && c.b == a));
        }

        /// <summary>
        /// One fixed step: a body that MovePosition called for goes to the last target asked, other
        /// dynamic bodies move by their velocity, contacts whose collider went away end, and
        /// triggers still touching get their Stay message.
        /// </summary>
        internal static void Step()
        {
            foreach (GameObject go in World.objects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null || go.destroyed || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                if (body.target.HasValue) go.transform.position = new Vector3(body.target.Value.x, body.target.Value.y, p.z);
                else if (body.bodyType == RigidbodyType2D.Dynamic)
                    go.transform.position = new Vector3(p.x + body.velocity.x * Time.fixedDeltaTime, p.y + body.velocity.y * Time.fixedDeltaTime, p.z);
                body.target = null;
            }
            foreach (Contact c in contacts.ToArray())
            {
                if (!c.a.live || !c.b.live) End(c.a, c.b);
                else if (c.trigger) Notify(c, "Stay");
            }
        }

        private static void Notify(Contact c, string phase)
        {
            string message = (c.trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            Deliver(c.a, c.b, message, c.trigger);
            Deliver(c.b, c.a, message, c.trigger);
        }

        /// <summary>
        /// The message goes to the collider's object and, for a collider on a child of a body, to
        /// the body's object too, as a compound collider does.
        /// </summary>
        private static void Deliver(Collider2D to, Collider2D other, string message, bool trigger)
        {
            if (to.gameObject.destroyed) return;
            object argument = trigger ? other : new Collision2D(other.gameObject);
            World.Send(to.gameObject, message, argument);
            for (Transform t = to.transform; t != null; t = t.parent)
            {
                if (t.GetComponent<Rigidbody2D>() == null) continue;
                if (t != to.transform) World.Send(t.gameObject, message, argument);
                break;
            }
        }
    }
}
