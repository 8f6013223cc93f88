// Stand-in for RemObjects Internet Pack: the folder tree a virtual FTP server shows, and its users.
using System;
using System.Collections.Generic;
using System.IO;

namespace RemObjects.InternetPack
{
    /// <summary>Where a server listens.</summary>
    public class Binding
    {
        /// <summary>
        /// VirtualFtpServer in this stub never reads ListenerThreadCount. Open always runs one
        /// accept thread and starts a new thread for each connection, whatever the count. In the
        /// Internet Pack, the count sets how many listener threads accept connections.
        /// </summary>
        public Binding() { Address = System.Net.IPAddress.Any; ListenerThreadCount = 1; }
        public System.Net.IPAddress Address { get; set; }
        /// <summary>Connections served at once; each connection gets its own thread.</summary>
        public int ListenerThreadCount { get; set; }
    }
}

namespace RemObjects.InternetPack.Ftp.VirtualFtp
{
    /// <summary>A folder of the FTP tree.</summary>
    public abstract class FtpFolder
    {
        protected FtpFolder(VirtualFolder aParent, string aName)
        {
            Parent = aParent;
            Name = aName;
        }

        public string Name { get; private set; }
        public VirtualFolder Parent { get; internal set; }

        public abstract FtpFolder GetSubFolder(string aName);
        public abstract IEnumerable<FtpFolder> SubFolders { get; }
        /// <summary>Files by name and size.</summary>
        public abstract IEnumerable<KeyValuePair<string, long>> Files { get; }
        public abstract Stream OpenRead(string aFileName);
        public abstract Stream OpenWrite(string aFileName);
        public abstract void DeleteFile(string aFileName);
        public abstract void CreateFolder(string aName);
        public abstract void DeleteFolder(string aName);
    }

    /// <summary>A folder that exists only in the tree; it holds other folders, no files.</summary>
    public class VirtualFolder : FtpFolder
    {
        private readonly List<FtpFolder> fFolders = new List<FtpFolder>();

        public VirtualFolder(VirtualFolder aParent, string aName) : base(aParent, aName) { }

        public void Add(FtpFolder aFolder)
        {
            aFolder.Parent = this;
            fFolders.Add(aFolder);
        }

        public override FtpFolder GetSubFolder(string aName)
        {
            return fFolders.Find(f => string.Equals(f.Name, aName, StringComparison.OrdinalIgnoreCase));
        }

        public override IEnumerable<FtpFolder> SubFolders { get { return fFolders; } }
        public override IEnumerable<KeyValuePair<string, long>> Files { get { return new KeyValuePair<string, long>[0]; } }
        public override Stream OpenRead(string aFileName) { throw new FileNotFoundException(aFileName); }
        public override Stream OpenWrite(string aFileName) { throw new UnauthorizedAccessException("A virtual folder holds no files"); }
        public override void DeleteFile(string aFileName) { throw new FileNotFoundException(aFileName); }
        public override void CreateFolder(string aName) { Add(new VirtualFolder(this, aName)); }

        public override void DeleteFolder(string aName)
        {
            FtpFolder folder = GetSubFolder(aName);
            if (folder == null) throw new DirectoryNotFoundException(aName);
            fFolders.Remove(folder);
        }
    }

    /// <summary>A folder that shows a directory of the disc, with its files and subdirectories.</summary>
    public class DiscFolder : FtpFolder
    {
        private readonly string fPath;

        public DiscFolder(VirtualFolder aParent, string aName, string aPath) : base(aParent, aName)
        {
            fPath = aPath;
        }

        private string Child(string aName)
        {
            if (aName.IndexOfAny(new[] { '/', '\\' }) >= 0 || aName == ".." || aName == ".")
                throw new UnauthorizedAccessException("Bad name " + aName);
            return Path.Combine(fPath, aName);
        }

        public override FtpFolder GetSubFolder(string aName)
        {
            string path = Child(aName);
            return Directory.Exists(path) ? new DiscFolder(Parent, aName, path) : null;
        }

        public override IEnumerable<FtpFolder> SubFolders
        {
            get
            {
                foreach (string path in Directory.GetDirectories(fPath))
                    yield return new DiscFolder(Parent, Path.GetFileName(path), path);
            }
        }

        public override IEnumerable<KeyValuePair<string, long>> Files
        {
            get
            {
                foreach (string path in Directory.GetFiles(fPath))
                    yield return new KeyValuePair<string, long>(Path.GetFileName(path), new FileInfo(path).Length);
            }
        }

        public override Stream OpenRead(string aFileName) { return File.OpenRead(Child(aFileName)); }
        public override Stream OpenWrite(string aFileName) { return File.Create(Child(aFileName)); }
        public override void DeleteFile(string aFileName) { File.Delete(Child(aFileName)); }
        public override void CreateFolder(string aName) { Directory.CreateDirectory(Child(aName)); }
        public override void DeleteFolder(string aName) { Directory.Delete(Child(aName)); }
    }

    /// <summary>The users that may log in, with their passwords.</summary>
    public class UserManager
    {
        private readonly Dictionary<string, string> fUsers = new Dictionary<string, string>();

        public void AddUser(string aUserName, string aPassword)
        {
            lock (fUsers) fUsers[aUserName] = aPassword;
        }

        public bool CheckLogin(string aUserName, string aPassword)
        {
            string password;
            lock (fUsers) return aUserName != null && fUsers.TryGetValue(aUserName, out password) && password == aPassword;
        }
    }
}
