// A plain stand-in for the Unity engine, written from the scripts' calls, not from Unity's own
// source: camera, animation, sound and sprites. Nothing is rendered or heard; the screen listing
// and printed lines tell what would be.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The fixed screen, in pixels, and the half-height of the world it shows.
        private const float Width = 800, Height = 600, HalfHeight = 5;

        public Color backgroundColor;

        /// <summary>
        /// The active scene's camera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        /// <summary>
        /// Screen pixels, (0, 0) at the bottom left, onto the world around the camera; z is the
        /// camera's z plus the point's.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float scale = HalfHeight / (Height / 2);
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (point.x - Width / 2) * scale, camera.y + (point.y - Height / 2) * scale, camera.z + point.z);
        }

        internal override string Shown => "background " + backgroundColor;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Set by the host, as the controller's animations define them: a trigger, or a bool
        /// turning true, sends the named method to the object's scripts in the same frame.
        /// </summary>
        public Dictionary<string, string> events = new Dictionary<string, string>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value)
        {
            bool turnedOn = value && !GetBool(name);
            bools[name] = value;
            if (turnedOn) PlayEvent(name);
        }

        /// <summary>
        /// The trigger's animation plays at once, and so takes the trigger.
        /// </summary>
        public void SetTrigger(string name) => PlayEvent(name);

        public void SetFloat(string name, float value) => floats[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;

        private void PlayEvent(string name)
        {
            if (events.TryGetValue(name, out string method)) Engine.Send(gameObject, method);
        }

        internal override string Shown => string.Join(" ", bools.Select(b => b.Key + "=" + b.Value));
    }

    /// <summary>
    /// A blank placeholder for a sound, known by its name.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Prints what it plays, with the volume.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() => Console.WriteLine($"theme {clip?.name} at volume {Engine.F(volume)}");

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound {clip?.name} at volume {Engine.F(volume)}");
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);

        internal override string Shown => "color " + color;
    }

    /// <summary>
    /// Editor drawing, which a player never sees: it draws nothing.
    /// </summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawRay(Vector3 from, Vector3 direction) { }

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
