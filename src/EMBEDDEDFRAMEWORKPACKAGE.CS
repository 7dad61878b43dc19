namespace BSPEngine
{
    public class EmbeddedFrameworkPackage
    {
        public string PackageID;
        public string DirectoryName;
        public string GNUTargetRegex;
        public EmbeddedFramework[] Frameworks;
    }
}
