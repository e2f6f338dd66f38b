/*
 * Wraps a string in double quotes so a spaced name passes as one argument.
 */
namespace Database_Setup_Library
{
    static class Extensions
    {
        public static string Quote(this string str) {
            return string.Format("\"{0}\"", str);
        }
    }
}
