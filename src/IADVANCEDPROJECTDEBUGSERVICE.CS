namespace BSPEngine
{
    public interface IAdvancedProjectDebugService
    {
    }
}
