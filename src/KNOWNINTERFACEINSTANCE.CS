namespace BSPEngine
{
    public class KnownInterfaceInstance
    {
    }
}
