namespace BSPEngine.AdvancedPackages
{
    public enum AdvancedPackageType
    {
    }
}
