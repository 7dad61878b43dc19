using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace BSPEngine.Tests
{
    public class GCCSpecsTests : IDisposable
    {
        readonly TestFiles _Files = new TestFiles();

        public void Dispose()
        {
            _Files.Dispose();
        }

        /// <summary>
        /// Runs the machine's gcc with the given arguments and an empty standard input; returns what it printed, or null where it fails.
        /// </summary>
        static string[] RunGCC(string arguments)
        {
            var gcc = Process.Start(new ProcessStartInfo("gcc", arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            gcc.StandardInput.Close();
            var errors = gcc.StandardError.ReadToEndAsync();
            string output = gcc.StandardOutput.ReadToEnd();
            gcc.WaitForExit();
            return gcc.ExitCode == 0 ? (errors.Result + output).Split('\n') : null;
        }

        [Fact]
        public void DetectsTheSpecsOfThisMachinesGCC()
        {
            var specs = GCCSpecsDetector.DetectSpecs(RunGCC);
            Assert.Contains(specs.PreprocessorMacros, m => m.Key == "__GNUC__" && int.Parse(m.Value) > 0);
            Assert.NotEmpty(specs.RawIncludeDirs);
            Assert.All(specs.RawIncludeDirs, d => Assert.True(Directory.Exists(d) && d == d.Trim(), d));
            Assert.True(specs.RawLibraryPaths.Count > 1);
            Assert.All(specs.RawLibraryPaths, p => Assert.DoesNotContain(Path.PathSeparator.ToString(), p));

            Assert.Null(GCCSpecsDetector.DetectSpecs(args => RunGCC("--no-such-option")));
            var framework = GCCSpecsDetector.DetectSpecs(args => new[] { "#include <...> search starts here:", " /opt/sdk/Frameworks (framework directory)", " /opt/sdk/include/.", "End of search list." });
            Assert.Equal(new[] { "/opt/sdk/Frameworks", "/opt/sdk/include" }, framework.RawIncludeDirs);
        }

        [Fact]
        public void HeaderFileRoundTripsThroughAPathTransformation()
        {
            var specs = new RawGCCSpecs();
            specs.ImportExplicitIncludesAndDefines(new ToolFlags { PreprocessorMacros = new[] { "__cplusplus=201703L", "__GXX_EXPERIMENTAL_CXX0X__", "VERSION=\"1.0\"" } });
            specs.RawIncludeDirs.Add("/opt/gcc/include");
            specs.RawLibraryPaths.Add("/opt/gcc/lib");
            specs.ForcedIncludeFiles.Add("/opt/gcc/forced.h");
            string header = Path.Combine(_Files.Root, "gcc_Debug.h");
            specs.SaveToVSHeaderFile(header, p => p.Replace("/opt/gcc", "$(ToolchainDir)"));
            Assert.Contains("//$(ToolchainDir)/include", File.ReadAllLines(header));

            var loaded = RawGCCSpecs.LoadFromVSHeaderFile(header, p => p.Replace("$(ToolchainDir)", "/opt/gcc"));
            Assert.Equal(new[] { "__cplusplus=201703L", "__GXX_EXPERIMENTAL_CXX0X__=1", "VERSION=\"1.0\"" }, loaded.PreprocessorMacros.Select(m => m.Key + "=" + m.Value));
            Assert.Equal(specs.RawIncludeDirs, loaded.RawIncludeDirs);
            Assert.Equal(specs.RawLibraryPaths, loaded.RawLibraryPaths);
            Assert.Equal(specs.ForcedIncludeFiles, loaded.ForcedIncludeFiles);

            specs.SaveToVSHeaderFile(header, null);
            loaded = RawGCCSpecs.LoadFromVSHeaderFile(header, null);
            Assert.Equal(specs.RawIncludeDirs, loaded.RawIncludeDirs);
            Assert.Equal(specs.RawLibraryPaths, loaded.RawLibraryPaths);
            Assert.Equal(specs.ForcedIncludeFiles, loaded.ForcedIncludeFiles);
        }

        [Fact]
        public void ExplicitDefinesAndRelativeIncludeDirsAreAdded()
        {
            var specs = new RawGCCSpecs();
            specs.ImportExplicitIncludesAndDefines(new ToolFlags
            {
                PreprocessorMacros = new[] { "A=B=C", "D" },
                IncludeDirectories = new[] { "=/inc", "${CMAKE_SYSROOT}/usr/inc", "/plain" },
            }, "/sysroot");
            Assert.Equal(new[] { "A B=C", "D 1" }, specs.PreprocessorMacros.Select(m => m.Key + " " + m.Value));
            Assert.Equal(new[] { "/sysroot/inc", "/sysroot/usr/inc", "/plain" }, specs.RawIncludeDirs);

            specs.AppendRelativeIncludeDirsFromList(new[] { "src", "/abs", "\\abs", "C:\\inc", "", null, "src", "lib/inc", "/plain" });
            Assert.Equal(new[] { "/sysroot/inc", "/sysroot/usr/inc", "/plain", "src", "lib/inc" }, specs.RawIncludeDirs);
        }
    }
}
