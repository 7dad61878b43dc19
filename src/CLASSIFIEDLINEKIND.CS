namespace BSPEngine
{
    public enum ClassifiedLineKind
    {
        Normal,
        Info,
        Warning,
        Error,
    }
}
