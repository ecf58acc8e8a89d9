// Stand-in for UnityEngine.Random: Range over ints, the upper end excluded.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }
}
