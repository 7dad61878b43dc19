using System.Windows.Forms;

namespace BSPEngine
{
    public interface IExternallyProgrammableProjectDebugContext : IAdvancedProjectDebugContext
    {
        string ExternalProgrammingOptionName { get; }
        string ExternalProgrammingOptionHint { get; }
    }

    public interface IExternallyProgrammedProjectDebugService : IAdvancedProjectDebugService
    {
        void ProgramFLASHMemoryUsingExternalTool(ProgramMode mode);
        string TryGetProgrammingCOMPortIfKnown(bool showGUIIfUndefined);
    }
}
