using System;
using System.IO;

namespace MinoLix.Tests.Base
{
    /// <summary>
    /// A test class of the "working folder" collection: a new temporary folder for each test, deleted after it, and
    /// the working folder set back.
    /// </summary>
    public abstract class WorkingFolderTest : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "folder-" + Guid.NewGuid().ToString("N"));
        readonly string oldCwd = Environment.CurrentDirectory;

        protected WorkingFolderTest()
        {
            Directory.CreateDirectory(dir);
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = oldCwd;
            Directory.Delete(dir, true);
        }
    }
}
