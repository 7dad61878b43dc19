using System;

namespace BSPEngine
{
    public interface IInstructionTracer : IDisposable
    {
        event Action<Exception> Exception;
        int InstructionSizeInBytes { get; }
        IStatisticalInstructionTracer StartStatisticalTracing();
        RecentAddressDump GetRecentAddresses(int addressCount);
    }

    public interface IInstructionTracer2 : IInstructionTracer, IDisposable
    {
        event LiveMemoryLineHandler LineTransferred;
    }
}
