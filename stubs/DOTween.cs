// Stand-in for DOTween: a small tween engine whose clock is DOTween.ManualUpdate, called in place of Unity's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        OutBack,
        InOutQuad
    }

    public class Tween
    {
        internal object Target;
        internal float Duration;
        protected float _elapsed;
        private bool _paused;
        private Action _onComplete;

        internal Tween()
        {
            DOTween.Running.Add(this);
        }

        // Moves the tween on by deltaTime; true once it has ended.
        internal virtual bool Step(float deltaTime)
        {
            _elapsed += deltaTime;
            Goto(Math.Min(_elapsed, Duration));
            return _elapsed >= Duration;
        }

        internal virtual void Goto(float time)
        {
        }

        internal void Update(float deltaTime)
        {
            if (_paused || !Step(deltaTime))
                return;
            DOTween.Running.Remove(this);
            _onComplete?.Invoke();
        }

        public Tween OnComplete(Action action)
        {
            _onComplete = action;
            return this;
        }

        public void Kill() => DOTween.Running.Remove(this);

        public void Pause() => _paused = true;

        public void Play() => _paused = false;
    }

    public class Tweener : Tween
    {
        internal int Axis;
        private readonly Func<float> _get;
        private readonly Action<float> _set;
        private readonly float _end;
        private float _start;
        private bool _started;
        private Ease _ease;

        internal Tweener(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            Target = target;
            Duration = duration;
            _get = get;
            _set = set;
            _end = end;
        }

        public Tweener From(float from)
        {
            _started = true;
            _start = from;
            _set(from);
            return this;
        }

        public Tweener From(Vector2 from) => From(Axis == 0 ? from.x : from.y);

        public Tweener SetEase(Ease ease)
        {
            _ease = ease;
            return this;
        }

        internal override void Goto(float time)
        {
            if (!_started)
            {
                _started = true;
                _start = _get();
            }
            float t = Duration > 0 ? time / Duration : 1;
            switch (_ease)
            {
                case Ease.OutBack:
                    t = (t - 1) * (t - 1) * (2.70158f * (t - 1) + 1.70158f) + 1;
                    break;
                case Ease.InOutQuad:
                    t = t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                    break;
                default:
                    t = t * (2 - t);
                    break;
            }
            _set(_start + (_end - _start) * t);
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> _tweens = new List<Tween>();
        private int _index, _loops = 1;

        public void Append(Tween tween)
        {
            DOTween.Running.Remove(tween);
            _tweens.Add(tween);
        }

        /// <summary>
        /// Returns nothing here, so it cannot be chained as DOTween's can.
        /// </summary>
        public void SetLoops(int loops) => _loops = loops;

        internal override bool Step(float deltaTime)
        {
            _elapsed += deltaTime;
            while (_elapsed >= _tweens[_index].Duration)
            {
                _tweens[_index].Goto(_tweens[_index].Duration);
                _elapsed -= _tweens[_index].Duration;
                if (++_index < _tweens.Count)
                    continue;
                _index = 0;
                // -1 never counts down to zero, so it loops forever.
                if (--_loops == 0)
                    return true;
            }
            _tweens[_index].Goto(_elapsed);
            return false;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Running = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        // Stands for one frame of Unity's loop.
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween tween in Running.ToArray())
                if (Running.Contains(tween))
                    tween.Update(deltaTime);
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, Action<float> onVirtualUpdate) =>
            new Tweener(null, () => from, onVirtualUpdate, to, duration);

        public static Tween DelayedCall(float delay, Action callback) => new Tween { Duration = delay }.OnComplete(callback);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Graphic graphic, float endValue, float duration) =>
            new Tweener(graphic, () => graphic.color.a, a => graphic.color.a = a, endValue, duration);

        public static Tweener DOColor(this Graphic graphic, Color endValue, float duration)
        {
            Color start = default;
            return new Tweener(graphic, () =>
            {
                start = graphic.color;
                return 0;
            }, t => graphic.color = new Color(Lerp(start.r, endValue.r, t), Lerp(start.g, endValue.g, t),
                Lerp(start.b, endValue.b, t), Lerp(start.a, endValue.a, t)), 1, duration);
        }

        private static float Lerp(float from, float to, float t) => from + (to - from) * t;

        public static Tweener DOFade(this CanvasGroup group, float endValue, float duration) =>
            new Tweener(group, () => group.alpha, a => group.alpha = a, endValue, duration);

        public static Tweener DOFloat(this Material material, float endValue, string property, float duration) =>
            new Tweener(material, () => material.GetFloat(property), v => material.SetFloat(property, v), endValue, duration);

        public static Tweener DOScaleX(this Transform transform, float endValue, float duration) =>
            new Tweener(transform, () => transform.localScale.x, x => transform.localScale.x = x, endValue, duration);

        public static Tweener DOScaleY(this Transform transform, float endValue, float duration) =>
            new Tweener(transform, () => transform.localScale.y, y => transform.localScale.y = y, endValue, duration);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) =>
            new Tweener(target, () => target.anchoredPosition.x, x => target.anchoredPosition.x = x, endValue, duration);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            new Tweener(target, () => target.anchoredPosition.y, y => target.anchoredPosition.y = y, endValue, duration) { Axis = 1 };

        public static void DOKill(this object target) => DOTween.Running.RemoveAll(tween => tween.Target == target);
    }
}
