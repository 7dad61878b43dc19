namespace BSPEngine
{
    public class ELFSectionInfo
    {
    }
}
