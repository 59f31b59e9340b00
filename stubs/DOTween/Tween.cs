// Stands in for DOTween's tweens (Tween, Tweener) and the runner the engine ticks with the stepped frame time.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool alive = true;
        private Func<Action<float>> startup;
        private Action<float> apply;

        internal Tween(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            TweenRunner.tweens.Add(this);
        }

        internal bool Advance(float dt)
        {
            if (apply == null) apply = startup();
            elapsed += dt;
            bool done = elapsed + 1e-4f >= duration;
            apply(done ? 1f : Evaluate(elapsed / duration));
            return done;
        }

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1f) / 2f;
                // Eases other than Linear and InOutSine fall back to the OutQuad curve t(2-t) in
                // this stub, unlike DOTween, which gives each ease type its own curve.
                default: return t * (2f - t);
            }
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener(object target, float duration, Func<Action<float>> startup) : base(target, duration, startup)
        {
        }
    }

    internal static class TweenRunner
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Tick(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.alive) continue;
                if (t.target is UnityEngine.Object o && o == null) { Remove(t); continue; }
                if (t.Advance(dt)) Finish(t);
            }
        }

        internal static void Clear()
        {
            foreach (Tween t in tweens) t.alive = false;
            tweens.Clear();
        }

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.alive || !ReferenceEquals(t.target, target)) continue;
                n++;
                if (!complete) Remove(t);
                else { t.elapsed = t.duration; t.Advance(0f); Finish(t); }
            }
            return n;
        }

        private static void Finish(Tween t)
        {
            Remove(t);
            if (t.onComplete != null) t.onComplete();
        }

        private static void Remove(Tween t)
        {
            t.alive = false;
            tweens.Remove(t);
        }
    }
}
