// Part of the Unity engine stand-in (see README): rendering, audio, particles, animation, physics,
// cameras and input. Plain: each holds what is set on it and draws or simulates nothing. An
// Animator keeps its parameters and the state last played; an AudioSource knows it is playing;
// Input reads what the host sets. Physics moves a body only by the velocity the code gives it, and
// answers from the colliders' bounds: Physics.Raycast meets the nearest one, and each frame the
// overlaps begin and end the triggers and collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { public int width, height; }
    public class Shader : Object
    {
        static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
        /// <summary>
        /// Always returns a new shader with the given name in this stub, where Unity returns null
        /// for a name it has no shader for.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Mesh : Object { }
    public class AudioClip : Object { public float length; }
    public class RuntimeAnimatorController : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = Vector2.one;
        public Shader shader;
        public Material() { }
        /// <summary>
        /// Copies only color, mainTexture and shader in this stub, so values set through SetFloat,
        /// SetVector, SetColor or SetTextureOffset are lost, while Unity's copy takes every
        /// property.
        /// </summary>
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
        public Material(Shader shader) { this.shader = shader; }
        public void SetTextureOffset(string name, Vector2 offset) { values[name + "_ST_Offset"] = offset; if (name == "_MainTex") mainTextureOffset = offset; }
        public Vector2 GetTextureOffset(string name) { object v; return values.TryGetValue(name + "_ST_Offset", out v) ? (Vector2)v : Vector2.zero; }
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public Vector4 GetVector(string name) { object v; return values.TryGetValue(name, out v) ? (Vector4)v : Vector4.zero; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetColor(string name, Color value) { values[name] = value; if (name == "_Color") color = value; }
        /// <summary>
        /// Always true in this stub; Unity answers false for a property the material's shader
        /// lacks.
        /// </summary>
        public bool HasProperty(string name) { return true; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        /// <summary>
        /// In this stub material and sharedMaterial are one object and materials holds only it; in
        /// Unity reading material gives the renderer its own copy of the shared one.
        /// </summary>
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value != null && value.Length > 0) material = value[0]; } }
        /// <summary>
        /// A unit box at the transform's position in this stub, whatever the mesh; Unity's bounds
        /// enclose the rendered mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
        /// <summary>
        /// Only enabled and active in this stub; Unity's isVisible is true only while some camera
        /// renders the object.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public class TrailRenderer : Renderer { public float time; }
    public class MeshFilter : Component { public Mesh mesh; public Mesh sharedMesh; }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
        public float startWidth, endWidth;
        public bool useWorldSpace = true;
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class Light : Behaviour { public float intensity = 1f; public float range = 10f; public Color color = Color.white; }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public float depth;
        public static Camera main
        {
            get
            {
                // Unity returns the first enabled camera tagged MainCamera; this stub takes the
                // first tagged object and does not check that its camera is enabled.
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            // Projects as a perspective camera only, ignoring orthographic, and the ray starts at
            // the camera's position rather than on the near clip plane as in Unity.
            float h = 2f * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float w = h * Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width - 0.5f) * w, (position.y / Screen.height - 0.5f) * h, 1f);
            return new Ray(transform.position, transform.TransformDirection(local).normalized);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float h = 2f * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float w = h * Screen.width / Screen.height;
            if (Mathf.Abs(local.z) < 1e-6f) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            return new Vector3((local.x / local.z / w + 0.5f) * Screen.width, (local.y / local.z / h + 0.5f) * Screen.height, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = 2f * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float w = h * Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width - 0.5f) * w * position.z, (position.y / Screen.height - 0.5f) * h * position.z, position.z);
            return transform.TransformPoint(local);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying turns true even with no clip and stays true until Stop or Pause; in Unity it
        /// is false without a clip and turns false when a clip that does not loop ends.
        /// </summary>
        public void Play() { isPlaying = clip != null || true; }
        public void PlayOneShot(AudioClip c) { isPlaying = true; }
        public void PlayOneShot(AudioClip c, float volumeScale) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        /// <summary>
        /// Does nothing in this stub; Unity plays the clip from a temporary source at the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public Color startColor = Color.white;
        public bool loop;
        public float duration = 5f;
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
        /// <summary>
        /// Emits nothing in this stub, unlike Unity, which spawns count particles at once.
        /// </summary>
        public void Emit(int count) { }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        internal bool emissionEnabled = true;
        public struct EmissionModule
        {
            readonly ParticleSystem owner;
            internal EmissionModule(ParticleSystem owner) { this.owner = owner; }
            public bool enabled { get { return owner.emissionEnabled; } set { owner.emissionEnabled = value; } }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public int nameHash { get; internal set; }
        public int shortNameHash { get { return nameHash; } }
        public float normalizedTime { get; internal set; }
        /// <summary>
        /// length is fixed at 1 in this stub, so normalizedTime is seconds since Play times speed,
        /// where Unity divides by the clip's length.
        /// </summary>
        public float length { get { return 1f; } }
        public bool IsName(string name) { return stateName == name || (stateName != null && stateName.EndsWith("." + name)); }
    }

    public class AnimationEvent
    {
        public string functionName;
        public float floatParameter;
        public int intParameter;
        public string stringParameter;
        public Object objectReferenceParameter;
        public float time;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>A clone keeps its own parameters, as each instance's animator does.</summary>
        internal override Object ShallowCopy() { var copy = (Animator)base.ShallowCopy(); copy.parameters = new Dictionary<string, object>(parameters); return copy; }
        string state = "";
        float stateStart;
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;

        static readonly Dictionary<int, string> hashes = new Dictionary<int, string>();
        /// <summary>
        /// Not Unity's hash, so its numbers differ from Unity's for the same name; each name is
        /// also recorded so the int overloads of Play and CrossFade can find the state again.
        /// </summary>
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; hashes[h] = name; return h; } }
        static string NameOf(int hash) { string n; return hashes.TryGetValue(hash, out n) ? n : hash.ToString(); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
        /// <summary>
        /// A trigger here is a true parameter that nothing consumes and stays set until
        /// ResetTrigger, whereas Unity clears a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        /// <summary>
        /// The layer is ignored and there is no state machine: the state changes only on Play or
        /// CrossFade, which switches at once without blending, unlike Unity.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateStart = Time.time - normalizedTime; }
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(int stateHash, float transitionDuration) { Play(NameOf(stateHash)); }
        public void CrossFade(int stateHash, float transitionDuration, int layer, float normalizedTime) { Play(NameOf(stateHash), layer, normalizedTime); }
        public void Play(int stateHash) { Play(NameOf(stateHash)); }
        public void Play(int stateHash, int layer, float normalizedTime) { Play(NameOf(stateHash), layer, normalizedTime); }
        /// <summary>The state last played (a stand-in reading, not a Unity API).</summary>
        public string currentState { get { return state; } }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { stateName = state, nameHash = StringToHash(state), normalizedTime = (Time.time - stateStart) * speed };
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1f);
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        /// <summary>
        /// AddTorque and AddExplosionForce do nothing in this stub, and angularVelocity never turns
        /// the body; in Unity both change its motion.
        /// </summary>
        public void AddTorque(Vector3 torque) { }
        public void AddExplosionForce(float force, Vector3 position, float radius) { }
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// Only a Rigidbody on the collider's own object is found in this stub; Unity also finds
        /// one on a parent.
        /// </summary>
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        /// <summary>The collider's box in its own space.</summary>
        internal virtual Bounds Local { get { return new Bounds(Vector3.zero, Vector3.one); } }
        /// <summary>The world box that holds the local one, turned (a sphere's does not grow as it
        /// turns) and scaled with the transform.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds b = Local;
                Quaternion r = this is SphereCollider ? Quaternion.identity : transform.rotation;
                Vector3 h = Vector3.Scale(transform.lossyScale, b.extents);
                Vector3 x = Abs(r * Vector3.right) * Math.Abs(h.x), y = Abs(r * Vector3.up) * Math.Abs(h.y), z = Abs(r * Vector3.forward) * Math.Abs(h.z);
                return new Bounds(transform.TransformPoint(b.center), (x + y + z) * 2f);
            }
        }
        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Bounds Local { get { return new Bounds(center, size); } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        internal override Bounds Local { get { return new Bounds(center, Vector3.one * radius * 2f); } }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f; public float height = 2f;
        internal override Bounds Local { get { return new Bounds(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f)); } }
    }

    public struct ContactPoint { public Vector3 point; public Vector3 normal; public Collider thisCollider; public Collider otherCollider; }

    /// <summary>What a collision hands OnCollisionEnter; the host or a test makes one.</summary>
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[1];
        public Vector3 relativeVelocity;
        public Collision() { }
        public Collision(Collider collider) { this.collider = collider; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Component other { get { return collider; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public const int DefaultRaycastLayers = ~(1 << 2);
        /// <summary>Stand-in hook, not a Unity API: where set, it answers the raycasts instead of the
        /// colliders (null from it: nothing is hit).</summary>
        public static Func<Ray, RaycastHit?> RaycastHandler;

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            RaycastHit? h = RaycastHandler != null ? RaycastHandler(ray) : Nearest(ray, maxDistance, layerMask);
            hit = h ?? default(RaycastHit);
            return h != null && h.Value.distance <= maxDistance;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return Raycast(new Ray(origin, direction), out hit); }
        public static bool Raycast(Ray ray, float maxDistance) { RaycastHit hit; return Raycast(ray, out hit, maxDistance); }

        static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in EngineHost.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider col && col.enabled) yield return col;
        }

        /// <summary>The nearest collider whose box the ray enters (one that holds the ray's origin is
        /// passed over, as in Unity).</summary>
        static RaycastHit? Nearest(Ray ray, float maxDistance, int layerMask)
        {
            RaycastHit? best = null;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                    if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) { far = -1f; break; } continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                    if (t1 > near) { near = t1; axis = i; }
                    far = Math.Min(far, t2);
                }
                if (near > far || near < 0f || near > maxDistance || (best != null && near >= best.Value.distance)) continue;
                Vector3 normal = Vector3.zero;
                // The normal is always a world axis against the ray, from the slab entered last,
                // so a turned box or a sphere does not give its true surface normal as in Unity.
                normal[axis] = ray.direction[axis] > 0f ? -1f : 1f;
                best = new RaycastHit { collider = c, distance = near, point = ray.GetPoint(near), normal = normal };
            }
            return best;
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static bool Overlap(Bounds a, Bounds b)
        {
            for (int i = 0; i < 3; i++) if (a.min[i] > b.max[i] || b.min[i] > a.max[i]) return false;
            return true;
        }

        /// <summary>Stand-in step, run by the player loop after FixedUpdate. A body in motion (a
        /// velocity that the code set or a force added) moves by it, falling where it uses gravity;
        /// one at rest stays, as on the ground. Then it sends OnTriggerEnter, OnTriggerStay and
        /// OnTriggerExit (OnCollisionEnter and OnCollisionExit where neither is a trigger) to both
        /// objects of each pair whose boxes begin, go on or stop overlapping, one of them a trigger
        /// or carrying a Rigidbody.</summary>
        internal static void Step()
        {
            foreach (GameObject go in EngineHost.LiveObjects())
                foreach (Rigidbody rb in go.components.OfType<Rigidbody>())
                    if (go.activeInHierarchy && !rb.isKinematic && rb.velocity != Vector3.zero)
                    {
                        if (rb.useGravity) rb.velocity += gravity * Time.deltaTime;
                        rb.position += rb.velocity * Time.deltaTime;
                    }
            var all = Colliders().Select(c => (c, c.bounds, c.isTrigger || c.attachedRigidbody != null)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].Item3 || all[j].Item3) && all[i].c.gameObject != all[j].c.gameObject && Overlap(all[i].Item2, all[j].Item2))
                        now.Add(all[i].c.GetInstanceID() < all[j].c.GetInstanceID() ? (all[i].c, all[j].c) : (all[j].c, all[i].c));
            foreach (var pair in now) Send(pair, touching.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Send(pair, "Exit");
            touching = now;
        }

        static void Send((Collider, Collider) pair, string phase)
        {
            bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
            if (!trigger && phase == "Stay") return;
            Send(pair.Item1, pair.Item2, trigger, phase);
            Send(pair.Item2, pair.Item1, trigger, phase);
        }

        static void Send(Collider self, Collider other, bool trigger, string phase)
        {
            if (!self || !other || !self.gameObject.activeInHierarchy) return;
            // Each collision carries one contact at the other collider's box centre with a zero
            // normal and zero relativeVelocity; Unity gives the real contact points and relative
            // speed.
            object arg = trigger ? (object)other : new Collision(other) { contacts = new[] { new ContactPoint { point = other.bounds.center, thisCollider = self, otherCollider = other } } };
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) EngineHost.CallMessage(mb, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public TouchPhase phase;
        public int tapCount;
    }

    public enum KeyCode { None = 0, Space = 32, A = 97, D = 100, S = 115, W = 119, Escape = 27, Return = 13, Mouse0 = 323 }

    public static class Input
    {
        /// <summary>Stand-in state, set by the host or a test; by default nothing is pressed.</summary>
        public static Vector3 mousePosition;
        public static readonly List<Touch> Touches = new List<Touch>();
        public static readonly HashSet<int> MouseButtons = new HashSet<int>();
        public static readonly HashSet<int> MouseDown = new HashSet<int>();
        public static readonly HashSet<int> MouseUp = new HashSet<int>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static bool touchSupported = true;
        public static int touchCount { get { return Touches.Count; } }
        public static Touch[] touches { get { return Touches.ToArray(); } }
        public static Touch GetTouch(int index) { return Touches[index]; }
        public static bool GetMouseButton(int button) { return MouseButtons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return MouseDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return MouseUp.Contains(button); }
        public static bool GetKey(KeyCode key) { return Keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
        public static bool GetKeyDown(string name) { KeyCode k; return Enum.TryParse(name, true, out k) && GetKeyDown(k); }
        public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }
        /// <summary>
        /// Returns the value set in Axes with no smoothing, and GetAxisRaw gives the same; Unity
        /// smooths keyboard axes in GetAxis.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return Axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        /// <summary>
        /// Buttons always read false in this stub; Unity reads the buttons its Input Manager
        /// defines.
        /// </summary>
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 until code sets them, where Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        public static string deviceModel = "stand-in";
        public static string graphicsDeviceName = "stand-in";
        public static string deviceUniqueIdentifier = "stand-in-device";
    }
}
