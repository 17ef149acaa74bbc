// Stand-in for the Spine runtime (Spine, Spine.Unity): animation state with tracks, queued
// entries, events and completion, skins, attachments and bones. Each animation's duration and
// events come from placeholder skeleton data in Spine's JSON export shape
// (animations -> name -> events [{time, name}] and timelines whose last key time is the duration;
// bones [{name, x, y}]). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Spine
{
    public class EventData { public string Name { get; } public EventData(string name) { Name = name; } }
    public class Event { public EventData Data { get; } public Event(EventData data) { Data = data; } }

    public class Animation
    {
        public string name;
        public string Name => name;
        internal float duration;
        internal List<(float time, string name)> events = new List<(float, string)>();
    }

    public class TrackEntry
    {
        public Animation animation;
        public Animation Animation => animation;
        public float TimeScale = 1f;
        internal bool loop;
        internal float delay, wait, trackTime, lastTime = -1e-6f;
        internal bool complete;
    }

    public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

    public class AnimationState
    {
        readonly SkeletonData data;
        internal readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
        readonly Dictionary<int, List<TrackEntry>> queued = new Dictionary<int, List<TrackEntry>>();
        /// <summary>
        /// Only Event is raised here. The Spine runtime's AnimationState also raises Start,
        /// Interrupt, End, Dispose and Complete, so here an entry's completion shows only as its
        /// complete flag.
        /// </summary>
        public event TrackEntryEventDelegate Event;

        public AnimationState(SkeletonData data) { this.data = data; }

        TrackEntry NewEntry(string name, bool loop)
        {
            if (!data.animations.TryGetValue(name, out var anim))
                throw new ArgumentException("Animation not found: " + name, nameof(name));
            return new TrackEntry { animation = anim, loop = loop };
        }

        List<TrackEntry> Queue(int track) => queued.TryGetValue(track, out var q) ? q : queued[track] = new List<TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = NewEntry(animationName, loop);
            Queue(trackIndex).Clear();
            current[trackIndex] = entry;
            return entry;
        }

        // delay > 0: seconds after the previous entry's start; <= 0: after its end, plus delay.
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = NewEntry(animationName, loop);
            var last = Queue(trackIndex).LastOrDefault() ?? (current.TryGetValue(trackIndex, out var c) ? c : null);
            if (last == null)
            {
                entry.wait = Math.Max(delay, 0f);
                current[trackIndex] = entry;
                return entry;
            }
            entry.delay = delay > 0 ? delay : Math.Max(0f, last.animation.duration + delay);
            Queue(trackIndex).Add(entry);
            return entry;
        }

        public void Update(float delta)
        {
            foreach (int track in current.Keys.ToList()) UpdateTrack(track, delta);
        }

        void UpdateTrack(int track, float delta)
        {
            var e = current[track];
            float d = delta * e.TimeScale;
            if (e.wait > 0f)
            {
                e.wait -= d;
                if (e.wait > 0f) return;
                d = -e.wait;
                e.wait = 0f;
            }
            Advance(e, d);
            if (current[track] != e) return;
            var next = Queue(track).FirstOrDefault();
            if (next != null && e.trackTime >= next.delay)
            {
                Queue(track).RemoveAt(0);
                current[track] = next;
                Advance(next, e.trackTime - next.delay);
            }
        }

        void Advance(TrackEntry e, float d)
        {
            float from = e.lastTime, to = e.trackTime + d;
            e.trackTime = to;
            e.lastTime = to;
            float dur = e.animation.duration;
            int cycles = e.loop && dur > 0 ? (int)Math.Floor(to / dur) : 0;
            for (int k = Math.Max(0, e.loop && dur > 0 ? (int)Math.Floor(Math.Max(from, 0f) / dur) : 0); k <= cycles; k++)
                foreach (var ev in e.animation.events)
                {
                    float t = k * dur + ev.time;
                    if (t > from && t <= to && (e.loop || ev.time <= dur)) Event?.Invoke(e, new Event(new EventData(ev.name)));
                }
            if (to >= dur) e.complete = true;
        }
    }

    public class Skin { public string Name { get; } public Skin(string name) { Name = name; } }

    public class Bone
    {
        internal float x, y;
    }

    public class Skeleton
    {
        readonly SkeletonData data;
        internal readonly Dictionary<string, string> attachments = new Dictionary<string, string>();
        public Skin Skin { get; private set; }
        public bool FlipX;

        public Skeleton(SkeletonData data, string initialSkin)
        {
            this.data = data;
            if (!string.IsNullOrEmpty(initialSkin)) Skin = new Skin(initialSkin);
        }

        /// <summary>
        /// Any name is taken, even one the skeleton data does not have. The Spine runtime's
        /// Skeleton.SetSkin(string) throws ArgumentException for a skin it cannot find.
        /// </summary>
        public void SetSkin(string skinName) => Skin = new Skin(skinName);
        /// <summary>
        /// Any slot name and attachment name is stored without a check. The Spine runtime throws
        /// when it cannot find the slot, or a non-null attachment for that slot.
        /// </summary>
        public void SetAttachment(string slotName, string attachmentName) => attachments[slotName] = attachmentName;
        public Bone FindBone(string boneName) => data.bones.TryGetValue(boneName, out var b) ? b : null;
    }

    public class SkeletonData
    {
        internal readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();
        internal readonly Dictionary<string, Bone> bones = new Dictionary<string, Bone>();

        public static SkeletonData FromJson(string json)
        {
            var data = new SkeletonData();
            using var doc = JsonDocument.Parse(json);
            if (doc.RootElement.TryGetProperty("bones", out var bones))
                foreach (var b in bones.EnumerateArray())
                    data.bones[b.GetProperty("name").GetString()] = new Bone { x = Num(b, "x"), y = Num(b, "y") };
            foreach (var a in doc.RootElement.GetProperty("animations").EnumerateObject())
            {
                var anim = new Animation { name = a.Name, duration = LastTime(a.Value) };
                if (a.Value.TryGetProperty("events", out var evs))
                    foreach (var ev in evs.EnumerateArray()) anim.events.Add((Num(ev, "time"), ev.GetProperty("name").GetString()));
                data.animations[a.Name] = anim;
            }
            return data;
        }

        static float Num(JsonElement e, string name) => e.TryGetProperty(name, out var v) ? v.GetSingle() : 0f;

        static float LastTime(JsonElement e)
        {
            float max = 0f;
            if (e.ValueKind == JsonValueKind.Object)
                foreach (var p in e.EnumerateObject())
                    max = Math.Max(max, p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetSingle() : LastTime(p.Value));
            else if (e.ValueKind == JsonValueKind.Array)
                foreach (var item in e.EnumerateArray()) max = Math.Max(max, LastTime(item));
            return max;
        }
    }
}

namespace Spine.Unity
{
    // The skeleton data the scene gives a component: a JSON file of the placeholder art.
    public class SkeletonDataAsset
    {
        static readonly Dictionary<string, SkeletonData> loaded = new Dictionary<string, SkeletonData>();
        public readonly SkeletonData data;
        public SkeletonDataAsset(string jsonPath)
        {
            if (!loaded.TryGetValue(jsonPath, out data)) loaded[jsonPath] = data = SkeletonData.FromJson(File.ReadAllText(jsonPath));
        }
    }

    public static class BoneExtensions
    {
        /// <summary>
        /// Uses the bone's setup x and y from the JSON as if they were its world position, so
        /// parent bones and the playing animation never move it. The Spine runtime transforms the
        /// bone's WorldX and WorldY, which both of those change.
        /// </summary>
        public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform) =>
            spineGameObjectTransform.TransformPoint(new Vector3(bone.x, bone.y, 0f));
    }

    // What both components share: the skeleton data the scene gives them, and its state advanced
    // each frame by scaled time.
    public abstract class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        AnimationState animationState;
        Skeleton skeleton;
        protected AnimationState State => animationState ??= new AnimationState(skeletonDataAsset.data);
        public Skeleton Skeleton => skeleton ??= new Skeleton(skeletonDataAsset.data, initialSkinName);
        void Update() => State.Update(Time.deltaTime);
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public AnimationState state => State;
    }

    public class SkeletonGraphic : SkeletonRenderer
    {
        public Color color = Color.white;
        public AnimationState AnimationState => State;
    }

    // Ends when that entry completes once.
    public class WaitForSpineAnimationComplete : CustomYieldInstruction
    {
        readonly TrackEntry entry;
        public WaitForSpineAnimationComplete(TrackEntry trackEntry) { entry = trackEntry; }
        public override bool keepWaiting => !entry.complete;
    }
}
