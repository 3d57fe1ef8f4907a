// Small working replacement for DOTween (DG.Tweening), not DOTween itself: DORotate turns a transform's angles frame
// by frame, linearly; a tween ends by completing or by DOKill, and then runs its OnKill callback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast, FastBeyond360 }

    public enum Ease { Linear }

    public delegate void TweenCallback();

    public class Tween
    {
        internal Transform target;
        internal Vector3 end, from, change;
        internal RotateMode mode;
        internal float duration, elapsed;
        internal bool started, killed;
        internal TweenCallback onKill;

        internal void Kill()
        {
            if (killed) return;
            killed = true;
            try { onKill?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Tweener tween)
        {
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Called by the player loop once a frame. A tween starts from the angles its target has then.</summary>
        internal static void Update(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target == null) { t.killed = true; continue; } // its object was destroyed
                if (!t.started)
                {
                    t.started = true;
                    t.from = t.target.rotation.eulerAngles;
                    t.change = new Vector3(Turn(t.from.x, t.end.x, t.mode), Turn(t.from.y, t.end.y, t.mode), Turn(t.from.z, t.end.z, t.mode));
                }
                t.elapsed += deltaTime;
                float p = t.duration > 0 ? Math.Min(1, t.elapsed / t.duration) : 1;
                t.target.rotation = Quaternion.Euler(t.from.x + t.change.x * p, t.from.y + t.change.y * p, t.from.z + t.change.z * p);
                if (p >= 1) t.Kill();
            }
            tweens.RemoveAll(t => t.killed);
        }

        // FastBeyond360 turns the whole difference, full turns included; Fast the short way.
        static float Turn(float from, float to, RotateMode mode) =>
            mode == RotateMode.FastBeyond360 ? to - from : ((to - from) % 360 + 540) % 360 - 180;

        internal static int Kill(Component target)
        {
            var mine = tweens.FindAll(t => !t.killed && ReferenceEquals(t.target, target));
            mine.ForEach(t => t.Kill());
            return mine.Count;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.Add(new Tweener { target = target, end = endValue, duration = duration, mode = mode });

        public static int DOKill(this Component target) => DOTween.Kill(target);
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>Linear is the only ease the scripts use.</summary>
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween => tween;

        public static T OnKill<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onKill = action;
            return tween;
        }
    }
}
