namespace BSPEngine.AdvancedPackages
{
    public enum AdvancedPackageCommand : byte
    {
        End,
        CreateSubdirectory,
        GoToParentDirectory,
        InstallFile,
        InstallAndGzipFile,
        HardlinkToFile,
    }
}
