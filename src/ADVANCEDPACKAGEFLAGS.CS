namespace BSPEngine.AdvancedPackages
{
    public enum AdvancedPackageFlags
    {
    }
}
