// Stand-in for Unity's built-in components that the scripts use: Rigidbody2D (velocity is
// integrated by the frame step, no collisions), colliders (no contact detection: the host sends
// trigger messages), SpriteRenderer, Animator (parameters recorded) and AudioSource (no sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider2D : Collider2D { }

    [Serializable]
    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, bool> bools;
        [NonSerialized] List<string> triggers;
        public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;
        public bool GetBool(string name) => bools != null && bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => (triggers ??= new List<string>()).Add(name);
        // Host side: the triggers set so far.
        public IReadOnlyList<string> Triggers => triggers ?? new List<string>();
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] bool playing;
        public bool isPlaying => playing && isActiveAndEnabled;
        public void Play()
        {
            if (!isActiveAndEnabled) return;
            playing = true;
            Host.Sounds.Add(clip == null ? "" : clip.name);
        }
        public void Stop() => playing = false;
    }
}
