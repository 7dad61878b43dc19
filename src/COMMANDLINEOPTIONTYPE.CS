namespace BSPEngine
{
    public enum CommandLineOptionType
    {
        NoArgument,
        ArgumentFollows,
    }
}
