namespace BSPEngine
{
    public class FLASHPage
    {
    }
}
