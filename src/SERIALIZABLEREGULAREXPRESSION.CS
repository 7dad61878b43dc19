namespace BSPEngine
{
    public class SerializableRegularExpression
    {
    }
}
