// Stand-in for the HOTween plug-in (Holoville.HOTween): drives Vector3 / Color members by name on the engine loop's clock, linear curve.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { EaseOutElastic, EaseInOutBack, EaseOutBack, EaseInBack }

    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public class TweenParms
    {
        internal List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string name, object endValue) { props.Add(new KeyValuePair<string, object>(name, endValue)); return this; }
        public TweenParms Ease(EaseType easeType) { return this; } // the curve stays linear
        public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
    }

    public static class HOTween
    {
        class Tween
        {
            public object target;
            public float startTime = Host.Time, duration;
            public List<System.Action<float>> setters = new List<System.Action<float>>();
            public TweenDelegate.TweenCallback onComplete;
        }

        static readonly List<Tween> tweens = new List<Tween>();

        static HOTween() { Host.Tick += Update; }

        /// <summary>
        /// HOTween.To returns the Tweener it makes, but this one returns nothing. A property that
        /// is neither Vector3 nor Color throws at the cast on its first update, where HOTween also
        /// tweens floats, ints and more.
        /// </summary>
        public static void To(object target, float duration, TweenParms p)
        {
            Tween t = new Tween { target = target, duration = duration, onComplete = p.onComplete };
            foreach (KeyValuePair<string, object> prop in p.props)
            {
                PropertyInfo pi = target.GetType().GetProperty(prop.Key);
                FieldInfo fi = target.GetType().GetField(prop.Key);
                object from = pi != null ? pi.GetValue(target) : fi.GetValue(target);
                object to = prop.Value;
                t.setters.Add(k =>
                {
                    object v = from is Vector3 ? Lerp((Vector3)from, (Vector3)to, k) : (object)Lerp((Color)from, (Color)to, k);
                    if (pi != null) pi.SetValue(target, v); else fi.SetValue(target, v);
                });
            }
            tweens.Add(t);
        }

        public static int Kill(object target) { return tweens.RemoveAll(t => Equals(t.target, target)); }

        public static bool IsTweening(object target) { return tweens.Exists(t => Equals(t.target, target)); }

        static Vector3 Lerp(Vector3 a, Vector3 b, float k) { return a + (b - a) * k; }

        static Color Lerp(Color a, Color b, float k)
        {
            return new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k);
        }

        static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue; // killed by an earlier callback
                // A target that is not a UnityEngine.Object reads as null here, so its tween is
                // dropped on the first update without a step, while HOTween tweens plain objects
                // too.
                if (t.target as Object == null) { tweens.Remove(t); continue; }
                float k = t.duration > 0 ? (Host.Time - t.startTime) / t.duration : 1;
                foreach (System.Action<float> set in t.setters) set(k < 1 ? k : 1);
                if (k < 1) continue;
                tweens.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }
    }
}
