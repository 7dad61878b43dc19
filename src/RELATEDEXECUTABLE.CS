namespace BSPEngine
{
    public class RelatedExecutable
    {
    }
}
