namespace BSPEngine
{
    public enum GDBAsyncMode
    {
        Sync,
        Async,
        AsyncWithTemporaryBreaks,
    }
}
