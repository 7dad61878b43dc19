namespace BSPEngine
{
    public interface IProjectImportService
    {
    }
}
