namespace BSPEngine
{
    public class ImportedExternalProject
    {
    }
}
