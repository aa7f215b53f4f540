// Stand-in for DOTween (DG.Tweening): the tweens, eases and shortcuts that the game's scripts call. The
// tweens run each frame from one hidden object kept across scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using V4 = System.Numerics.Vector4;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, OutCubic, InOutQuad }

    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        public TweenCallback onComplete;
        internal Object target;
        internal Func<V4> getter;
        internal Action<V4> setter;
        internal V4 start, end;
        internal float duration, elapsed;
        internal bool relative, begun, paused, backwards, completed;
        internal int loops = 1, loop;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;

        // False once the tween has ended; one whose target is destroyed ends without completing.
        internal bool Step(float dt)
        {
            if (!target)
            {
                return false;
            }
            if (paused)
            {
                return true;
            }
            if (!begun)
            {
                begun = true;
                start = getter();
                end = relative ? start + end : end;
            }
            elapsed = Math.Clamp(elapsed + (backwards ? -dt : dt), 0, duration);
            float t = Evaluate(duration > 0 ? elapsed / duration : 1);
            setter(V4.Lerp(start, end, loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t));
            if (backwards || elapsed < duration)
            {
                return !backwards || elapsed > 0;
            }
            // A loops value of -1, which in DOTween means loop forever, ends here after one pass,
            // since ++loop < -1 never holds.
            if (++loop < loops)
            {
                elapsed = 0;
                return true;
            }
            completed = true;
            return false;
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween { }

    public class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Object target, Func<V4> getter, Action<V4> setter, V4 end, float duration)
        {
            if (!instance)
            {
                tweens.Clear();
                GameObject holder = new GameObject("[DOTween]") { hideFlags = HideFlags.HideInHierarchy };
                DontDestroyOnLoad(holder);
                instance = holder.AddComponent<DOTweenComponent>();
            }
            Tweener tween = new Tweener { target = target, getter = getter, setter = setter, end = end, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void Pause(Object target)
        {
            foreach (Tween t in tweens.Where(t => t.target == target))
            {
                t.paused = true;
            }
        }

        void Update()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (!t.Step(Time.deltaTime))
                {
                    tweens.Remove(t);
                    if (t.completed)
                    {
                        t.onComplete?.Invoke();
                    }
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        static V4 V(Vector3 v) => new V4(v.x, v.y, v.z, 0);
        static Vector3 V(V4 v) => new Vector3(v.X, v.Y, v.Z);
        static Color Alpha(Color c, float a) => new Color(c.r, c.g, c.b, a);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTweenComponent.Add(target, () => V(target.localScale), v => target.localScale = V(v), V(endValue), duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            DOTweenComponent.Add(target, () => V(target.localPosition), v => target.localPosition = V(v), V(endValue), duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTweenComponent.Add(target, () => V(target.localPosition), v => target.localPosition = new Vector3(target.localPosition.x, v.Y, target.localPosition.z),
                new V4(0, endValue, 0, 0), duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            DOTweenComponent.Add(target, () => V(target.rotation.eulerAngles), v => target.rotation = Quaternion.Euler(V(v)), V(endValue), duration);

        public static int DOPause(this Transform target)
        {
            DOTweenComponent.Pause(target);
            // Always 0 here, whatever was paused; DOTween's DOPause returns how many tweens it
            // paused.
            return 0;
        }

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            DOTweenComponent.Add(target, () => new V4(target.color.a), v => target.color = Alpha(target.color, v.X), new V4(endValue), duration);

        public static Tweener DOFade(this Material target, float endValue, float duration) =>
            DOTweenComponent.Add(target, () => new V4(target.color.a), v => target.color = Alpha(target.color, v.X), new V4(endValue), duration);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.relative = true;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void PlayBackwards(this Tween t)
        {
            t.backwards = true;
            t.paused = false;
        }
    }
}
