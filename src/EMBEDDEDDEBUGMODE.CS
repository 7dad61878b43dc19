namespace BSPEngine
{
    public enum EmbeddedDebugMode
    {
        Normal,
        /// <summary>
        /// Program target and run without debugging.
        /// </summary>
        ProgramWithoutDebugging,
        /// <summary>
        /// Attach to a running program.
        /// </summary>
        Attach,
        /// <summary>
        /// Testing connectivity to target.
        /// </summary>
        ConnectionTest,
    }
}
