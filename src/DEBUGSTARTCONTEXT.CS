namespace BSPEngine
{
    public struct DebugStartContext
    {
        public ConfiguredDebugMethod Method;
        public object Configuration;
        public DebugInterfaceStateSnapshot ResolvedDevices;
        public IRemoteHostingContext RemoteContext;
    }
}
