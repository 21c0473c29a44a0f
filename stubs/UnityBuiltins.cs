// Stand-in for UnityScript's runtime (UnityScript.Lang), which no registry serves: only the builtins that the scripts call.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(int value)
        {
            return value;
        }

        /// <summary>The whole part of the value.</summary>
        public static int parseInt(float value)
        {
            return (int) value;
        }
    }
}
