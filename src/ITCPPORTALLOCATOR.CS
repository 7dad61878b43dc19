namespace BSPEngine
{
    public interface ITCPPortAllocator
    {
    }
}
