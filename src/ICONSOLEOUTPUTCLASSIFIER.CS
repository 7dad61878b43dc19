namespace BSPEngine
{
    public interface IConsoleOutputClassifier
    {
        ClassifiedOutputLine ClassifyOutputLine(string line);
    }
}
