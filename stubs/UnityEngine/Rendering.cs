// Stand-in for the Unity engine (UnityEngine): renderers, materials, sprites, the Animator with its clips and events, particle systems and audio sources, as state only (nothing is drawn or heard). Written for this project; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }
    }

    public class Material : Object
    {
        public Material() { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }

        // Size of the drawn shape in the object's own space, before scale and rotation.
        protected virtual Vector3 LocalSize => Vector3.one;

        // World axis-aligned box around the scaled and rotated shape, centred on the object.
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize) * 0.5f;
                Quaternion r = transform.rotation;
                Vector3 ax = r * new Vector3(s.x, 0f, 0f), ay = r * new Vector3(0f, s.y, 0f), az = r * new Vector3(0f, 0f, s.z);
                Vector3 extents = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(transform.position, extents * 2f);
            }
        }

        // Seen by the main camera: enabled, active, and its position inside the camera's view.
        public bool isVisible
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy)
                    return false;
                Camera camera = Camera.main;
                if (camera == null)
                    return false;
                Vector3 v = camera.WorldToViewportPoint(transform.position);
                return v.z > 0f && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        // A sprite is a flat unit square.
        protected override Vector3 LocalSize => new Vector3(1f, 1f, 0f);
    }

    public class AnimationEvent
    {
        public string functionName { get; set; } = string.Empty;
        public float time { get; set; }
    }

    public class AnimationClip : Object
    {
        private List<AnimationEvent> _Events = new List<AnimationEvent>();

        public float length { get; set; }

        public AnimationEvent[] events => _Events.ToArray();

        // The clip keeps its own copy, in time order, so changing the event afterwards does not move it.
        public void AddEvent(AnimationEvent evt)
        {
            AnimationEvent copy = new AnimationEvent { functionName = evt.functionName, time = evt.time };
            int i = _Events.Count;
            while (i > 0 && _Events[i - 1].time > copy.time)
                i--;
            _Events.Insert(i, copy);
        }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    // Plays one clip of its controller, chosen by the game's bool parameters, looping, and sends each of
    // the clip's events to its GameObject by name as the clip time passes the event's time.
    public class Animator : Behaviour
    {
        private static readonly string[] DeadNames = { "dead", "death", "die" };
        private static readonly string[] ShootNames = { "shoot", "attack" };
        private static readonly string[] RunNames = { "run", "walk" };
        private static readonly string[] IdleNames = { "idle" };

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        [NonSerialized] private Dictionary<string, bool> _Bools = new Dictionary<string, bool>();
        [NonSerialized] private AnimationClip _Clip;
        [NonSerialized] private float _ClipTime;
        [NonSerialized] private bool _ClipStarted;

        private Dictionary<string, bool> Bools => _Bools ?? (_Bools = new Dictionary<string, bool>());

        public bool isInitialized => isActiveAndEnabled && !ReferenceEquals(runtimeAnimatorController, null);

        public void SetBool(string name, bool value) { Bools[name] = value; }

        private bool Flag(string name) => Bools.TryGetValue(name, out bool value) && value;

        private AnimationClip SelectClip()
        {
            AnimationClip[] clips = ReferenceEquals(runtimeAnimatorController, null) ? null : runtimeAnimatorController.animationClips;
            if (clips == null || clips.Length == 0)
                return null;
            string[] wanted = Flag("dead") ? DeadNames : Flag("shoot") ? ShootNames : Flag("run") ? RunNames : IdleNames;
            return FindClip(clips, wanted) ?? FindClip(clips, IdleNames) ?? clips[0];
        }

        private static AnimationClip FindClip(AnimationClip[] clips, string[] words)
        {
            foreach (AnimationClip clip in clips)
            {
                if (ReferenceEquals(clip, null))
                    continue;
                string name = (clip.name ?? string.Empty).ToLowerInvariant();
                foreach (string word in words)
                    if (name.Contains(word))
                        return clip;
            }
            return null;
        }

        private void Update()
        {
            AnimationClip clip = SelectClip();
            if (!ReferenceEquals(clip, _Clip))
            {
                _Clip = clip;
                _ClipTime = 0f;
                _ClipStarted = false;
            }
            if (ReferenceEquals(clip, null))
                return;

            AnimationEvent[] events = clip.events;
            List<AnimationEvent> due = new List<AnimationEvent>();
            float length = clip.length;
            if (length <= 0f)
            {
                // A clip without length plays its events once.
                if (!_ClipStarted)
                    due.AddRange(events);
            }
            else
            {
                float from = _ClipTime, to = from + Time.deltaTime;
                while (to >= length)
                {
                    foreach (AnimationEvent e in events)
                        if (e.time >= from)
                            due.Add(e);
                    to -= length;
                    from = 0f;
                }
                foreach (AnimationEvent e in events)
                    if (e.time >= from && e.time < to)
                        due.Add(e);
                _ClipTime = to;
            }
            _ClipStarted = true;

            foreach (AnimationEvent e in due)
            {
                gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
                // A receiver may switch the Animator off; the rest of this frame's events are then dropped.
                if (!isActiveAndEnabled || !ReferenceEquals(_Clip, clip))
                    break;
            }
        }

        // Switched off, the Animator goes back to its default state: parameters cleared, clip restarted.
        private void OnDisable()
        {
            Bools.Clear();
            _Clip = null;
            _ClipTime = 0f;
            _ClipStarted = false;
        }
    }

    public class ParticleSystem : Component
    {
        // Particle systems play on awake, so a new one (or a copy) starts playing.
        [NonSerialized] private bool _Playing = true;

        public bool isPlaying => _Playing && gameObject.activeInHierarchy;

        private ParticleSystem[] Systems(bool withChildren) =>
            withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system._Playing = true;
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
                system._Playing = false;
        }

        // No particles are simulated, so there are none to remove.
        public void Clear(bool withChildren = true) { }
    }

    public class AudioClip : Object
    {
        private AudioClip() { }

        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }

    // Keeps the play state of a source; a clip that does not loop stops after its length (real time).
    public class AudioSource : Behaviour
    {
        private float _Volume = 1f;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get => _Volume; set => _Volume = Mathf.Clamp01(value); }

        [NonSerialized] private bool _Playing;
        [NonSerialized] private float _PlayTime;

        public bool isPlaying => _Playing && isActiveAndEnabled;

        public void Play()
        {
            _Playing = true;
            _PlayTime = 0f;
        }

        public void Stop() { _Playing = false; _PlayTime = 0f; }

        public void Pause() { _Playing = false; }

        // A one-shot overlaps whatever the source plays and leaves its state alone.
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }

        private void OnEnable()
        {
            if (playOnAwake && clip != null)
                Play();
        }

        private void OnDisable() { Stop(); }

        private void Update()
        {
            if (!_Playing || clip == null || loop)
                return;
            _PlayTime += Time.unscaledDeltaTime;
            if (_PlayTime >= clip.length)
                Stop();
        }
    }
}
