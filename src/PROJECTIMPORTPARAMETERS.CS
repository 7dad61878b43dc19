namespace BSPEngine
{
    public class ProjectImportParameters
    {
    }
}
