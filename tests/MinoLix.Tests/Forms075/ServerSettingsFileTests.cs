using System;
using System.IO;
using System.Xml;
using ContractMgrService.UI.Logic;
using Xunit;

namespace MinoLix.Tests.Forms075
{
    /// <summary>
    /// frmOption needs a display, so what its Apply rests on is tested here: the port it hands to
    /// ServerOption is written into DBConfig.xml and read back by the next Load.
    /// </summary>
    [Collection("working folder")]
    public class ServerSettingsFileTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "forms075-" + Guid.NewGuid().ToString("N"));
        readonly string oldCwd = Environment.CurrentDirectory;

        public ServerSettingsFileTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldCwd;
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("<root><DBConnection><IsEncrypt>false</IsEncrypt></DBConnection><TcpPort>8090</TcpPort></root>")]
        [InlineData("<root><DBConnection><IsEncrypt>false</IsEncrypt></DBConnection></root>")]
        public void SavedTcpPortIsWrittenToDBConfigAndReadBack(string dbConfig)
        {
            File.WriteAllText("DBConfig.xml", dbConfig);
            ServerOption option = new ServerOption();
            option.Load();
            option.TcpPort = 9321;

            option.Save();

            XmlDocument saved = new XmlDocument();
            saved.Load("DBConfig.xml");
            Assert.Equal("9321", saved.DocumentElement["TcpPort"].InnerText);
            Assert.Equal("false", saved.DocumentElement["DBConnection"]["IsEncrypt"].InnerText);
            ServerOption reread = new ServerOption();
            reread.Load();
            Assert.Equal(9321, reread.TcpPort);
        }

        [Fact]
        public void SaveWithoutASettingsFileFailsAndSaysWhy()
        {
            ServerOption option = new ServerOption();
            option.TcpPort = 9321;
            Assert.False(option.Save());
            Assert.NotNull(option.ErrorMessage);
            Assert.False(File.Exists("DBConfig.xml"));
        }
    }
}
