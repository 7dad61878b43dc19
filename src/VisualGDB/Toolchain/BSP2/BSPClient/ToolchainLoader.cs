namespace BSPEngine
{
    public class ToolchainLoader : GNUToolchain
    {
        public string PathDetectionKey;
        public int PathDetectionKeyStrip;
        public string ValidityTestFile;
    }
}
