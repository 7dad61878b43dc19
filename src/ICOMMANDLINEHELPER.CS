namespace BSPEngine
{
    public interface ICommandLineHelper
    {
        string ExtractOption(string commandLine, CommandLineOption option);
        string ReplaceOption(string commandLine, CommandLineOption option, string newValue);
        string[] SplitCommandLine(string commandLine, bool stripQuotes);
    }
}
