// Stand-in for the Unity engine (not Unity itself): the built-in components the scripts use, with
// no physics or rendering; audio prints what it plays, and a character controller walks on y = 0.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1f;
        public AudioClip clip;
        double playingUntil = -1;

        public bool isPlaying { get { return Engine.realTime < playingUntil; } }

        void Print(AudioClip played)
        {
            if (!mute && played != null) Console.WriteLine("Sound: " + played.name + " at volume " + volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
        }

        public void Play()
        {
            playingUntil = clip == null ? -1 : Engine.realTime + clip.length;
            Print(clip);
        }

        public void Stop() { playingUntil = -1; }

        public void PlayOneShot(AudioClip clip) { Print(clip); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14 }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public RigidbodyConstraints constraints;
    }

    public struct SoftJointLimit
    {
        public float limit;
    }

    public class ConfigurableJoint : Component
    {
        public SoftJointLimit lowAngularXLimit, highAngularXLimit, angularZLimit;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Grounded here means y is at or below zero, with no collider involved; Unity instead
        /// reports whether the last Move touched something below.
        /// </summary>
        public bool isGrounded { get { return transform.position.y <= 0; } }

        public void Move(Vector3 motion)
        {
            // This stub only keeps y from going below zero and ignores every collider, unlike
            // Unity, where Move stops and slides at what it hits.
            Vector3 p = transform.position + motion;
            transform.position = new Vector3(p.x, Math.Max(0, p.y), p.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour { }
}
