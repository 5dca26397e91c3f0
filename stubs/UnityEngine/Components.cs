// Stand-in of the Unity engine, not the engine: the built-in components the game's scripts use.
// They hold the state the scripts set and read (positions, animator parameters and states, what
// audio plays, textures and colours); nothing is drawn, simulated or played back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles { get => rotation.euler; set => rotation.euler = value; }

        /// <summary>Turns to face the point: yaw about y, pitch about x.</summary>
        public void LookAt(Vector3 target)
        {
            var d = target - position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            eulerAngles = new Vector3(pitch, yaw, 0);
        }
        public void LookAt(Transform target) => LookAt(target.position);

        /// <summary>Moves the position around the point on the axis by the angle in degrees and turns the
        /// rotation with it (the scripts turn only about the vertical).</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var k = axis.normalized;
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            var v = position - point;
            var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            position = point + v * (float)cos + cross * (float)sin + k * (dot * (float)(1 - cos));
            var e = eulerAngles;
            eulerAngles = new Vector3(e.x, e.y + angle * k.y, e.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class Collider : Component { }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>A store of parameters and of the current state per layer; no clip plays.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, string> states = new Dictionary<int, string>();
        RuntimeAnimatorController controller;
        public float speed = 1f;

        /// <summary>Changing the controller starts its parameters afresh.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => controller;
            set { controller = value; parameters.Clear(); }
        }

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void Play(string stateName) => Play(stateName, -1);
        public void Play(string stateName, int layer) => states[layer < 0 ? 0 : layer] = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { state = states.TryGetValue(layer, out var s) ? s : null };
        /// <summary>Layers blend clips, and no clip plays here.</summary>
        public void SetLayerWeight(int layer, float weight) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>The clip last started while the source was enabled; the host reads what sounds.</summary>
        public AudioClip playing { get; private set; }
        public void Play() { if (enabled && gameObject.activeInHierarchy) playing = clip; }
        public void Stop() => playing = null;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            foreach (var kv in source.textures) textures[kv.Key] = kv.Value;
            foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
        }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetTexture(string name, Texture texture) => textures[name] = texture;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetColor(string name, Color color) => colors[name] = color;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material(), new Material() };
        public bool enabled = true;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> blendShapes = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) => blendShapes[index] = value;
        public float GetBlendShapeWeight(int index) => blendShapes.TryGetValue(index, out var w) ? w : 0f;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        /// <summary>The viewport, in parts of the screen.</summary>
        public Rect rect = new Rect(0, 0, 1, 1);
        public int pixelWidth => (int)(rect.width * Screen.width);
        public int pixelHeight => (int)(rect.height * Screen.height);
        /// <summary>The enabled camera of the object tagged MainCamera.</summary>
        public static Camera main => EngineHost.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }
}
