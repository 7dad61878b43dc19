namespace BSPEngine
{
    public enum ArgumentEscapingMode
    {
        Normal,
        Advanced,
    }
}
