namespace BSPEngine
{
    public interface IFLASHPatcher
    {
        string UniqueID { get; }
        string Name { get; }
        ProbedSoftwareBreakpointTarget Probe(ILowLevelRegisterAccessor accessor);
    }

    public interface IFLASHPatcherWithConfiguration<ConfigType> : IFLASHPatcher
    {
        ConfigType Configuration { set; }
        void ValidateConfiguration(string baseDirectory);
    }
}
