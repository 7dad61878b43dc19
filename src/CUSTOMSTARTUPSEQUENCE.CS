namespace BSPEngine
{
    public class CustomStartupSequence
    {
    }
}
