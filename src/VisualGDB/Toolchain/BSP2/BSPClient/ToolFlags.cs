namespace BSPEngine
{
    public class ToolFlags
    {
        public string[] PreprocessorMacros;
        public string[] IncludeDirectories;
    }
}
