// Stand-in for RemObjects Internet Pack: an FTP server (RFC 959, passive and active data connections) over a virtual folder tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RemObjects.InternetPack.Ftp.VirtualFtp
{
    public class VirtualFtpServer
    {
        private TcpListener fListener;

        public VirtualFtpServer()
        {
            Port = 21;
            BindingV4 = new Binding();
        }

        public int Port { get; set; }
        /// <summary>Milliseconds a connection may stay silent.</summary>
        public int Timeout { get; set; }
        public Binding BindingV4 { get; private set; }
        public VirtualFolder RootFolder { get; set; }
        public UserManager UserManager { get; set; }

        public void Open()
        {
            TcpListener listener = new TcpListener(BindingV4.Address, Port);
            listener.Start();
            fListener = listener;
            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (SocketException) { return; }
                    catch (ObjectDisposedException) { return; }
                    Thread session = new Thread(() => new FtpSession(this, client).Run());
                    session.IsBackground = true;
                    session.Start();
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        public void Close()
        {
            TcpListener listener = fListener;
            fListener = null;
            if (listener != null) listener.Stop();
        }

        /// <summary>One client's control connection.</summary>
        private class FtpSession
        {
            private readonly VirtualFtpServer fServer;
            private readonly TcpClient fClient;
            private readonly StreamReader fReader;
            private readonly StreamWriter fWriter;
            private readonly List<FtpFolder> fPath = new List<FtpFolder>();
            private string fUser;
            private bool fLoggedIn;
            private TcpListener fPassive;
            private IPEndPoint fActive;

            public FtpSession(VirtualFtpServer aServer, TcpClient aClient)
            {
                fServer = aServer;
                fClient = aClient;
                if (aServer.Timeout > 0) aClient.ReceiveTimeout = aClient.SendTimeout = aServer.Timeout;
                NetworkStream stream = aClient.GetStream();
                fReader = new StreamReader(stream, new UTF8Encoding(false));
                fWriter = new StreamWriter(stream, new UTF8Encoding(false));
                fWriter.NewLine = "\r\n";
                fWriter.AutoFlush = true;
                fPath.Add(aServer.RootFolder);
            }

            public void Run()
            {
                using (fClient)
                {
                    try
                    {
                        Reply(220, "FTP server ready");
                        string line;
                        while ((line = fReader.ReadLine()) != null)
                        {
                            int space = line.IndexOf(' ');
                            string command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                            string argument = space < 0 ? "" : line.Substring(space + 1);
                            if (!Handle(command, argument)) break;
                        }
                    }
                    catch (IOException) { }
                    catch (SocketException) { }
                    finally
                    {
                        if (fPassive != null) fPassive.Stop();
                    }
                }
            }

            private void Reply(int aCode, string aText)
            {
                fWriter.WriteLine(aCode + " " + aText);
            }

            private bool Handle(string aCommand, string anArgument)
            {
                switch (aCommand)
                {
                    case "USER": fUser = anArgument; fLoggedIn = false; Reply(331, "Password required"); return true;
                    case "PASS":
                        fLoggedIn = fServer.UserManager != null && fServer.UserManager.CheckLogin(fUser, anArgument);
                        if (fLoggedIn) Reply(230, "Logged in"); else Reply(530, "Login incorrect");
                        return true;
                    case "QUIT": Reply(221, "Bye"); return false;
                    case "NOOP": Reply(200, "OK"); return true;
                    case "SYST": Reply(215, "UNIX Type: L8"); return true;
                }
                if (!fLoggedIn)
                {
                    Reply(530, "Not logged in");
                    return true;
                }
                try
                {
                    switch (aCommand)
                    {
                        case "PWD":
                        case "XPWD": Reply(257, "\"" + CurrentPath() + "\" is the current folder"); break;
                        case "CWD":
                        case "XCWD":
                            List<FtpFolder> target = Resolve(anArgument);
                            if (target == null) Reply(550, "No such folder");
                            else { fPath.Clear(); fPath.AddRange(target); Reply(250, "OK"); }
                            break;
                        case "CDUP":
                        case "XCUP": if (fPath.Count > 1) fPath.RemoveAt(fPath.Count - 1); Reply(250, "OK"); break;
                        case "TYPE":
                        case "MODE":
                        case "STRU": Reply(200, "OK"); break;
                        case "PASV": Passive(false); break;
                        case "EPSV": Passive(true); break;
                        case "PORT": Active(anArgument); break;
                        case "LIST":
                        case "NLST": List(aCommand == "NLST", anArgument); break;
                        case "RETR": Retrieve(anArgument); break;
                        case "STOR": Store(anArgument); break;
                        case "SIZE": Size(anArgument); break;
                        case "DELE": FolderOf(anArgument).DeleteFile(FileName(anArgument)); Reply(250, "Deleted"); break;
                        case "MKD":
                        case "XMKD": FolderOf(anArgument).CreateFolder(FileName(anArgument)); Reply(257, "Created"); break;
                        case "RMD":
                        case "XRMD": FolderOf(anArgument).DeleteFolder(FileName(anArgument)); Reply(250, "Removed"); break;
                        default: Reply(502, "Command not implemented"); break;
                    }
                }
                catch (Exception ex)
                {
                    if (ex is IOException && !(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException)) throw;
                    Reply(550, ex.Message);
                }
                return true;
            }

            private string CurrentPath()
            {
                StringBuilder path = new StringBuilder();
                for (int i = 1; i < fPath.Count; i++) path.Append('/').Append(fPath[i].Name);
                return path.Length == 0 ? "/" : path.ToString();
            }

            /// <summary>The folders from the root to the named folder, or null.</summary>
            private List<FtpFolder> Resolve(string aPath)
            {
                List<FtpFolder> path = aPath.StartsWith("/") ? new List<FtpFolder> { fPath[0] } : new List<FtpFolder>(fPath);
                foreach (string part in aPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (part == ".") continue;
                    if (part == "..") { if (path.Count > 1) path.RemoveAt(path.Count - 1); continue; }
                    FtpFolder next = path[path.Count - 1].GetSubFolder(part);
                    if (next == null) return null;
                    path.Add(next);
                }
                return path;
            }

            private FtpFolder FolderOf(string aFilePath)
            {
                int slash = aFilePath.LastIndexOf('/');
                List<FtpFolder> path = slash < 0 ? fPath : Resolve(slash == 0 ? "/" : aFilePath.Substring(0, slash));
                if (path == null) throw new DirectoryNotFoundException(aFilePath);
                return path[path.Count - 1];
            }

            private static string FileName(string aFilePath)
            {
                return aFilePath.Substring(aFilePath.LastIndexOf('/') + 1);
            }

            private void Passive(bool anExtended)
            {
                if (fPassive != null) fPassive.Stop();
                fActive = null;
                IPAddress local = ((IPEndPoint)fClient.Client.LocalEndPoint).Address;
                fPassive = new TcpListener(local, 0);
                fPassive.Start();
                int port = ((IPEndPoint)fPassive.LocalEndpoint).Port;
                if (anExtended)
                    Reply(229, "Entering Extended Passive Mode (|||" + port + "|)");
                else
                    Reply(227, "Entering Passive Mode (" + local.ToString().Replace('.', ',') + "," + (port >> 8) + "," + (port & 255) + ")");
            }

            private void Active(string anArgument)
            {
                string[] parts = anArgument.Split(',');
                if (parts.Length != 6) { Reply(501, "Bad PORT"); return; }
                if (fPassive != null) { fPassive.Stop(); fPassive = null; }
                fActive = new IPEndPoint(IPAddress.Parse(string.Join(".", parts, 0, 4)), int.Parse(parts[4]) * 256 + int.Parse(parts[5]));
                Reply(200, "PORT OK");
            }

            /// <summary>Opens the data connection, runs the transfer on it and answers.</summary>
            private void Transfer(Action<Stream> aTransfer)
            {
                if (fPassive == null && fActive == null) { Reply(425, "Use PASV or PORT first"); return; }
                Reply(150, "Opening data connection");
                TcpClient data;
                if (fPassive != null)
                {
                    data = fPassive.AcceptTcpClient();
                    fPassive.Stop();
                    fPassive = null;
                }
                else
                {
                    data = new TcpClient();
                    data.Connect(fActive);
                    fActive = null;
                }
                using (data)
                {
                    if (fServer.Timeout > 0) data.ReceiveTimeout = data.SendTimeout = fServer.Timeout;
                    aTransfer(data.GetStream());
                }
                Reply(226, "Transfer complete");
            }

            private void List(bool aNamesOnly, string anArgument)
            {
                string path = anArgument.StartsWith("-") ? "" : anArgument;
                List<FtpFolder> folders = Resolve(path);
                if (folders == null) { Reply(550, "No such folder"); return; }
                FtpFolder folder = folders[folders.Count - 1];
                StringBuilder listing = new StringBuilder();
                foreach (FtpFolder sub in folder.SubFolders)
                    listing.Append(aNamesOnly ? sub.Name : "drwxr-xr-x 1 ftp ftp 0 Jan 01 00:00 " + sub.Name).Append("\r\n");
                foreach (KeyValuePair<string, long> file in folder.Files)
                    listing.Append(aNamesOnly ? file.Key : "-rw-r--r-- 1 ftp ftp " + file.Value + " Jan 01 00:00 " + file.Key).Append("\r\n");
                byte[] bytes = Encoding.UTF8.GetBytes(listing.ToString());
                Transfer(data => data.Write(bytes, 0, bytes.Length));
            }

            private void Retrieve(string aFilePath)
            {
                using (Stream file = FolderOf(aFilePath).OpenRead(FileName(aFilePath)))
                    Transfer(data => file.CopyTo(data));
            }

            private void Store(string aFilePath)
            {
                using (Stream file = FolderOf(aFilePath).OpenWrite(FileName(aFilePath)))
                    Transfer(data => data.CopyTo(file));
            }

            private void Size(string aFilePath)
            {
                string name = FileName(aFilePath);
                foreach (KeyValuePair<string, long> file in FolderOf(aFilePath).Files)
                    if (file.Key == name) { Reply(213, file.Value.ToString()); return; }
                Reply(550, "No such file");
            }
        }
    }
}
