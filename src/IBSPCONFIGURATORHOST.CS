using System;
using System.Windows.Forms;

namespace BSPEngine
{
    public interface IBSPConfiguratorHost
    {
        ICommandLineHelper CommandLineHelper { get; }

        LoadedBSP.ConfiguredMCU MCU { get; }
        void MakeSearchableComboBox(object comboBox, SearchFilter filter, object popupFooter = null);
        void ReportException(Exception ex);
        IBasicGUIService GUIService { get; }
        COMPortInfo[] GetAvailableCOMPorts();
        void InstallStyles(object control);

        IAdvancedProjectDebugContext AdvancedModeContext { get; }
    }

    public interface IBSPConfiguratorHost2 : IBSPConfiguratorHost
    {
        string ProjectDirectory { get; }
    }

}
