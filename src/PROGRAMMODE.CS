namespace BSPEngine
{
    public enum ProgramMode
    {
    }
}
