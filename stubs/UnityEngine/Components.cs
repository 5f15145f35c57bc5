// Engine stand-in (not the engine): animation, sound, colliders, rays and waits, with the members the
// scripts call. No picture or sound is made: an animation keeps the clip it plays, a sound is a line.
using System;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        /// <summary>The clip last asked to play.</summary>
        public string playing { get; private set; }

        public void CrossFade(string animation) => playing = animation;

        public void Play(string animation) => playing = animation;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool playOnAwake = true;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public class Collider : Behaviour
    {
        /// <summary>Half the box's size on each axis.</summary>
        internal virtual Vector3 extents => Vector3.zero;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position, reach = extents + other.extents;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }
    }

    /// <summary>A box of this size around its object's position, along the world's axes.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 extents => size * 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest collider box that the ray enters, if any; a box the ray starts in is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var c in Engine.Colliders())
            {
                Vector3 low = c.transform.position - c.extents, high = c.transform.position + c.extents;
                float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
                Slab(origin.x, direction.x, low.x, high.x, ref enter, ref leave);
                Slab(origin.y, direction.y, low.y, high.y, ref enter, ref leave);
                Slab(origin.z, direction.z, low.z, high.z, ref enter, ref leave);
                if (enter > 0 && enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        static void Slab(float origin, float direction, float low, float high, ref float enter, ref float leave)
        {
            if (direction == 0)
            {
                if (origin <= low || origin >= high)
                    enter = float.PositiveInfinity;
                return;
            }
            float a = (low - origin) / direction, b = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(a, b));
            leave = Math.Min(leave, Math.Max(a, b));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
