namespace BSPEngine
{
    public class ConfiguredDebugMethod
    {
    }
}
