namespace BSPEngine
{
    /// <summary>
    /// Represents the available Cygwin Path Style options.
    /// </summary>
    public enum EmbeddedToolchainPathStyle
    {
        /// <summary>
        /// Automatically use the correct format.
        /// </summary>
        Auto,
        /// <summary>
        /// Use the format /cygdrive/x to represent drive X.
        /// </summary>
        CygwinCygdrive,
        /// <summary>
        /// MingW-style path format (example: "c:/foo/bar").
        /// </summary>
        MinGWSingleLetterFolder,
    }
}
