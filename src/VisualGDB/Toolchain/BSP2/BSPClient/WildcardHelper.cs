using System.Text.RegularExpressions;

namespace BSPEngine
{
    public static class WildcardHelper
    {
        public static Regex WildcardToRegex(string pattern, bool caseSensitive)
        {
            string expression = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return new Regex(expression, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }
    }
}
