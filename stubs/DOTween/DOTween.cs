// Stand-in for DOTween (DG.Tweening): path tweens on transforms, placed only by DOGoto. It is not
// DOTween's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace DG.Tweening
{
    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public enum Ease
    {
        Linear
    }

    public class Tweener
    {
        internal Vector3[] points;
        internal float duration;
        internal bool closed;

        public Tweener SetEase(Ease ease) => this;

        public Tweener SetOptions(bool closePath)
        {
            closed = closePath;
            return this;
        }

        /// <summary>
        /// Where the path is at that time, run at a constant speed over the duration and, when
        /// closed, back to its start.
        /// </summary>
        internal Vector3 PositionAt(float time)
        {
            var path = closed ? points.Append(points[0]).ToArray() : points;
            float length = 0;
            for (int i = 1; i < path.Length; i++)
            {
                length += (path[i] - path[i - 1]).magnitude;
            }
            float distance = length * Math.Clamp(time / duration, 0f, 1f);
            for (int i = 1; i < path.Length; i++)
            {
                float segment = (path[i] - path[i - 1]).magnitude;
                if (segment > 0 && distance <= segment)
                {
                    return path[i - 1] + (path[i] - path[i - 1]) * (distance / segment);
                }
                distance -= segment;
            }
            return path[path.Length - 1];
        }
    }

    public static class ShortcutExtensions
    {
        static readonly ConditionalWeakTable<Transform, List<Tweener>> tweens = new ConditionalWeakTable<Transform, List<Tweener>>();

        /// <summary>
        /// The path starts where the transform stands now and runs through the points in order.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution)
        {
            var tween = new Tweener { points = path.Prepend(target.position).ToArray(), duration = duration };
            tweens.GetOrCreateValue(target).Add(tween);
            return tween;
        }

        public static void DOGoto(this Transform target, float time)
        {
            if (tweens.TryGetValue(target, out var list))
            {
                foreach (var tween in list)
                {
                    target.position = tween.PositionAt(time);
                }
            }
        }
    }
}
