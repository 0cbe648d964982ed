// Stand-in for the DOTween plug-in (DG.Tweening): tweens run on the engine loop's clock, linear curve.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three easing names, while DOTween's Ease enum offers many more, such as Linear and
    /// InQuad.
    /// </summary>
    public enum Ease { OutElastic, OutBack, InOutBack }

    public class Tweener
    {
        internal Object target;
        internal object id;
        internal float startTime = Host.Time, duration;
        internal System.Action<float> apply;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease) { return this; } // the curve stays linear
        public Tweener SetId(object id) { this.id = id; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        static DOTween() { Host.Tick += Update; }

        internal static Tweener Add(Object target, float duration, System.Action<float> apply)
        {
            Tweener t = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(t);
            return t;
        }

        /// <summary>
        /// DOTween's Kill also takes an optional complete flag that first jumps tweens to their
        /// end; this one only removes them, leaving values where they stand.
        /// </summary>
        public static int Kill(object targetOrId)
        {
            return tweens.RemoveAll(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId));
        }

        static void Update()
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue; // killed by an earlier callback
                if (t.target == null) { tweens.Remove(t); continue; }
                float p = t.duration > 0 ? (Host.Time - t.startTime) / t.duration : 1;
                t.apply(p < 1 ? p : 1);
                if (p < 1) continue;
                tweens.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return DOTween.Add(target, duration, p => target.localPosition = from + (endValue - from) * p);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return DOTween.Add(target, duration, p => target.localScale = from + (endValue - from) * p);
        }
    }
}
