using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;
using System;
using System.Linq.Expressions;
using BSPEngine;
using Microsoft.Win32;

namespace BSPEngine.AdvancedPackages
{
    public class AdvancedPackagePacker : IDisposable
    {
        public const string Signature = "XXADVANCEDPKG\0";
        public bool RezipGZipFiles = true;
        public const int FormatVersion = 1;

        private Predicate<string> _FileFilter;
        private Predicate<string> _DirFilter;
        private Stream _Stream;
        private BinaryWriter _BinaryWriter;
        private List<QueuedCommand> _CommandQueue = new List<QueuedCommand>();
        private List<FileBasedQueuedCommand> _AllFilesSortedForOptimalCompression = new List<FileBasedQueuedCommand>();
        private Process _XZ;

        public AdvancedPackagePacker(string outputFile, Predicate<string> fileFilter, string xzCompressor, Predicate<string> dirFilter = null)
        {
            _FileFilter = fileFilter;
            _DirFilter = dirFilter;
            if (xzCompressor == null)
                _Stream =File.Create(outputFile);
            else
            {
                var p = new Process();
                p.StartInfo.FileName = "cmd";
                p.StartInfo.Arguments = "/c " + xzCompressor + " -z -9 -T0 -e > \"" + outputFile + "\"";
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.UseShellExecute = false;
                p.Start();
                _Stream = p.StandardInput.BaseStream;
                _XZ = p;
            }
            _BinaryWriter = new BinaryWriter(_Stream);
        }

        class QueuedCommand
        {
            public AdvancedPackageCommand Command;
            public string Argument;

            public virtual void Serialize(BinaryWriter bw)
            {
                bw.Write((byte)Command);
                if (Argument != null)
                    bw.Write(Argument);
            }
        }

        class FileBasedQueuedCommand : QueuedCommand
        {
            public string FullFilePath;
            public int AssignedFileID { get; private set; }

            public string SortKey
            {
                get
                {
                    string fileName = Path.GetFileName(FullFilePath), extension = Path.GetExtension(fileName).ToLower();
                    if (extension == ".c" || extension == ".cpp" || extension == ".h" || extension == ".hpp")
                        extension = ".001.csource"; // put them first as these files compress well together
                    return (extension + "." + Path.GetFileNameWithoutExtension(fileName)).ToLower();
                }
            }

            private byte[] _Checksum;

            public void IndexFileAndAssignID(int id)
            {
                ReadFileBody(null, out _Checksum, out _LoadedSize);
                AssignedFileID = id;
            }

            private int _LoadedSize = -1;

            public int LoadedSize
            {
                get
                {
                    return _LoadedSize;
                }
            }

            public string HashText
            {
                get
                {
                    var sb = new StringBuilder();
                    foreach (var b in _Checksum)
                        sb.AppendFormat("{0:x2}", b);
                    return sb.ToString();
                }
            }

            int _HardlinkedFile;

            public override void Serialize(BinaryWriter bw)
            {
                if (_HardlinkedFile != 0)
                {
                    bw.Write((byte)AdvancedPackageCommand.HardlinkToFile);
                    bw.Write(Argument);
                    bw.Write(_HardlinkedFile);
                    return;
                }
                base.Serialize(bw);
                bw.Write(LoadedSize);
                bw.Write(_Checksum, 0, 4);
                bw.Write(AssignedFileID);
            }

            void ReadFileBody(BinaryWriter optionalConsumer, out byte[] checksum, out int size, Action<int> progressHandler = null)
            {
                var buf = new byte[1048576];
                var md = MD5.Create();
                using (var fr = File.OpenRead(FullFilePath))
                {
                    size = 0;
                    Stream st = fr;
                    if (Command == AdvancedPackageCommand.InstallAndGzipFile)
                        st = new System.IO.Compression.GZipStream(fr, System.IO.Compression.CompressionMode.Decompress);
                    for (; ; )
                    {
                        var got = st.Read(buf, 0, buf.Length);
                        if (got == 0)
                            break;
                        if (optionalConsumer != null)
                            optionalConsumer.Write(buf, 0, got);
                        if (progressHandler != null)
                            progressHandler(got);
                        size += got;
                        md.TransformBlock(buf, 0, got, null, 0);
                    }
                }
                md.TransformFinalBlock(new byte[0], 0, 0);
                checksum = md.Hash;
            }

            public void CopyFileContentsToStream(BinaryWriter binaryWriter, Action<int> progressHandler)
            {
                byte[] checksum;
                int size;

                ReadFileBody(binaryWriter, out checksum, out size, progressHandler);
                for (int i = 0; i < _Checksum.Length; i++)
                {
                    if (_Checksum[i] != checksum[i])
                        throw new Exception("Checksum mismatch for " + FullFilePath);
                }
                if (size != _LoadedSize)
                    throw new Exception("Size mismatch for " + FullFilePath);
            }

            internal void HardlinkTo(FileBasedQueuedCommand otherFile)
            {
                AssignedFileID = -1;
                _HardlinkedFile = otherFile.AssignedFileID;
            }

            internal bool HasSameContent(string fullFilePath)
            {
                var b1 = File.ReadAllBytes(this.FullFilePath);
                var b2 = File.ReadAllBytes(fullFilePath);
                if (b1.Length != b2.Length)
                    return false;
                for (int i = 0; i < b1.Length; i++)
                    if (b1[i] != b2[i])
                        return false;
                return true;
            }
        }

        private void BuildCommandAndFileTablesRecursively(string directory)
        {
            foreach (var d in Directory.GetDirectories(directory))
                if (_DirFilter == null || _DirFilter(d))
                {
                    _CommandQueue.Add(new QueuedCommand()
                    {
                        Command = AdvancedPackageCommand.CreateSubdirectory,
                        Argument = Path.GetFileName(d),
                    });

                    BuildCommandAndFileTablesRecursively(d);
                    _CommandQueue.Add(new QueuedCommand()
                    {
                        Command = AdvancedPackageCommand.GoToParentDirectory,
                    });
                }
            foreach (var f in Directory.GetFiles(directory))
                if (_FileFilter == null || _FileFilter(f))
                {
                    var gz = RezipGZipFiles && f.EndsWith(".gz", StringComparison.InvariantCultureIgnoreCase);
                    var cmd = new FileBasedQueuedCommand()
                    {
                        Command = gz ? AdvancedPackageCommand.InstallAndGzipFile : AdvancedPackageCommand.InstallFile,
                        Argument = Path.GetFileName(f),
                        FullFilePath = f,
                    };
                    _CommandQueue.Add(cmd);
                    _AllFilesSortedForOptimalCompression.Add(cmd);
                }
        }

        public event ProgressHandler PackProgress;

        public void CreatePackage(string sourceDirectory, AdvancedPackageSummary summary)
        {
            BuildCommandAndFileTablesRecursively(sourceDirectory);
            _CommandQueue.Add(new QueuedCommand()
            {
                Command = AdvancedPackageCommand.End,
            });
            _AllFilesSortedForOptimalCompression.Sort((a, b) => string.Compare(a.SortKey, b.SortKey));
            var hashes = new Dictionary<string, List<FileBasedQueuedCommand>>();
            int maxPathLength = 0;
            for (int i = 0; i < _AllFilesSortedForOptimalCompression.Count; i++)
            {
                if (PackProgress != null)
                    PackProgress(ProgressPhase.IndexingFile, i, _AllFilesSortedForOptimalCompression.Count);

                var file = _AllFilesSortedForOptimalCompression[i];
                var relativePathLength = file.FullFilePath.Length - sourceDirectory.Length + 1;
                if (relativePathLength > maxPathLength)
                    maxPathLength = relativePathLength;
                file.IndexFileAndAssignID(i + 1);
                var hash = _AllFilesSortedForOptimalCompression[i].HashText;
                List<AdvancedPackagePacker.FileBasedQueuedCommand> list;
                if (!hashes.TryGetValue(hash, out list))
                    hashes[hash] = list = new List<FileBasedQueuedCommand>();
                bool found = false;
                foreach (var existing in list)
                    if (file.HasSameContent(existing.FullFilePath))
                    {
                        found = true;
                        file.HardlinkTo(existing);
                        break;
                    }
                if (found)
                    _AllFilesSortedForOptimalCompression.RemoveAt(i--);
                else list.Add(file);
            }
            summary.MaximumPathLength = maxPathLength;
            _BinaryWriter.Write(Encoding.UTF8.GetBytes(Signature));
            _BinaryWriter.Write(FormatVersion);
            _BinaryWriter.Write((int)summary.Type);
            _BinaryWriter.Write(summary.ID ?? "");
            _BinaryWriter.Write(summary.Name ?? "");
            _BinaryWriter.Write(summary.Version ?? "");
            _BinaryWriter.Write(summary.InstallationSubfolder ?? "");
            _BinaryWriter.Write(summary.MaximumPathLength);
            _BinaryWriter.Write(summary.RequiredDiskSpace);
            _BinaryWriter.Write((int)summary.Flags);
            WriteSizePrefixedStream(bw =>
            {
                foreach (var fi in _CommandQueue)
                    fi.Serialize(bw);
            });
            long totalSize = 0;
            WriteSizePrefixedStream(bw =>
            {
                foreach (var fi in _AllFilesSortedForOptimalCompression)
                {
                    bw.Write(fi.LoadedSize);
                    totalSize += fi.LoadedSize;
                }
            });

            long done = 0;

            foreach (var fi in _AllFilesSortedForOptimalCompression)
            {
                fi.CopyFileContentsToStream(_BinaryWriter, (s) =>
                {
                    done += s;
                    if (PackProgress != null)
                        PackProgress(ProgressPhase.ProducingStream, done, totalSize);
                });
            }
            _BinaryWriter.Flush();
        }

        private void WriteSizePrefixedStream(Action<BinaryWriter> contentProducer)
        {
            var outer = new MemoryStream();
            var outerBW = new BinaryWriter(outer);
            contentProducer(outerBW);
            outerBW.Flush();

            var bytes = outer.ToArray();
            _BinaryWriter.Write(bytes.Length);
            _BinaryWriter.Write(bytes);
        }

        public delegate void ProgressHandler(ProgressPhase phase, long done, long total);

        public enum ProgressPhase
        {
            IndexingFile = 0,
            ProducingStream = 1,
        }

        public void Dispose()
        {
            _BinaryWriter.Close();
            _Stream.Dispose();
            if (_XZ != null)
                _XZ.WaitForExit();
        }
    }

    public struct DravidorProductVersion
    {
        readonly int _Value;

        private DravidorProductVersion(int value)
        {
            _Value = value;
        }

        /// <summary>
        /// Gets the text representation of the product version.
        /// </summary>
        /// <returns>The text representation of the product version.</returns>
        /// <remarks>Returns text like '1.0' or '2.3.6'</remarks>
        public override string ToString()
        {
            var major = (_Value >> 24) & 0xff;
            var minor = (_Value >> 16) & 0xff;
            var fix = _Value & 0xffff;
            if (fix == 0)
                return string.Format("{0}.{1}", major, minor);
            return string.Format("{0}.{1}.{2}", major, minor, fix);
        }

        /// <summary>
        /// Gets the integer representation of the product version.
        /// </summary>
        /// <returns>The integer representation of the product version.</returns>
        public int ToInt32()
        {
            return _Value;
        }

        /// <summary>
        /// Converts an integer representation of the version into a DravidorProductVersion object.
        /// </summary>
        /// <param name="value">The integer representation of the version.</param>
        /// <returns>A DravidorProductVersion object.</returns>
        public static DravidorProductVersion FromInt32(int value)
        {
            return new DravidorProductVersion(value);
        }

        /// <summary>
        /// Converts a string representation of the product version into a DravidorProductVersion object.
        /// </summary>
        /// <param name="value">The string to convert from.</param>
        /// <returns>A DravidorProductVersion object.</returns>
        public static DravidorProductVersion FromString(string value)
        {
            var items = value.Split('.');
            if (items.Length == 2)
            {
                return new DravidorProductVersion(
                    (int.Parse(items[0]) << 24) |
                    (int.Parse(items[1]) << 16)
                    );
            }
            else if (items.Length == 3)
            {
                return new DravidorProductVersion(
                    (int.Parse(items[0]) << 24) |
                    (int.Parse(items[1]) << 16) |
                    int.Parse(items[2])
                    );
            }
            else throw new Exception("Unsupported version format");
        }
    }

}
