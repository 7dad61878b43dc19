namespace BSPEngine
{
    public class SearchFilter
    {
    }
}
