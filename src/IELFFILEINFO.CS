using System.CodeDom.Compiler;

namespace BSPEngine
{
    public interface IELFFileInfo
    {
        string Path { get; }
        long TotalSize { get; }
        ELFSectionInfo[] GetLoadableSections();
    }
}
