/*
 * Checks ServerOption's Load and Save against a DBConfig.xml written in the current folder, which
 * the constructor points at the WorkingFolderTest folder. Tests in the working folder collection
 * do not run in parallel, so a change of the process-wide current directory affects one test at a
 * time. Load reports bad input through ErrorMessage, and the FtpPort setter refuses out-of-range
 * values by throwing.
 */
using System;
using System.IO;
using System.Xml;
using ContractMgrService.Logic;
using ContractMgrService.UI.Logic;
using MinoLix.Tests.Base;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>The server's settings: the TCP port it listens on comes from DBConfig.xml of the working folder.</summary>
    [Collection("working folder")]
    public class ServerOptionTests : WorkingFolderTest
    {
        public ServerOptionTests()
        {
            Environment.CurrentDirectory = dir;
        }

        /// <summary>
        /// An empty port element and a missing one both fall back to 8090.
        /// </summary>
        [Theory]
        [InlineData("<TcpPort>9123</TcpPort>", 9123)]
        [InlineData("<TcpPort></TcpPort>", 8090)]
        [InlineData("", 8090)]
        public void TcpPortIsReadFromDBConfigWith8090WhenNoneIsSet(string portElement, int expected)
        {
            File.WriteAllText("DBConfig.xml", "<root><DBConnection><IsEncrypt>false</IsEncrypt></DBConnection>" + portElement + "</root>");
            ServerOption option = new ServerOption();
            option.Load();
            Assert.Null(option.ErrorMessage);
            Assert.Equal(expected, option.TcpPort);
        }

        [Fact]
        public void PortThatIsNoNumberIsReportedNotUsed()
        {
            File.WriteAllText("DBConfig.xml", "<root><TcpPort>80a</TcpPort></root>");
            ServerOption option = new ServerOption();
            option.Load();
            Assert.NotNull(option.ErrorMessage);
            // The bad value is not taken, and TcpPort stays at 0.
            Assert.Equal(0, option.TcpPort);
        }

        [Fact]
        public void FtpPortOutsideZeroTo65535IsRefusedWithItsMessage()
        {
            ServerOption option = new ServerOption();
            option.FtpPort = 65535;
            // 65535 is the top of the range and is accepted; 65536 throws, sets ErrorMessage and
            // leaves the earlier 65535 in place.
            Assert.Throws<ApplicationException>(() => option.FtpPort = 65536);
            Assert.Equal(GloConst.MessageConst.PORT_ERROR, option.ErrorMessage);
            Assert.Equal(65535, option.FtpPort);
        }

        // what frmOption's Apply rests on: the port it hands to ServerOption is saved into DBConfig.xml
        [Theory]
        [InlineData("<root><DBConnection><IsEncrypt>false</IsEncrypt></DBConnection><TcpPort>8090</TcpPort></root>")]
        [InlineData("<root><DBConnection><IsEncrypt>false</IsEncrypt></DBConnection></root>")]
        public void SavedTcpPortIsWrittenToDBConfigAndReadBack(string dbConfig)
        {
            // The second case has no TcpPort element, so Save must add one, not just overwrite it,
            // and must keep the DBConnection settings.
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
            // With no DBConfig.xml in the folder, Save returns false and does not create the file.
            Assert.False(option.Save());
            Assert.NotNull(option.ErrorMessage);
            Assert.False(File.Exists("DBConfig.xml"));
        }
    }
}
