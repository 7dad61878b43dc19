namespace BSPEngine
{
    public class COMPortInfo
    {
    }
}
