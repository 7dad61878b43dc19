namespace BSPEngine.AdvancedPackages
{
    public class AdvancedPackageSummary
    {
        public AdvancedPackageType Type;
        public string ID;
        public string Name;
        public string Version;
        public string InstallationSubfolder;
        public int MaximumPathLength;
        public long RequiredDiskSpace;
        public AdvancedPackageFlags Flags;
    }
}
