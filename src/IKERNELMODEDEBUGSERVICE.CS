using System.Windows.Forms;

namespace BSPEngine
{
    public interface IKernelModeDebugContext : IAdvancedProjectDebugContext
    {
        bool GDBRunsRemotely { get; }
        string AutoDetectedBoardName { get; }
    }
}
