/*
 * Stand-in for DOTween (DG.Tweening), the tween library: only the members that the game's scripts
 * call. A tween moves its value in a straight line from where it is to the end over the time given,
 * one step each engine frame, and ends with its object when a scene load removes that object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LogBehaviour { ErrorsOnly }

    public enum LoopType { Yoyo }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        internal static Tweener Start(GameObject target, float duration, Action<float> apply)
        {
            Tweener tween = new Tweener(target, duration, apply);
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float step)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tween.Step(step)) tweens.Remove(tween);
            }
        }
    }

    public class Tweener
    {
        readonly GameObject target;
        readonly float duration;
        readonly Action<float> apply;
        int loops = 1;
        bool yoyo;
        float elapsed;
        TweenCallback onComplete;

        internal Tweener(GameObject target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            yoyo = loopType == LoopType.Yoyo;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // Moves one frame on; false once the tween has ended or its object has left the scene.
        internal bool Step(float step)
        {
            if (!Engine.objects.Contains(target)) return false;
            elapsed += step;
            int run = (int)(elapsed / duration + 1e-4f);
            if (run >= loops)
            {
                apply(yoyo && loops % 2 == 0 ? 0f : 1f);
                onComplete?.Invoke();
                return false;
            }
            float progress = Math.Max(elapsed / duration - run, 0f);
            apply(yoyo && run % 2 == 1 ? 1f - progress : progress);
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return DOTween.Start(target.gameObject, duration, p => target.color.a = from + (endValue - from) * p);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.sizeDelta;
            return DOTween.Start(target.gameObject, duration, p => target.sizeDelta = Lerp(from, endValue, p));
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.anchoredPosition;
            return DOTween.Start(target.gameObject, duration, p => target.anchoredPosition = Lerp(from, endValue, p));
        }

        static Vector2 Lerp(Vector2 from, Vector2 to, float p)
        {
            return new Vector2(from.x + (to.x - from.x) * p, from.y + (to.y - from.y) * p);
        }
    }
}
