namespace BSPEngine
{
    public class EmbeddedDebugPackage
    {
        public string GNUTargetFilter;
        public string ToolchainIDFilter;
        public string BSPFilter;
        public DebugMethod[] SupportedDebugMethods;
    }
}
