// Stand-in for Unity: assets, sound, camera, canvas and animator components, with only the members the scripts call.
// There is no renderer, sound device or camera here: sprites and clips are blank, and no camera is found.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public class Texture : Object
    {
        public int width { get; }
        public int height { get; }
    }

    public struct WebCamDevice
    {
        public string name { get; }
    }

    public class WebCamTexture : Texture
    {
        /// <summary>
        /// No webcam is ever listed, unlike Unity, which lists the connected devices.
        /// </summary>
        public static WebCamDevice[] devices => new WebCamDevice[0];

        public string deviceName { get; set; }

        public void Play() { }
        public void Stop() { }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
    }

    public class CanvasRenderer : Component
    {
        public void SetAlpha(float alpha) { }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) => this.state = state;

        /// <summary>
        /// Matches only the exact state name, unlike Unity, which also accepts the full path with
        /// the layer name.
        /// </summary>
        public bool IsName(string name) => name == state;
    }

    // Keeps its parameters and a current state per layer. Its transitions are the controller's, which the host
    // gives it; it takes them once a frame, after the scripts have run.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> triggers = new HashSet<string>();
        readonly SortedDictionary<int, string> states = new SortedDictionary<int, string>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        public readonly List<(int layer, string from, string to, string parameter, bool value)> transitions = new List<(int, string, string, string, bool)>();

        public Animator() => FrameLoop.animators.Add(this);

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layerWeights.GetValueOrDefault(layerIndex, 1);
        /// <summary>
        /// The time is ignored and any state name is accepted; Unity starts at normalizedTime and
        /// only plays states that exist.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => states[layer] = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(states.GetValueOrDefault(layerIndex));

        internal void TakeTransitions()
        {
            HashSet<int> moved = new HashSet<int>();
            foreach (var t in transitions)
            {
                if (!moved.Contains(t.layer) && states.GetValueOrDefault(t.layer) == t.from
                    && (t.value ? triggers.Remove(t.parameter) || GetBool(t.parameter) : !GetBool(t.parameter)))
                {
                    states[t.layer] = t.to;
                    moved.Add(t.layer);
                }
            }
        }

        public bool HasParameters => bools.Count + floats.Count + triggers.Count > 0;

        public override string ToString() => string.Join(" ", bools.Select(p => p.Key + "=" + p.Value)
            .Concat(floats.Select(p => p.Key + "=" + p.Value))
            .Concat(triggers.Select(t => t + "!"))
            .Concat(states.Select(s => "layer" + s.Key + ":" + s.Value)));
    }
}
