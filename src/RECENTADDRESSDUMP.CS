namespace BSPEngine
{
    public class RecentAddressDump
    {
    }
}
