// Stand-in for the Unity engine (not the engine itself): the Animator's parameters, layer weights
// and one playing state with its StateMachineBehaviours (no controller graph: the host says which
// state plays), the AudioSource, and art as blank named placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
        float length = 1;
        AnimatorStateInfo stateInfo;

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        // No controller graph consumes a trigger, so it stays set.
        public void SetTrigger(string name) { parameters[name] = true; }

        public float GetFloat(string name) { return Get<float>(name); }
        public int GetInteger(string name) { return Get<int>(name); }
        public bool GetBool(string name) { return Get<bool>(name); }

        T Get<T>(string name)
        {
            return parameters.TryGetValue(name, out object value) ? (T)value : default(T);
        }

        public float GetLayerWeight(int layer)
        {
            return layerWeights.TryGetValue(layer, out float weight) ? weight : 0;
        }

        public void SetLayerWeight(int layer, float weight)
        {
            layerWeights[layer] = weight;
        }

        // The host's part: plays a state lasting length seconds a loop, entering its behaviours.
        public void Play(float length, params StateMachineBehaviour[] behaviours)
        {
            this.length = length;
            this.behaviours = behaviours;
            stateInfo = new AnimatorStateInfo();
            foreach (StateMachineBehaviour behaviour in behaviours)
            {
                behaviour.OnStateEnter(this, stateInfo, 0);
            }
        }

        internal void Advance(float deltaTime)
        {
            if (!enabled)
            {
                return;
            }
            stateInfo.normalizedTime += deltaTime / length;
            foreach (StateMachineBehaviour behaviour in behaviours)
            {
                behaviour.OnStateUpdate(this, stateInfo, 0);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(gameObject.name + " plays " + clip.name);
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }
}
