namespace BSPEngine
{
    public class DebugInterfaceStateSnapshot
    {
    }
}
