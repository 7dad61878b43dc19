namespace BSPEngine
{
    public interface ILowLevelRegisterAccessor
    {
    }
}
