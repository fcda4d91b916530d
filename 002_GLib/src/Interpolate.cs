using UnityEngine;

namespace Effect
{
    /// <summary>
    /// Easing functions for the tweens, written from their callers. A function maps the time
    /// elapsed out of duration onto start .. start + distance; the overloads apply one function to
    /// every component of a vector or colour.
    /// </summary>
    public static class Interpolate
    {
        public enum EaseType
        {
            Linear,
        }

        public delegate float Function(float start, float distance, float elapsedTime, float duration);

        public static Function Ease(EaseType type)
        {
            switch (type)
            {
                case EaseType.Linear:
                default:
                    return Linear;
            }
        }

        public static Vector3 Ease(Function ease, Vector3 start, Vector3 distance, float elapsedTime, float duration)
        {
            start.x = ease(start.x, distance.x, elapsedTime, duration);
            start.y = ease(start.y, distance.y, elapsedTime, duration);
            start.z = ease(start.z, distance.z, elapsedTime, duration);
            return start;
        }

        public static Vector2 Ease(Function ease, Vector2 start, Vector2 distance, float elapsedTime, float duration)
        {
            start.x = ease(start.x, distance.x, elapsedTime, duration);
            start.y = ease(start.y, distance.y, elapsedTime, duration);
            return start;
        }

        public static Color Ease(Function ease, Color start, Color distance, float elapsedTime, float duration)
        {
            start.r = ease(start.r, distance.r, elapsedTime, duration);
            start.g = ease(start.g, distance.g, elapsedTime, duration);
            start.b = ease(start.b, distance.b, elapsedTime, duration);
            start.a = ease(start.a, distance.a, elapsedTime, duration);
            return start;
        }

        /// <summary>
        /// Elapsed time is clamped to 0..duration; a zero duration is already at the end.
        /// </summary>
        private static float Linear(float start, float distance, float elapsedTime, float duration)
        {
            if (duration <= 0f || elapsedTime >= duration)
            {
                return start + distance;
            }
            if (elapsedTime <= 0f)
            {
                return start;
            }
            return start + distance * (elapsedTime / duration);
        }
    }
}
