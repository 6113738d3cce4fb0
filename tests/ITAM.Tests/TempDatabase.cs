using System;
using System.IO;
using Xunit;

// The stand-in of the AssetCenter API keeps one last error for each library, as the real one does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ITAM.Tests
{
    /// <summary>
    /// An empty SQLite database file (an empty file is one) in a folder of its own, removed after the test.
    /// </summary>
    public sealed class TempDatabase : IDisposable
    {
        public string Folder { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "itam-db-" + Guid.NewGuid().ToString("N"));
        public string Path { get; }

        public TempDatabase()
        {
            Directory.CreateDirectory(Folder);
            Path = System.IO.Path.Combine(Folder, "ac.db");
            File.WriteAllBytes(Path, new byte[0]);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
