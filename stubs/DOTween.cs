// Stand-in for DOTween (DG.Tweening): tweens and sequences played over frame time by the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InSine }

    public enum RotateMode { Fast }

    public class Tween
    {
        internal Transform target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 from, to;
        internal float duration, elapsed;
        internal int loops = 1;
        /// <summary>
        /// A tween left without SetEase moves linearly here, whereas DOTween's default ease is
        /// OutQuad.
        /// </summary>
        internal Ease ease;
        bool started;

        public Tween SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        internal virtual bool Dead => target.gameObject.destroyed;

        // 走 dt 秒；结束时返回 true，dt 为剩下的时间
        internal virtual bool Tick(ref float dt)
        {
            if (!started)
            {
                started = true;
                from = getter();
            }
            elapsed += dt;
            if (elapsed < duration)
            {
                float t = elapsed / duration;
                setter(from + (to - from) * (ease == Ease.InSine ? 1 - (float)Math.Cos(t * Math.PI / 2) : t));
                dt = 0;
                return false;
            }
            setter(to);
            dt = elapsed - duration;
            if (loops == -1 || --loops > 0)
            {
                elapsed = 0;
                setter(from);
                dt = 0;
                return false;
            }
            return true;
        }
    }

    public class Sequence : Tween
    {
        readonly List<object> steps = new List<object>();
        int index;

        public Sequence Append(Tween tween)
        {
            DOTween.tweens.Remove(tween);
            steps.Add(tween);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            steps.Add(callback);
            return this;
        }

        internal override bool Dead => index < steps.Count && steps[index] is Tween tween && tween.Dead;

        internal override bool Tick(ref float dt)
        {
            for (; index < steps.Count; index++)
            {
                if (steps[index] is Tween tween)
                {
                    if (!tween.Tick(ref dt))
                    {
                        return false;
                    }
                }
                else
                {
                    ((TweenCallback)steps[index])();
                }
            }
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        internal static void Tick(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                float dt = deltaTime;
                if (tween.Dead || tween.Tick(ref dt))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tween To(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration)
        {
            return DOTween.Add(new Tween { target = target, getter = getter, setter = setter, to = to, duration = duration });
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            // The mode argument is ignored and each Euler angle is interpolated on its own,
            // whereas DOTween's Fast mode takes the shortest rotation.
            return To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping)
        {
            // The snapping argument is ignored, whereas DOTween with snapping set to true rounds
            // the values to whole numbers.
            return To(target, () => target.position, v => target.position = v, endValue, duration);
        }
    }
}
