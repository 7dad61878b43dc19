namespace BSPEngine
{
    public class PreprocessorMacro
    {
        public string Key;
        public string Value;

        public static PreprocessorMacro FromAEqualsBForm(string text)
        {
            int index = text.IndexOf('=');
            if (index == -1)
                return new PreprocessorMacro { Key = text, Value = "1" };
            return new PreprocessorMacro { Key = text.Substring(0, index), Value = text.Substring(index + 1) };
        }
    }
}
