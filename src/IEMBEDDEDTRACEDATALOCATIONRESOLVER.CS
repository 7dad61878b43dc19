namespace BSPEngine
{
    public interface IEmbeddedTraceDataLocationResolver
    {
        int DWARFRegisterToOffsetInContextStructure(int registerNumber, string registerName);
    }
}
