namespace BSPEngine
{
    public enum FLASHPatchingCapability
    {
        None,
        BreakpointsOnly,
        Full,
    }
}
