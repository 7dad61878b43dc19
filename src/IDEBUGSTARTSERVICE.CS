using System;
using System.Collections.Generic;

namespace BSPEngine
{
    public interface IDebugStartService
    {
        Dictionary<string, string> SystemDictionary { get; }
        EmbeddedDebugMode Mode { get; }
        LoadedBSP.ConfiguredMCU MCU { get; }
        ICommandLineHelper CommandLineHelper { get; }
        string TargetPath { get; }
        string ProjectDirectory { get; }
        string ExpandProjectVariables(string expression, bool alsoExpandBSPVariables, bool convertRelativePathsToAbsolute);
        bool IsCurrentFirmwareAlreadyProgrammed();
        void OnFirmwareProgrammedSuccessfully();
        IExternalToolInstance LaunchCommandLineTool(CommandLineToolLaunchInfo info);
        ITCPPortAllocator BeginAllocatingTCPPorts();
        IBasicGUIService GUIService { get; }
        IELFFileInfo TargetFileInfo { get; }
        string GetPathWithoutSpaces(string path);
        IAdvancedProjectDebugService AdvancedDebugService { get; }
        RelatedExecutable[] RelatedExecutables { get; }
    }

    public struct CommandLineToolLaunchInfo
    {
        /// <summary>
        /// REQUIRED: The executable file to start. Can be relative to ProjectDirectory.
        /// </summary>
        public string Command;
        /// <summary>
        /// REQUIRED: arguments to the executable file. Can contain file paths relative to ProjectDirectory.
        /// </summary>
        public string Arguments;
        /// <summary>
        /// REQUIRED: working directory for the executable file. Can be relative to ProjectDirectory.
        /// </summary>
        public string WorkingDirectory;
        /// <summary>
        /// REQUIRED: environment overrides, taken from the debug method configuration.
        /// </summary>
        public string Environment;
        /// <summary>
        /// OPTIONAL: whether to suppress sending the Ctrl+C break signals when a break is initiated.
        /// </summary>
        public bool SuppressCtrlCSending;
        /// <summary>
        /// OPTIONAL: whether to show the tool in the GDB stub window.
        /// </summary>
        public bool ShowInGDBStubWindow;

        /// <summary>
        /// OPTIONAL: specifies that the tool must be launched with elevated privileges.
        /// </summary>
        public bool RunAsRoot;
        public IRemoteHostingContext RemoteHost;
    }
}
