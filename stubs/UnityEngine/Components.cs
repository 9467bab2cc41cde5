// Stands in for the Unity engine, which is not rebuilt: its physics, animator and audio, with only the
// members the scripts in src/ call. The ground plane y = 0 is the only surface; nothing animates or sounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool freezeRotation;
        public float mass = 1;
        public float drag;
        public Vector3 velocity;
        private Vector3 force;

        public void AddForce(Vector3 force)
        {
            this.force = this.force + force;
        }

        /// <summary>One physics step: the force, gravity while useGravity, drag, and the ground.</summary>
        internal void Step(float dt)
        {
            velocity = velocity + force * (dt / mass);
            force = new Vector3();
            if (useGravity)
            {
                velocity.y -= 9.81f * dt;
            }
            velocity = velocity * Math.Max(0, 1 - drag * dt);
            var p = transform.position + velocity * dt;
            if (p.y <= 0)
            {
                p.y = 0;
                velocity.y = 0;
            }
            transform.position = p;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>Casts a ray at the ground plane y = 0.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            var d = direction.normalized;
            float distance = d.y < 0 && origin.y >= 0 ? origin.y / -d.y : float.PositiveInfinity;
            hitInfo = new RaycastHit { point = origin + d * distance, distance = distance };
            return distance <= maxDistance;
        }
    }

    /// <summary>Stores its parameters; nothing animates.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }

        public override string ToString() => "Animator(" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + ")";
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;

        public override string ToString() => "AudioSource(" + (isPlaying ? "playing" : "paused") + (mute ? ", muted)" : ")");
    }
}
