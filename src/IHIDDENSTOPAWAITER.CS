using System;

namespace BSPEngine
{
    public interface IHiddenStopAwaiter : IDisposable
    {
        bool WaitForStop(int timeout);
    }
}
