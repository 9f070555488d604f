// Stand-in for the DOTween plug-in (DG.Tweening): tweens move their target's position, scale or
// rotation over scaled time with the named ease, call OnComplete at the end and are removed then
// (unless auto-kill is off), when killed and when their target is destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InBack,
        OutBack,
        InOutBack,
        InOutSine
    }

    public enum RotateMode
    {
        Fast
    }

    public class Tweener
    {
        readonly Transform target;
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly float duration;
        Vector3 start;
        Vector3 end;
        float elapsed;
        bool finished;
        Ease ease = Ease.OutQuad;
        bool auto_kill = true;
        Action on_complete;

        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            start = getter();
            TweenRunner.add(this);
        }

        public Tweener SetEase(Ease e)
        {
            ease = e;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            on_complete = action;
            return this;
        }

        public Tweener SetAutoKill(bool autoKillOnCompletion)
        {
            auto_kill = autoKillOnCompletion;
            return this;
        }

        public Tweener ChangeEndValue(Vector3 newEndValue, bool snapStartValue)
        {
            end = newEndValue;
            if (snapStartValue) start = getter();
            elapsed = 0;
            finished = false;
            return this;
        }

        /// <summary>
        /// includeDelay is ignored, since tweens in this stub have no delay.
        /// </summary>
        public void Restart(bool includeDelay)
        {
            elapsed = 0;
            finished = false;
            setter(start);
            TweenRunner.add(this);
        }

        public void Kill()
        {
            TweenRunner.remove(this);
        }

        // true when the tween is to be removed
        internal bool step(float dt)
        {
            if (!target) return true;
            if (finished) return false;
            elapsed += dt;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1f) : 1f;
            float e = eased(t);
            setter(new Vector3(start.x + (end.x - start.x) * e, start.y + (end.y - start.y) * e, start.z + (end.z - start.z) * e));
            if (t < 1f) return false;
            finished = true;
            on_complete?.Invoke();
            return auto_kill;
        }

        float eased(float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InBack:
                    return t * t * ((s + 1) * t - s);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((s + 1) * t + s) + 1;
                case Ease.InOutBack:
                    const float s2 = s * 1.525f;
                    t *= 2;
                    if (t < 1) return 0.5f * (t * t * ((s2 + 1) * t - s2));
                    t -= 2;
                    return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                default:
                    return -t * (t - 2);
            }
        }
    }

    // The object whose Update moves every tween, made when the first tween starts.
    class TweenRunner : MonoBehaviour
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static TweenRunner runner;

        internal static void add(Tweener t)
        {
            if (!runner) runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            if (!tweens.Contains(t)) tweens.Add(t);
        }

        internal static void remove(Tweener t)
        {
            tweens.Remove(t);
        }

        void Update()
        {
            foreach (Tweener t in tweens.ToList())
            {
                if (t.step(Time.deltaTime)) tweens.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
            => new Tweener(t, () => t.position, v => t.position = v, endValue, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
            => new Tweener(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
            => new Tweener(t, () => t.localScale, v => t.localScale = v, endValue, duration);

        /// <summary>
        /// The mode is ignored: each Euler angle moves straight from its current value to the end
        /// value, while DOTween's Fast mode turns the shortest way round.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
            => new Tweener(t, () => t.localRotation.euler, v => t.localRotation = Quaternion.Euler(v), endValue, duration);
    }
}
