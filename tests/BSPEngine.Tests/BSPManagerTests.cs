using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BSPEngine.Tests
{
    public class BSPManagerTests : IDisposable
    {
        readonly TestFiles _Files = new TestFiles();
        readonly LoadedToolchain _Toolchain;

        public BSPManagerTests()
        {
            string baseDir = _Files.Folder("base");
            _Files.SetRegistryValue("SOFTWARE\\Dravidor\\VisualGDB\\BSPEngine", "BaseDirectory", baseDir);
            _Files.Write("base/EmbeddedBSPs/arm-eabi/bsp1/BSP.XML", TestFiles.BSP("com.test.bsp1", "arm-eabi"));
            _Files.Write("base/EmbeddedBSPs/arm-eabi/bsp2/BSP.XML", TestFiles.BSP("com.test.bsp2", "arm-eabi", "other-toolchain"));
            _Files.Write("base/EmbeddedBSPs/arm-eabi/broken/BSP.XML", "<BoardSupportPackage><PackageID>");
            _Files.Write("base/EmbeddedBSPs/riscv/bsp3/BSP.XML", TestFiles.BSP("com.test.bsp3", "riscv"));
            _Files.Write("base/EmbeddedDebugPackages/edp1/EDP.xml", "<EmbeddedDebugPackage><BSPFilter>^com\\.test\\.bsp1$</BSPFilter>" +
                "<SupportedDebugMethods><DebugMethod><ID>m1</ID></DebugMethod><DebugMethod><ID>m2</ID></DebugMethod></SupportedDebugMethods></EmbeddedDebugPackage>");
            _Files.Write("base/EmbeddedDebugPackages/edp2/EDP.xml", "<EmbeddedDebugPackage><GNUTargetFilter>^riscv$</GNUTargetFilter>" +
                "<SupportedDebugMethods><DebugMethod><ID>m3</ID></DebugMethod></SupportedDebugMethods></EmbeddedDebugPackage>");
            _Files.Write("base/EmbeddedEFPs/efp1/EFP.xml", "<EmbeddedFrameworkPackage><PackageID>efp1</PackageID><GNUTargetRegex>^arm-</GNUTargetRegex>" +
                "<Frameworks><EmbeddedFramework><ID>f1</ID></EmbeddedFramework><EmbeddedFramework><ID>f2</ID></EmbeddedFramework></Frameworks></EmbeddedFrameworkPackage>");
            _Files.Write("base/EmbeddedEFPs/efp2/EFP.xml", "<EmbeddedFrameworkPackage><PackageID>efp2</PackageID><GNUTargetRegex>^riscv$</GNUTargetRegex>" +
                "<Frameworks><EmbeddedFramework><ID>f3</ID></EmbeddedFramework></Frameworks></EmbeddedFrameworkPackage>");
            _Files.Write("toolchain/toolchain.xml", TestFiles.Toolchain("test-toolchain", "arm-eabi"));
            _Toolchain = LoadedToolchain.Load(Path.Combine(_Files.Root, "toolchain"), null, null);
        }

        public void Dispose()
        {
            _Files.Dispose();
        }

        [Fact]
        public void FindsWhatSuitsAToolchain()
        {
            var manager = new BSPManager();
            Assert.Equal(new[] { "com.test.bsp1", "com.test.bsp2", "com.test.bsp3" }, manager.GetAllBSPs().Select(b => b.BSP.PackageID).OrderBy(id => id));

            var bsp = Assert.Single(manager.LoadCompatibleBSPs(_Toolchain));
            Assert.Equal("com.test.bsp1", bsp.BSP.PackageID);
            Assert.Same(_Toolchain, bsp.Toolchain);
            Assert.Equal(Path.Combine(_Files.Root, "base/EmbeddedBSPs/arm-eabi/bsp1"), manager.FindBSPByID(_Toolchain, "com.test.bsp1").Directory);
            Assert.Null(manager.FindBSPByID(_Toolchain, "com.test.bsp3"));

            var methods = manager.LoadCompatibleDebugMethods(bsp);
            Assert.Equal(new[] { "m1", "m2" }, methods.Select(m => m.Method.ID));
            Assert.All(methods, m => Assert.Equal(Path.Combine(_Files.Root, "base/EmbeddedDebugPackages/edp1"), m.Directory));
            Assert.Empty(manager.LoadCompatibleDebugMethods(manager.FindBSPByID(_Toolchain, "com.test.bsp2")));
            Assert.True(manager.IsDebugMethodAvailable("m3"));
            Assert.False(manager.IsDebugMethodAvailable("m4"));
            Assert.Equal(2, manager.GetAllEDPs().Count());

            Assert.True(manager.IsEFPAvailable("efp2"));
            Assert.False(manager.IsEFPAvailable("efp3"));
            var frameworks = manager.LoadCompatibleExternalFrameworks(_Toolchain).ToList();
            Assert.Equal(new[] { "f1", "f2" }, frameworks.Select(f => f.ID));
            Assert.All(frameworks, f => Assert.Equal("efp1", f.RelatedEFP.Package.PackageID));
            Assert.Equal(Path.Combine(_Files.Root, "base/EmbeddedEFPs/efp1"), frameworks[0].RelatedEFP.Directory);
        }

        [Fact]
        public void RelocatedBSPIsFoundThroughItsLink()
        {
            _Files.Write("elsewhere/BSP.XML", TestFiles.BSP("com.test.moved", "arm-eabi"));
            string elsewhere = Path.Combine(_Files.Root, "elsewhere");
            var bsp = LoadedBSP.Load(elsewhere, null, true);

            new BSPManager().UpdateBSPDirectory(bsp, elsewhere);
            Assert.Equal(elsewhere, new BSPManager().FindBSPByID(_Toolchain, "com.test.moved").Directory);

            new BSPManager().UpdateBSPDirectory(bsp, null);
            Assert.Null(new BSPManager().FindBSPByID(_Toolchain, "com.test.moved"));
        }
    }
}
