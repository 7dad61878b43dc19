namespace BSPEngine
{
    public class RemoteHostingParameters
    {
    }
}
