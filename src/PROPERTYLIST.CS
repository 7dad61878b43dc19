namespace BSPEngine
{
    public class PropertyList
    {
    }
}
