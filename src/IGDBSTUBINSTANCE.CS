using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

namespace BSPEngine
{
    /// <summary>
    /// Represents a running GDB stub.
    /// </summary>
    public interface IGDBStubInstance : IDisposable
    {
        /// <summary>
        /// Gets a tool object for the GDB Stub tool.
        /// </summary>
        IExternalToolInstance Tool { get; }

        /// <summary>
        /// Connects GDB to the stub.
        /// </summary>
        void ConnectGDBToStub(IDebugStartService service, ISimpleGDBSession session);
        /// <summary>
        /// Waits for the tool to start. Returns false if the wait was cancelled via the specified event.
        /// </summary>
        bool WaitForToolToStart(ManualResetEvent cancelEvent);

        /// <summary>
        /// Creates an object that accesses target memory while the target is running.
        /// </summary>
        ILiveMemoryEvaluator CreateLiveMemoryEvaluator(IDebugStartService service);

        string TryGetMeaningfulErrorMessageFromStubOutput();
        
        /// <summary>
        /// Gets the local endpoint used to connect GDB to the stub.
        /// </summary>
        object LocalGDBEndpoint { get; }

        IConsoleOutputClassifier OutputClassifier { get; }
    }

    public interface IGDBStubInstance2 : IGDBStubInstance, IDisposable
    {
        /// <summary>
        /// Brings the target to the running state.
        /// </summary>
        void ResumeTarget();
    }

    public interface IGDBStubInstance3 : IGDBStubInstance2, IGDBStubInstance, IDisposable
    {
        /// <summary>
        /// If the controller supports instruction tracing, this creates a new instruction tracer instance.
        /// </summary>
        IInstructionTracer TryCreateInstructionTracer();

        /// <summary>
        /// Attempts to perform a virtual stop.
        /// </summary>
        bool TryRequestVirtualStop();

        /// <summary>
        /// Returns true if the target is currently virtually stopped.
        /// </summary>
        bool IsVirtuallyStopped(ISimpleGDBSession session);
    }

    public interface IGDBStubInstance4 : IGDBStubInstance, IDisposable
    {
        void OnDebugSessionExiting(ISimpleGDBSession session, DebugSessionExitReason reason);
    }
}
