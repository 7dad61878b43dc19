using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace BSPEngine.Tests
{
    public class ToolchainManagerTests : IDisposable
    {
        const string GNUToolchainsKey = "SOFTWARE\\Dravidor\\GNUToolchains";
        readonly TestFiles _Files = new TestFiles();

        public ToolchainManagerTests()
        {
            _Files.Write("arm/toolchain.xml", TestFiles.Toolchain("test-arm", "arm-eabi"));
            _Files.Write("arm/EmbeddedBSPs/builtin/BSP.XML", TestFiles.BSP("com.test.builtin", "arm-eabi"));
            _Files.Write("lin/toolchain.xml", TestFiles.Toolchain("test-lin", "arm-linux-gnueabihf", "Windows"));
            _Files.Write("legacy/bin/arm-eabi-gdb.exe", "");
            _Files.Write("other/toolchain.xml", TestFiles.Toolchain("test-other", "arm-eabi"));
            _Files.Write("third/toolchain.xml", TestFiles.Toolchain("renamed", "riscv"));
            _Files.Write("vendor/bin/gcc", "");
            _Files.SetRegistryValue(GNUToolchainsKey, "SysGCC-test-arm", Path.Combine(_Files.Root, "arm"));
            _Files.SetRegistryValue(GNUToolchainsKey, "SysLinGCC-test-lin", Path.Combine(_Files.Root, "lin"));
            _Files.SetRegistryValue(GNUToolchainsKey, "SysGCC-test-legacy", Path.Combine(_Files.Root, "legacy"));
            _Files.SetRegistryValue(GNUToolchainsKey, "Other-test-other", Path.Combine(_Files.Root, "other"));
            _Files.SetRegistryValue("SOFTWARE\\Dravidor\\VisualGDB\\ThirdPartyToolchains", "test-third", Path.Combine(_Files.Root, "third"));
            _Files.SetRegistryValue("SOFTWARE\\DravidorTests\\Vendor-1.2", "InstallPath", Path.Combine(_Files.Root, "vendor/bin/gcc"));
        }

        public void Dispose()
        {
            _Files.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\DravidorTests", false);
        }

        static string Loader(string id, string validityTestFile)
        {
            return "<ToolchainLoader><ToolchainID>" + id + "</ToolchainID><GNUTargetID>arm-eabi</GNUTargetID>" +
                "<PathDetectionKey>SOFTWARE\\DravidorTests\\Vendor-*\\Install?ath</PathDetectionKey><PathDetectionKeyStrip>2</PathDetectionKeyStrip>" +
                "<ValidityTestFile>" + validityTestFile + "</ValidityTestFile></ToolchainLoader>";
        }

        [Fact]
        public void FindsRegisteredThirdPartyAndDefinedToolchains()
        {
            string definitions = _Files.Write("definitions.xml", "<ArrayOfToolchainLoader>" +
                Loader("test-defined", "bin/gcc") + Loader("test-invalid", "bin/missing") + Loader("test-arm", "bin/gcc") + "</ArrayOfToolchainLoader>");
            var manager = new ToolchainManager(definitions);

            var arm = manager.FindToolchainByID("test-arm");
            Assert.Equal(ToolchainType.Embedded, arm.Toolchain.ToolchainType);
            Assert.Equal(Path.Combine(_Files.Root, "arm"), arm.Directory);
            Assert.Single(manager.Toolchains, t => t.Toolchain.ToolchainID == "test-arm");
            Assert.Equal(ToolchainType.Windows, manager.FindToolchainByID("test-lin").Toolchain.ToolchainType);
            Assert.Contains(Path.Combine(_Files.Root, "legacy/bin/arm-eabi-gdb.exe"), manager.LegacyToolchainGDBs);
            Assert.Null(manager.FindToolchainByID("test-other"));

            var third = manager.FindToolchainByID("test-third");
            Assert.True(third.IsThirdPartyToolchain);
            Assert.Equal("riscv", third.Toolchain.GNUTargetID);
            Assert.False(arm.IsThirdPartyToolchain);

            var defined = manager.FindToolchainByID("test-defined");
            Assert.Equal(Path.Combine(_Files.Root, "vendor"), defined.Directory);
            Assert.IsType<ToolchainLoader>(defined.Toolchain);
            Assert.Null(manager.FindToolchainByID("test-invalid"));

            var builtIn = Assert.Single(arm.LoadBuiltInBSPs());
            Assert.Equal("com.test.builtin", builtIn.BSP.PackageID);
            Assert.Same(arm, builtIn.Toolchain);

            ToolchainManager.UnregisterToolchain(arm);
            Assert.Null(Registry.CurrentUser.OpenSubKey(GNUToolchainsKey).GetValue("SysGCC-test-arm"));
            Assert.Null(new ToolchainManager(null).FindToolchainByID("test-arm"));
        }

        [Fact]
        public void RelocationVariableNamesTheToolchainFolder()
        {
            var relocator = new ToolchainRelocationManager();
            var arm = LoadedToolchain.Load(Path.Combine(_Files.Root, "arm"), relocator, null);
            string warning;
            try
            {
                relocator.SetToolchainRelocationVariable("test-arm", "BSPENGINE_TEST_ARM");
                Environment.SetEnvironmentVariable("BSPENGINE_TEST_ARM", arm.Directory);
                Assert.Equal("BSPENGINE_TEST_ARM", relocator.GetToolchainRelocationVariableIfAny("test-arm"));
                Assert.Contains(new KeyValuePair<string, string>(arm.Directory, "BSPENGINE_TEST_ARM"), relocator.GetVariableToDirMapping());
                Assert.True(relocator.CheckToolchainRelocationVariableConsistency(arm, out warning));
                Assert.Null(warning);

                Environment.SetEnvironmentVariable("BSPENGINE_TEST_ARM", Path.Combine(_Files.Root, "lin"));
                Assert.False(relocator.CheckToolchainRelocationVariableConsistency(arm, out warning));
                Assert.Contains("Environment variable BSPENGINE_TEST_ARM has an invalid value", warning);

                Environment.SetEnvironmentVariable("BSPENGINE_TEST_ARM", Path.Combine(_Files.Root, "missing"));
                Assert.DoesNotContain(relocator.GetVariableToDirMapping(), kv => kv.Value == "BSPENGINE_TEST_ARM");
            }
            finally
            {
                relocator.SetToolchainRelocationVariable("test-arm", null);
                Environment.SetEnvironmentVariable("BSPENGINE_TEST_ARM", null);
            }
            Assert.Null(relocator.GetToolchainRelocationVariableIfAny("test-arm"));
            relocator.SetToolchainRelocationVariable("test-arm", "");
            Assert.True(relocator.CheckToolchainRelocationVariableConsistency(arm, out warning));
        }
    }
}
