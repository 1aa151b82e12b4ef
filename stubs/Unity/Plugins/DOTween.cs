// Stand-in for the DOTween plug-in (DG.Tweening): DOLocalJump and DOLocalPath move the transform's local
// position over the given time, frame by frame; SetLoops, SetOptions and SetLookAt chain; OnComplete runs
// when done. A tween stops when its object is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Moves a transform's local position frame by frame: Tick advances each running tween by
    /// Time.deltaTime, sets the position from its progress and drops it when done or its target is
    /// destroyed.
    /// </summary>
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InOutQuad, OutQuad }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public class Tween
    {
        private static readonly List<Tween> running = new List<Tween>();

        internal Transform target;
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal Func<float, Vector3> position;
        internal TweenCallback onComplete;

        internal static Tween Start(Transform target, float duration, Func<float, Vector3> position)
        {
            // Engine.Reset drops the engine's hooks, so the tick is hooked again (once) for each tween.
            Engine.FrameUpdate -= Tick;
            Engine.FrameUpdate += Tick;
            Tween t = new Tween { target = target, duration = duration, position = position };
            running.Add(t);
            return t;
        }

        private static void Tick()
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.target == null)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                float p = t.duration <= 0 ? 1f : t.elapsed / t.duration;
                if (p >= 1f && (t.loops < 0 || t.loops > 1))
                {
                    t.elapsed -= t.duration;
                    if (t.loops > 0)
                    {
                        t.loops--;
                    }
                    p = t.elapsed / t.duration;
                }
                t.target.localPosition = t.position(Mathf.Clamp01(p));
                if (p >= 1f)
                {
                    running.Remove(t);
                    if (t.onComplete != null)
                    {
                        t.onComplete();
                    }
                }
            }
        }
    }

    public static class TweenExtensions
    {
        public static Tween DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 from = target.localPosition;
            return Tween.Start(target, duration, p =>
            {
                float hop = (p * numJumps) % 1f;
                return Vector3.Lerp(from, endValue, p) + Vector3.up * (jumpPower * 4f * hop * (1f - hop));
            });
        }

        public static Tween DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution)
        {
            Vector3 from = target.localPosition;
            return Tween.Start(target, duration, p =>
            {
                if (path.Length == 0)
                {
                    return from;
                }
                float f = p * path.Length;
                int i = Math.Min((int)f, path.Length - 1);
                Vector3 a = i == 0 ? from : path[i - 1];
                return Vector3.Lerp(a, path[i], f - i);
            });
        }

        public static Tween OnComplete(this Tween t, TweenCallback action) { t.onComplete = action; return t; }
        public static Tween SetLoops(this Tween t, int loops) { t.loops = loops; return t; }
        /// <summary>
        /// closePath is ignored here, unlike DOTween, which closes the path back to its start.
        /// </summary>
        public static Tween SetOptions(this Tween t, bool closePath) { return t; }
        /// <summary>
        /// Returns the tween unchanged, unlike DOTween, which turns the target to look along the
        /// path.
        /// </summary>
        public static Tween SetLookAt(this Tween t, float lookAhead) { return t; }
    }
}
