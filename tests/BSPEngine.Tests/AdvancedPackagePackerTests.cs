using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using BSPEngine.AdvancedPackages;
using Xunit;

namespace BSPEngine.Tests
{
    public class AdvancedPackagePackerTests : IDisposable
    {
        readonly TestFiles _Files = new TestFiles();
        readonly string _Source;

        public AdvancedPackagePackerTests()
        {
            _Files.Write("src/sub/inner.txt", "inner file");
            _Files.Write("src/a.bin", "same bytes");
            _Files.Write("src/b.bin", "same bytes");
            _Files.Write("src/main.c", "int main() { return 0; }");
            using (var gz = new GZipStream(File.Create(Path.Combine(_Files.Root, "src/data.gz")), CompressionMode.Compress))
                gz.Write(Encoding.UTF8.GetBytes("unzipped gz contents"), 0, 20);
            _Source = Path.Combine(_Files.Root, "src");
        }

        public void Dispose()
        {
            _Files.Dispose();
        }

        string Pack(string outputName, string xzCompressor, List<AdvancedPackagePacker.ProgressPhase> phases = null)
        {
            string output = Path.Combine(_Files.Root, outputName);
            var summary = new AdvancedPackageSummary { ID = "com.test.pkg", Name = "Test package", Version = "1.2", InstallationSubfolder = "pkgs/test", RequiredDiskSpace = 12345 };
            using (var packer = new AdvancedPackagePacker(output, null, xzCompressor))
            {
                if (phases != null)
                    packer.PackProgress += (phase, done, total) => phases.Add(phase);
                packer.CreatePackage(_Source, summary);
            }
            Assert.Equal("/sub/inner.txt".Length + 1, summary.MaximumPathLength);
            return output;
        }

        [Fact]
        public void PackedFolderReadsBackAsCommandsSizesAndBodies()
        {
            var phases = new List<AdvancedPackagePacker.ProgressPhase>();
            using (var reader = new BinaryReader(File.OpenRead(Pack("plain.pkg", null, phases))))
            {
                Assert.Equal(AdvancedPackagePacker.Signature, Encoding.UTF8.GetString(reader.ReadBytes(AdvancedPackagePacker.Signature.Length)));
                Assert.Equal(AdvancedPackagePacker.FormatVersion, reader.ReadInt32());
                Assert.Equal(0, reader.ReadInt32());
                Assert.Equal(new[] { "com.test.pkg", "Test package", "1.2", "pkgs/test" }, new[] { reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString() });
                Assert.Equal("/sub/inner.txt".Length + 1, reader.ReadInt32());
                Assert.Equal(12345L, reader.ReadInt64());
                Assert.Equal(0, reader.ReadInt32());

                var commandTable = new BinaryReader(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
                var commands = new List<string>();
                var fileIDs = new Dictionary<string, int>();
                for (;;)
                {
                    var command = (AdvancedPackageCommand)commandTable.ReadByte();
                    string text = command.ToString();
                    if (command == AdvancedPackageCommand.CreateSubdirectory)
                        text += " " + commandTable.ReadString();
                    else if (command == AdvancedPackageCommand.HardlinkToFile)
                        text += " " + commandTable.ReadString() + " -> " + commandTable.ReadInt32();
                    else if (command == AdvancedPackageCommand.InstallFile || command == AdvancedPackageCommand.InstallAndGzipFile)
                    {
                        string name = commandTable.ReadString();
                        text += " " + name + " " + commandTable.ReadInt32();
                        commandTable.ReadBytes(4);
                        fileIDs[name] = commandTable.ReadInt32();
                    }
                    commands.Add(text);
                    if (command == AdvancedPackageCommand.End)
                        break;
                }
                Assert.Equal(commandTable.BaseStream.Length, commandTable.BaseStream.Position);
                Assert.Equal(new[] { "CreateSubdirectory sub", "InstallFile inner.txt 10", "GoToParentDirectory" }, commands.Take(3));
                Assert.Equal("End", commands.Last());
                Assert.Equal(new[] { "HardlinkToFile b.bin -> 2", "InstallAndGzipFile data.gz 20", "InstallFile a.bin 10", "InstallFile main.c 24" },
                    commands.Skip(3).Take(4).OrderBy(c => c));
                Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { fileIDs["main.c"], fileIDs["a.bin"], fileIDs["data.gz"], fileIDs["inner.txt"] });

                var sizeTable = new BinaryReader(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
                Assert.Equal(new[] { 24, 10, 20, 10 }, Enumerable.Range(0, 4).Select(i => sizeTable.ReadInt32()));
                Assert.Equal(sizeTable.BaseStream.Length, sizeTable.BaseStream.Position);

                Assert.Equal("int main() { return 0; }same bytesunzipped gz contentsinner file", Encoding.UTF8.GetString(reader.ReadBytes(100)));
            }
            Assert.Contains(AdvancedPackagePacker.ProgressPhase.IndexingFile, phases);
            Assert.Contains(AdvancedPackagePacker.ProgressPhase.ProducingStream, phases);
        }

        [Fact]
        public void XzPackageDecompressesToThePlainPackage()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + Path.PathSeparator + path);
            string compressed;
            try
            {
                compressed = Pack("packed.xz", "xz");
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            var xz = Process.Start(new ProcessStartInfo("xz", "-dc \"" + compressed + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            var decompressed = new MemoryStream();
            xz.StandardOutput.BaseStream.CopyTo(decompressed);
            xz.WaitForExit();
            Assert.Equal(0, xz.ExitCode);
            Assert.Equal(File.ReadAllBytes(Pack("plain.pkg", null)), decompressed.ToArray());
        }

        [Fact]
        public void ProductVersionRoundTrips()
        {
            foreach (var text in new[] { "2.3.6", "1.0" })
            {
                var version = DravidorProductVersion.FromString(text);
                Assert.Equal(text, DravidorProductVersion.FromInt32(version.ToInt32()).ToString());
            }
            Assert.Equal((2 << 24) | (3 << 16) | 6, DravidorProductVersion.FromString("2.3.6").ToInt32());
            Assert.Throws<Exception>(() => DravidorProductVersion.FromString("1"));
        }
    }
}
