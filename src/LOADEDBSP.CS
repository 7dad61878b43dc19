using System.Collections.Generic;
using System.IO;

namespace BSPEngine
{
    public class LoadedBSP
    {
        public BoardSupportPackage BSP;
        public string Directory;
        public LoadedToolchain Toolchain;

        public static LoadedBSP Load(string directory, LoadedToolchain toolchain, bool isRelocated)
        {
            var bsp = XmlTools.LoadObject<BoardSupportPackage>(Path.Combine(directory, "BSP.XML"), PropertyEntry.EntryTypes);
            return new LoadedBSP { BSP = bsp, Directory = directory, Toolchain = toolchain };
        }

        public class ConfiguredMCU
        {
        }

        public class LoadedEFP
        {
            public string Directory;
            public EmbeddedFrameworkPackage Package;
        }

        public class LoadedDebugMethod
        {
            public string Directory;
            public DebugMethod Method;

            public static void LoadMethodsFromPackage(string directory, string packageFile, List<LoadedDebugMethod> result, bool isBuiltIn)
            {
                var edp = XmlTools.LoadObject<EmbeddedDebugPackage>(packageFile, PropertyEntry.EntryTypes);
                if (edp.SupportedDebugMethods != null)
                    foreach (var method in edp.SupportedDebugMethods)
                        result.Add(new LoadedDebugMethod { Directory = directory, Method = method });
            }
        }
    }
}
