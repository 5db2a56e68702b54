// Stand-in for Unity's Random: a seedable generator (Range: int max exclusive, float max inclusive; value in [0, 1]).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_rng = new System.Random();

        /// <summary>
        /// The seed goes into System.Random, so any given seed yields a different number sequence
        /// than Unity's own generator.
        /// </summary>
        public static void InitState(int seed) { s_rng = new System.Random(seed); }

        public static float value { get { return s_rng.Next(0, 0x1000001) / (float)0x1000000; } }

        public static int Range(int min, int max)
        {
            if (min < max) return s_rng.Next(min, max);
            return min > max ? max + 1 + s_rng.Next(min - max) : min;
        }
        public static float Range(float min, float max) { return min + (max - min) * value; }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float a = value * 2f * Mathf.PI, r = Mathf.Sqrt(value);
                return new Vector2(r * Mathf.Cos(a), r * Mathf.Sin(a));
            }
        }
    }
}
