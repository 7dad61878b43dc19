namespace BSPEngine
{
    public struct CopiedFile
    {
        public string SourcePath;
        public string TargetPath;
    }
}
