// Stand-in for DOTween (DG.Tweening): transform moves that run over their duration as the engine's
// frames pass, linear, with loops, completion callbacks, pause and kill.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public class Tween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool hooked;
        internal Transform target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3[] points;
        internal float duration, elapsed;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool playing = true, started, killed;

        internal static T Start<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; Engine.OnFrame += UpdateAll; }
            active.Add(t);
            return t;
        }

        static void UpdateAll()
        {
            active.RemoveAll(t => t.killed || t.target == null);
            foreach (var t in active.ToArray()) if (!t.killed && t.playing) t.Advance(Time.deltaTime);
        }

        void Advance(float dt)
        {
            if (!started) { started = true; var s = getter(); var p = new Vector3[points.Length + 1]; p[0] = s; points.CopyTo(p, 1); points = p; }
            elapsed += dt;
            float f = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            setter(Sample(f));
            if (f < 1) return;
            loopsDone++;
            if (loops < 0 || loopsDone < loops)
            {
                elapsed = 0;
                if (loopType == LoopType.Incremental) { var d = points[points.Length - 1] - points[0]; for (int i = 0; i < points.Length; i++) points[i] += d; }
                else if (loopType == LoopType.Yoyo) Array.Reverse(points);
                return;
            }
            killed = true;
            // Like DOTween, an error inside a callback is logged and the tweens go on.
            try { onComplete?.Invoke(); }
            catch (Exception ex) { UnityEngine.Debug.LogException(ex); }
        }

        // Position along the polyline through the points, by length.
        Vector3 Sample(float f)
        {
            if (points.Length == 1) return points[0];
            float total = 0;
            for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
            if (total <= 0) return points[points.Length - 1];
            float d = f * total;
            for (int i = 1; i < points.Length; i++)
            {
                float seg = Vector3.Distance(points[i - 1], points[i]);
                if (d <= seg || i == points.Length - 1) return Vector3.LerpUnclamped(points[i - 1], points[i], seg <= 0 ? 1 : d / seg);
                d -= seg;
            }
            return points[points.Length - 1];
        }

        internal static void ForTarget(Transform t, Action<Tween> a) { foreach (var x in active.ToArray()) if (x.target == t && !x.killed) a(x); }
    }

    public class Tweener : Tween { }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, Func<Vector3> get, Action<Vector3> set, float duration, params Vector3[] to) =>
            Tween.Start(new Tweener { target = t, getter = get, setter = set, duration = duration, points = to });
        /// <summary>
        /// snapping is ignored here; DOTween rounds the positions to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            Move(t, () => t.position, v => t.position = v, duration, to);
        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            Move(t, () => t.localPosition, v => t.localPosition = v, duration, to);
        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are ignored, so a CatmullRom path runs as
        /// straight segments here, whereas DOTween curves it.
        /// </summary>
        public static Tweener DOLocalPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) =>
            Move(t, () => t.localPosition, v => t.localPosition = v, duration, (Vector3[])path.Clone());
        public static int DOPause(this Transform t) { int n = 0; Tween.ForTarget(t, x => { x.playing = false; n++; }); return n; }
        /// <summary>
        /// complete is ignored here: the tweens are only killed and OnComplete never runs, whereas
        /// DOTween with complete true first jumps them to their end.
        /// </summary>
        public static int DOKill(this Transform t, bool complete = false) { int n = 0; Tween.ForTarget(t, x => { x.killed = true; n++; }); return n; }
    }

    public static class TweenSettingsExtensions
    {
        // The game asks for linear moves only, which is how every tween here runs.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops, LoopType type = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = type; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween { t.playing = true; return t; }
    }
}
