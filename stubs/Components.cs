// Stand-in for the Unity engine and TextMesh Pro (not the engines themselves): the built-in
// components that the game's scripts call, with no rendering and no physics beyond box triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get { return transform.position; }
        }

        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            values[name] = value;
        }

        public float GetFloat(string name)
        {
            values.TryGetValue(name, out float value);
            return value;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A box of this size around its object's position.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class SpriteRenderer : Component
    {
        public string sortingLayerName = "Default";
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays its clip as a speaker would: the clip's name on the console. A blank clip ends at once
    /// unless it loops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            Console.WriteLine("sound " + clip.name);
            isPlaying = loop;
        }

        public void Stop()
        {
            if (isPlaying)
                Console.WriteLine("stop " + clip.name);
            isPlaying = false;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
