namespace BSPEngine
{
    public interface IStatisticalInstructionTracer
    {
    }
}
