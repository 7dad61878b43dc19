namespace BSPEngine
{
    public class DebugMethod
    {
        public string ID;
    }
}
