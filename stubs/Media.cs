// Stand-in for Unity's screen, animation and audio parts, not Unity itself: nothing is drawn or
// heard; renderers, animators and audio sources keep the state that the screen print shows.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        internal bool visible;
    }

    public class SpriteRenderer : Renderer { }

    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        double born;
        internal override void Created() => born = Engine.clock;
        public bool isPlaying => Engine.clock < born + duration;
    }

    public class Animator : Behaviour
    {
        internal string state = "";
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        int hash;

        public void Play(string stateName)
        {
            state = stateName;
            hash = stateName.GetHashCode();
        }

        public void Play(int stateNameHash) => hash = stateNameHash;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { nameHash = hash };
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetInteger(string name, int value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        /// <summary>
        /// The trigger stays true in this stub, unlike Unity, where a transition that uses a
        /// trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => values[name] = true;
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// Plays in real time, whatever Time.timeScale is.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        double end;

        public void Play() => end = Engine.real + (clip ? clip.length : 0);
        public bool isPlaying => Engine.real < end;
    }
}
