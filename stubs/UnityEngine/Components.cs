// Stand-in for Unity's built-in components that the scripts use. Physics is not simulated:
// AddForce is recorded and nothing more, and no collision is ever reported.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public class Rigidbody2D : Component
    {
        internal Vector3 force;

        public void AddForce(Vector2 f) => force = force + f;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public Transform transform { get; }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1f;
    }

    public class ParticleSystemRenderer : Component
    {
        public float lengthScale = 1f;
        public float velocityScale;
    }

    // The Android plug-in (com.ralrito.Utils: ads, splash, exit): it prints the call and does nothing
    // else. Its answers reach the game only as messages the host sends.
    public class AndroidJavaObject
    {
        readonly string class_name;

        public AndroidJavaObject(string className)
        {
            class_name = className;
        }

        public void CallStatic(string methodName) => Console.WriteLine("android: " + class_name + "." + methodName);
    }
}
