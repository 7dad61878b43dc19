using System;

namespace BSPEngine
{
    public interface IExternalToolInstance
    {
        void SendText(string text);
        void TerminateProgram();
        /// <summary>
        /// Sends a break signal to the tool.
        /// </summary>
        bool SendBreak();
        bool IsRunning { get; }
        string AllText { get; }
        int ExitCode { get; }
        /// <summary>
        /// Allows listening for line-by-line events of the underlying tool console.
        /// </summary>
        event EventHandler<LineReceivedEventArgs> LineReceived;

        /// <summary>
        /// Returns the process ID of the tool if known (or null if not).
        /// </summary>
        int? PID { get; }
    }
}
