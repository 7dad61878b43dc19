using System.Collections.Generic;
using System.IO;

namespace BSPEngine
{
    public class LoadedToolchain
    {
        public GNUToolchain Toolchain;
        public string Directory;
        public bool IsThirdPartyToolchain;

        public static LoadedToolchain Load(string directory, ToolchainRelocationManager relocator, ToolchainLoader loader)
        {
            string file = Path.Combine(directory, "toolchain.xml");
            GNUToolchain toolchain = File.Exists(file) ? XmlTools.LoadObject<GNUToolchain>(file) : loader;
            if (toolchain == null)
                return null;
            return new LoadedToolchain { Toolchain = toolchain, Directory = directory };
        }

        public List<LoadedBSP> LoadBuiltInBSPs()
        {
            var result = new List<LoadedBSP>();
            string bspDir = Path.Combine(Directory, "EmbeddedBSPs");
            if (!System.IO.Directory.Exists(bspDir))
                return result;
            foreach (var dir in System.IO.Directory.GetDirectories(bspDir))
                try
                {
                    result.Add(LoadedBSP.Load(dir, this, false));
                }
                catch
                {
                }
            return result;
        }
    }
}
