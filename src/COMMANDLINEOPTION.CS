namespace BSPEngine
{
    public class CommandLineOption
    {
    }
}
