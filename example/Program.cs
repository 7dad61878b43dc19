using System;
using BSPEngine;

namespace BSPEngine.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            var toolchains = new ToolchainManager(args.Length > 0 ? args[0] : null);
            var bsps = new BSPManager();
            foreach (var toolchain in toolchains.Toolchains)
            {
                Console.WriteLine("{0} ({1}) in {2}", toolchain.Toolchain.ToolchainID, toolchain.Toolchain.GNUTargetID, toolchain.Directory);
                foreach (var bsp in bsps.LoadCompatibleBSPs(toolchain))
                {
                    Console.WriteLine("  BSP " + bsp.BSP.PackageID);
                    foreach (var method in bsps.LoadCompatibleDebugMethods(bsp))
                        Console.WriteLine("    debug method " + method.Method.ID);
                }
                foreach (var framework in bsps.LoadCompatibleExternalFrameworks(toolchain))
                    Console.WriteLine("  framework " + framework.ID);
            }
        }
    }
}
