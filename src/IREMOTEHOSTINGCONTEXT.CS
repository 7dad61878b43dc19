namespace BSPEngine
{
    public interface IRemoteHostingContext
    {
    }
}
