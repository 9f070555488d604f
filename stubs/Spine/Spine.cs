// Stand-in for the Spine runtime (Spine, Spine.Unity): placeholder skeleton data (the bones and
// animation lengths the scene gives; an animation with no length lasts one second). Animations
// advance with scaled time and fire Complete at the end of each loop (once when not looping) and
// End when replaced or cleared.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        internal readonly float duration;
        internal readonly bool loop;
        internal float time;
        internal bool done;

        public event AnimationState.TrackEntryDelegate Complete;

        internal TrackEntry(float duration, bool loop)
        {
            this.duration = duration;
            this.loop = loop;
        }

        internal void complete() => Complete?.Invoke(this);
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Spine.Event e);

        public event TrackEntryDelegate Complete;
        public event TrackEntryDelegate End;
        /// <summary>
        /// Never raised in this stub; the Spine runtime raises it for events keyed in a playing
        /// animation.
        /// </summary>
        public event TrackEntryEventDelegate Event;

        readonly Func<string, float> duration_of;
        readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

        public float TimeScale { get; set; } = 1f;

        internal AnimationState(Func<string, float> duration_of)
        {
            this.duration_of = duration_of;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            tracks.TryGetValue(trackIndex, out TrackEntry old);
            var entry = new TrackEntry(duration_of(animationName), loop);
            tracks[trackIndex] = entry;
            if (old != null) End?.Invoke(old);
            return entry;
        }

        public void ClearTracks()
        {
            List<TrackEntry> old = tracks.Values.ToList();
            tracks.Clear();
            foreach (TrackEntry e in old) End?.Invoke(e);
        }

        internal void update(float delta)
        {
            foreach (var pair in tracks.ToList())
            {
                TrackEntry entry = pair.Value;
                if (entry.done || !tracks.TryGetValue(pair.Key, out TrackEntry current) || current != entry) continue;
                entry.time += delta * TimeScale;
                if (entry.time < entry.duration) continue;
                if (entry.loop) entry.time -= entry.duration;
                else entry.done = true;
                entry.complete();
                Complete?.Invoke(entry);
            }
        }
    }

    public class Skeleton
    {
        readonly Func<string, bool> has_bone;

        public bool FlipX { get; set; }

        internal Skeleton(Func<string, bool> has_bone)
        {
            this.has_bone = has_bone;
        }

        /// <summary>
        /// Gives a fresh Bone at world position zero on each call; Spine returns the skeleton's own
        /// bone with its posed coordinates.
        /// </summary>
        public Bone FindBone(string boneName) => has_bone(boneName) ? new Bone() : null;
    }

    public class Bone
    {
        public float worldX;
        public float worldY;

        /// <summary>
        /// Always the zero rotation here; Spine's version follows the bone's local rotation.
        /// </summary>
        public Quaternion GetLocalQuaternion() => Quaternion.Euler(Vector3.zero);
    }

    public class Event
    {
        /// <summary>
        /// Always null in this stub; a Spine event carries its data.
        /// </summary>
        public EventData Data { get; }
    }

    public class EventData
    {
        public string name { get; }
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        // the plug-in's start animation
        public string AnimationName;
        public bool loop;

        // placeholder skeleton data
        public Dictionary<string, float> durations = new Dictionary<string, float>();
        public List<string> bones = new List<string>();

        public AnimationState state { get; }
        public Skeleton skeleton { get; }

        public SkeletonAnimation()
        {
            state = new AnimationState(n => durations.TryGetValue(n, out float d) ? d : 1f);
            skeleton = new Skeleton(n => bones.Contains(n));
        }

        void Awake()
        {
            if (!string.IsNullOrEmpty(AnimationName)) state.SetAnimation(0, AnimationName, loop);
        }

        void Update()
        {
            state.update(Time.deltaTime);
        }
    }
}
