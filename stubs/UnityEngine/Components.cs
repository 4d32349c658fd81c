// Stand-in for Unity's built-in components and assets that the scripts use: audio, Rigidbody,
// Collider, ParticleSystem, Material, Sprite. Nothing is rendered or heard; audio prints what plays.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("Audio: " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : string.Empty) + (AudioListener.volume == 0 ? " (muted)" : string.Empty));
        }

        public void Stop()
        {
        }
    }

    /// <summary>Its velocity moves the object each frame; gravity pulls it down when used.</summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity;

        void Update()
        {
            if (useGravity)
                velocity.y -= 9.81f * Time.deltaTime;
            transform.position = transform.position + velocity * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>Plays from each activation for its duration.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        double startedAt;

        void OnEnable()
        {
            startedAt = Engine.now;
        }

        public bool IsAlive(bool withChildren = true)
        {
            if (Engine.now < startedAt + duration - 1e-6)
                return true;
            for (int i = 0; withChildren && i < transform.childCount; i++)
            {
                ParticleSystem child = transform.GetChild(i).GetComponent<ParticleSystem>();
                if (child != null && child.gameObject.activeInHierarchy && child.IsAlive(true))
                    return true;
            }
            return false;
        }
    }
}
