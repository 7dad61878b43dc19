namespace BSPEngine
{
    public interface ICommentDetector
    {
        bool ShouldSkipEntriesInLine(string line);
    }
}
