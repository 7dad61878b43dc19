using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BSPEngine
{
    public class FragmentOutputContext : FragmentOutputBuffer
    {
        static Regex rgVariable = new Regex(@"\$\$([^$]+)\$\$");

        public Dictionary<string, string> SystemDictionary;
        public Dictionary<string, string> OverrideDictionary;
        public Dictionary<string, FragmentOutputBuffer> GeneratedConfigurationFragments = new Dictionary<string, FragmentOutputBuffer>();
        public string ThisFragmentID;
        public string UndefinedVariableValue;

        /// <summary>
        /// Replaces each $$NAME$$ with its value from the first dictionary that has it. A name found in none becomes undefinedVariableValue, or stays as written if that is null.
        /// </summary>
        internal static string ExpandVariables(string text, string undefinedVariableValue, params Dictionary<string, string>[] dictionaries)
        {
            if (text == null)
                return null;
            return rgVariable.Replace(text, m =>
            {
                string value;
                foreach (var dict in dictionaries)
                    if (dict != null && dict.TryGetValue(m.Groups[1].Value, out value))
                        return value;
                return undefinedVariableValue ?? m.Value;
            });
        }

        public void AppendLine(string line, Dictionary<string, string> extraVariables)
        {
            Lines.Add(ExpandVariables(line, UndefinedVariableValue, extraVariables, OverrideDictionary, SystemDictionary));
        }

        public void AppendFragment(FragmentOutputBuffer buffer)
        {
            Lines.AddRange(buffer.Lines);
        }
    }
}
