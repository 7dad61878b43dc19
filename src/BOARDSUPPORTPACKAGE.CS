namespace BSPEngine
{
    public class BoardSupportPackage
    {
        public string PackageID;
        public string GNUTargetID;
        public string RequiredToolchainID;
    }
}
