using System.Windows.Forms;

namespace BSPEngine
{
    public interface IBasicGUIService
    {
        bool Prompt(string text, MessageBoxIcon icon = MessageBoxIcon.Question);
        void Report(string text, MessageBoxIcon icon = MessageBoxIcon.Asterisk);
        DialogResult AbortRetryIgnore(string text);
        void LogToDiagnosticsConsole(string line);
        bool PromptPortable(string text, SimplifiedMessageBoxIcon icon = SimplifiedMessageBoxIcon.Question);
        void ReportPortable(string text, SimplifiedMessageBoxIcon icon = SimplifiedMessageBoxIcon.Information);
    }
}
