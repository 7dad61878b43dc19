namespace BSPEngine
{
    public interface IFLASHBank
    {
        int ID { get; }
        FLASHPage[] Pages { get; }
    }
}
