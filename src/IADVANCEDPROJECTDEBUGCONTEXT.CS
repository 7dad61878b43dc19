namespace BSPEngine
{
    public interface IAdvancedProjectDebugContext
    {
    }
}
