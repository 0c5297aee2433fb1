// Stand-in for the DOTween library (DG.Tweening): the one tween the scripts use, a straight move
// over game time.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Moves localPosition.z to endValue over duration seconds of game time.
        /// </summary>
        public static void DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            float startValue = target.localPosition.z;
            double end = Engine.now + duration;
            Engine.tweens.Add(() =>
            {
                float part = Engine.Reached(end) ? 1 : 1 - (float)((end - Engine.now) / duration);
                target.localPosition.z = startValue + (endValue - startValue) * part;
                return part < 1;
            });
        }
    }
}
