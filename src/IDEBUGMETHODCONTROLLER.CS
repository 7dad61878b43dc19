namespace BSPEngine
{
    public interface IDebugStartService2 : IDebugStartService
    {
        IBasicLoggingService LoggingService { get; }
        IRemoteHostingContext RemoteContext { get; }
    }
}
