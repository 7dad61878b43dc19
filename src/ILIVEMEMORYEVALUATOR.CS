namespace BSPEngine
{
    public interface ILiveMemoryEvaluator
    {
    }
}
