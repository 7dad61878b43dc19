namespace BSPEngine
{
    public class ProbedSoftwareBreakpointTarget
    {
    }
}
