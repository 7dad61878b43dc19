namespace BSPEngine
{
    public delegate void LiveMemoryLineHandler(string line);
}
