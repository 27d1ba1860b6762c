using System.Collections.Generic;

namespace MSUtils
{
    /// <summary>
    /// Where a shortened text keeps its filler.
    /// </summary>
    public enum SplitPosition
    {
        BACK
    }

    public static class StringUtil
    {
        public static List<string> copyStringList(List<string> list)
        {
            return new List<string>(list);
        }

        /// <summary>
        /// Cuts a text longer than length to length characters, the filler standing at the given position.
        /// </summary>
        public static string truncateToLength(string text, int length, string filler, SplitPosition position)
        {
            if (text.Length <= length)
                return text;
            return text.Substring(0, length - filler.Length) + filler;
        }
    }
}
