namespace BSPEngine
{
    public class ClassifiedOutputLine
    {
    }
}
