namespace BSPEngine
{
    public enum ToolchainType
    {
        Unknown,
        Embedded,
        Linux,
        Windows,
    }
}
