namespace BSPEngine
{
    public enum DebugSessionExitReason
    {
        TerminateAll, 
        DetachAll,
    }
}
