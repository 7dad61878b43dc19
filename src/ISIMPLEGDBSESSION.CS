namespace BSPEngine
{
    public interface ISimpleGDBSession
    {
    }
}
