using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

// The tests write the registry, environment variables and PATH: none runs in parallel with another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BSPEngine.Tests
{
    /// <summary>
    /// A temporary folder that a test fills, and the registry values it writes; both are removed on Dispose.
    /// </summary>
    public class TestFiles : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "BSPEngine.Tests", Guid.NewGuid().ToString("N"));

        public TestFiles()
        {
            Directory.CreateDirectory(Root);
        }

        public string Write(string relativePath, string content)
        {
            string path = Path.Combine(Root, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        public string Folder(string relativePath)
        {
            return Directory.CreateDirectory(Path.Combine(Root, relativePath)).FullName;
        }

        public static string BSP(string id, string target, string toolchainID = null)
        {
            return "<BoardSupportPackage><PackageID>" + id + "</PackageID><GNUTargetID>" + target + "</GNUTargetID>" +
                (toolchainID == null ? "" : "<RequiredToolchainID>" + toolchainID + "</RequiredToolchainID>") + "</BoardSupportPackage>";
        }

        public static string Toolchain(string id, string target, string type = "Unknown")
        {
            return "<GNUToolchain><ToolchainID>" + id + "</ToolchainID><GNUTargetID>" + target + "</GNUTargetID><ToolchainType>" + type + "</ToolchainType></GNUToolchain>";
        }

        readonly List<Action> _Restore = new List<Action>();

        /// <summary>
        /// Sets an HKCU value; Dispose puts back what was there before.
        /// </summary>
        public void SetRegistryValue(string keyName, string valueName, string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(keyName))
            {
                object old = key.GetValue(valueName);
                key.SetValue(valueName, value);
                _Restore.Add(() =>
                {
                    using (var k = Registry.CurrentUser.CreateSubKey(keyName))
                        if (old == null)
                            k.DeleteValue(valueName, false);
                        else
                            k.SetValue(valueName, old);
                });
            }
        }

        public void Dispose()
        {
            _Restore.Reverse();
            foreach (var restore in _Restore)
                restore();
            Directory.Delete(Root, true);
        }
    }
}
