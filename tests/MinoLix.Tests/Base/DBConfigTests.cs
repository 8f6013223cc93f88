/*
 * Checks that DBConfig.xml round-trips through SysConfig.LoadConfig and SaveConfig, and that
 * DataConnManager, DAOBase and EMDataAccessBase read the same connection from the current working
 * folder. Each test writes the XML into its own temporary folder, and some make that folder the
 * working folder. SysConfig.DbConnectionStr is static, so Dispose clears it so that one test's
 * connection does not reach the next. The "working folder" collection keeps these tests from
 * running alongside others that change the process-wide working folder.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using MinoLix.Common;
using MinoLix.DA;
using Xunit;

namespace MinoLix.Tests.Base
{
    /// <summary>DBConfig.xml: written and read back by SysConfig, read by DataConnManager and DAOBase.</summary>
    [Collection("working folder")]
    public class DBConfigTests : WorkingFolderTest
    {
        public override void Dispose()
        {
            SysConfig.DbConnectionStr = null;
            base.Dispose();
        }

        string ConfigPath { get { return Path.Combine(dir, "DBConfig.xml"); } }

        /// <summary>
        /// The Base64 of the UTF-8 bytes is the form the tests expect for the connection when
        /// IsEncrypt says encrypted.
        /// </summary>
        static string B64(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }

        /// <summary>
        /// conn is pasted in without XML escaping, so the test strings hold no markup characters.
        /// </summary>
        static string Xml(string isEncrypt, string conn, int port)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><DBConnection><IsEncrypt>" + isEncrypt
                + "</IsEncrypt><ConnectionString>" + conn + "</ConnectionString></DBConnection><RoServerTcpPort>"
                + port + "</RoServerTcpPort></root>";
        }

        [Theory]
        [InlineData("false", false)]
        [InlineData("true", true)]
        [InlineData("True", true)]
        public void SaveAndLoadKeepTheFilesEncoding(string isEncrypt, bool encrypted)
        {
            string first = "Data Source=127.0.0.1;Initial Catalog=CM;User ID=sa;Password=1";
            // Only the encrypted cases store a Provider=SQLOLEDB.1; prefix. LoadConfig must drop
            // it, because DbConnectionStr has to equal first alone.
            File.WriteAllText(ConfigPath, Xml(isEncrypt, encrypted ? B64("Provider=SQLOLEDB.1;" + first) : first, 8090));

            Assert.True(SysConfig.LoadConfig(dir));
            Assert.Equal(first, SysConfig.DbConnectionStr);
            Assert.Equal(8090, SysConfig.RoTcpProt);

            string second = "Data Source=127.0.0.1;Initial Catalog=CM2;Integrated Security=True";
            SysConfig.DbConnectionStr = second;
            SysConfig.RoTcpProt = 9000;
            // SaveConfig keeps the file's choice: IsEncrypt is written back in lowercase, so
            // "True" reads "true", and the connection is Base64-encoded only when the file had it
            // that way.
            Assert.True(SysConfig.SaveConfig(dir));

            var doc = new XmlDocument();
            doc.Load(ConfigPath);
            Assert.Equal(encrypted ? "true" : "false", doc.SelectSingleNode("/root/DBConnection/IsEncrypt").InnerText);
            Assert.Equal(encrypted ? B64(second) : second, doc.SelectSingleNode("/root/DBConnection/ConnectionString").InnerText);
            Assert.Equal("9000", doc.SelectSingleNode("/root/RoServerTcpPort").InnerText);

            // Clearing the value first makes the next assertion depend on the reload, not on the
            // value still set.
            SysConfig.DbConnectionStr = null;
            Assert.True(SysConfig.LoadConfig(dir));
            Assert.Equal(second, SysConfig.DbConnectionStr);
            Assert.Equal(9000, SysConfig.RoTcpProt);

            // the server's readers take the file SysConfig wrote
            Environment.CurrentDirectory = dir;
            // DataConnManager reads from the working folder, so the directory change just before
            // this line is what points it at the file SaveConfig wrote.
            Assert.Equal(second, DataConnManager.GetConnectionString());
        }

        [Fact]
        public void LoadWithoutConnectionSectionGivesNoConnection()
        {
            // The file has no DBConfig.xml connection section and holds a port that is not a
            // number, yet the load still succeeds.
            File.WriteAllText(ConfigPath, "<root><RoServerTcpPort>x</RoServerTcpPort></root>");
            Assert.True(SysConfig.LoadConfig(dir));
            Assert.Equal("", SysConfig.DbConnectionStr);
        }

        [Fact]
        public void LoadInAFolderWithoutConfigCreatesItAndSucceeds()
        {
            // With no file in dir, LoadConfig creates DBConfig.xml there and reports success.
            Assert.True(SysConfig.LoadConfig(dir));
            Assert.True(File.Exists(ConfigPath));
            Assert.Equal("", SysConfig.DbConnectionStr);
        }

        /// <summary>
        /// The third case has an empty IsEncrypt with a Base64 value, which the readers are
        /// expected to decode.
        /// </summary>
        [Theory]
        [InlineData("false", false)]
        [InlineData("true", true)]
        [InlineData("", true)]
        public void WorkingFolderConfigGivesTheConnection(string isEncrypt, bool encrypted)
        {
            string conn = "Data Source=127.0.0.1;Initial Catalog=CM;User ID=sa;Password=1";
            File.WriteAllText(ConfigPath, Xml(isEncrypt, encrypted ? B64(conn) : conn, 8090));
            Environment.CurrentDirectory = dir;

            Assert.Equal(conn, DataConnManager.GetConnectionString());

            // With SysConfig cleared, DAOBase can only take the connection from the file in the
            // working folder.
            SysConfig.DbConnectionStr = null;
            Assert.Equal(conn, new DAOBase().DbConn.ConnectionString);
        }

        [Fact]
        public void ServerDataAccessBaseReadsTheWorkingFolderConfigOnce()
        {
            string conn = "Data Source=127.0.0.1;Initial Catalog=CM";
            File.WriteAllText(ConfigPath, Xml("false", "Provider=SQLOLEDB.1;" + conn, 8090));
            Environment.CurrentDirectory = dir;
            // The Provider part is removed but its semicolon stays, so the expected string starts
            // with ";".
            Assert.Equal(";" + conn, new MinoLix.EMDataAccessBase.EMDataAccessBase().dataAccess.GetDbConn().ConnectionString);
        }

        [Fact]
        public void SysConfigConnectionWinsOverTheFile()
        {
            Environment.CurrentDirectory = dir; // no DBConfig.xml here
            SysConfig.DbConnectionStr = "Data Source=127.0.0.1;Initial Catalog=CM";
            var dao = new DAOBase();
            Assert.Equal("Data Source=127.0.0.1;Initial Catalog=CM", dao.DbConn.ConnectionString);

            // The quote in A'1 must come back unchanged as a parameter value, not be spliced into
            // the SQL text.
            dao.ParamList.Add("@Code", "A'1");
            dao.ParamList.Add("@Num", 7);
            var cmd = dao.DataAccess.GetDbCommand("select * from T where Code=@Code and Num=@Num", dao.ParamList);
            // The command uses the DAO's own connection object, not a new one with the same
            // string.
            Assert.Same(dao.DbConn, cmd.Connection);
            Assert.Equal(2, cmd.Parameters.Count);
            Assert.Equal("A'1", cmd.Parameters["@Code"].Value);
            Assert.Equal(7, cmd.Parameters["@Num"].Value);
        }
    }
}
