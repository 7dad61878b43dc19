namespace BSPEngine
{
    public enum DebugMethodControllerCapabilities
    {
        None = 0,
        LiveMemory = 0x1,
        InstructionTracing = 0x2,
        VirtualStops = 0x4,
        RemoteHosting = 0x8,
        IntepretingSoftwareTracing = 0x10,
    }
}
