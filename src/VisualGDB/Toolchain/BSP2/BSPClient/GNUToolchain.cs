namespace BSPEngine
{
    public class GNUToolchain
    {
        public string ToolchainID;
        public string GNUTargetID;
        public string CompatibleTargetID;
        public ToolchainType ToolchainType;
    }
}
