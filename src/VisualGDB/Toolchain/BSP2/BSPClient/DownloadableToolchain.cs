namespace BSPEngine
{
    public class DownloadableToolchain
    {
    }
}
