using System;
using System.IO;
using ContractMgrService.Logic;
using MinoLix.Tests.Base;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>The server's Settings.xml of the working folder: values out of range fall back and are saved back.</summary>
    [Collection("working folder")]
    public class SettingsTests : WorkingFolderTest
    {
        readonly string ftpDir;

        public SettingsTests()
        {
            Environment.CurrentDirectory = dir;
            // the settings keep folders in the form "...\": a folder of that name stands here
            ftpDir = Path.Combine(dir, "ftp\\");
            Directory.CreateDirectory(ftpDir);
        }

        static Settings Saved(int hour, int minute, int ftpPort, int ftpTimeout, string ftpPath)
        {
            Settings settings = new Settings();
            settings.RestartHour = hour;
            settings.RestartMinute = minute;
            settings.FtpPort = ftpPort;
            settings.FtpTimeout = ftpTimeout;
            settings.FtpFilePath = ftpPath;
            settings.Save();
            Settings.LoadInstance();
            return Settings.Instance;
        }

        [Theory]
        [InlineData(24, 60, 0, 29, 1, 25, 4444, 60)]
        [InlineData(-1, -1, 65536, 301, 1, 25, 4444, 60)]
        [InlineData(23, 59, 65535, 300, 23, 59, 65535, 300)]
        [InlineData(0, 0, 1, 30, 0, 0, 1, 30)]
        public void ValuesOutOfRangeFallBackAndTheFileIsSavedWithThem(int hour, int minute, int port, int timeout,
            int expectedHour, int expectedMinute, int expectedPort, int expectedTimeout)
        {
            Settings loaded = Saved(hour, minute, port, timeout, ftpDir);
            Assert.Equal(expectedHour, loaded.RestartHour);
            Assert.Equal(expectedMinute, loaded.RestartMinute);
            Assert.Equal(expectedPort, loaded.FtpPort);
            Assert.Equal(expectedTimeout, loaded.FtpTimeout);
            Assert.Equal(ftpDir, loaded.FtpFilePath);

            // the next start reads the mended values from the file
            Settings.LoadInstance();
            Assert.Equal(expectedPort, Settings.Instance.FtpPort);
            Assert.Equal(expectedHour, Settings.Instance.RestartHour);
        }

        [Fact]
        public void FtpFolderWithoutTrailingSeparatorGetsOne()
        {
            Directory.CreateDirectory(ftpDir + "sub");
            // the folder up to the first "\" must stand, else the start folder's FtpFiles is taken
            Directory.CreateDirectory(Path.Combine(dir, "ftp"));
            Settings loaded = Saved(1, 35, 4444, 60, ftpDir + "sub");
            Assert.Equal(ftpDir + "sub\\", loaded.FtpFilePath);
        }
    }
}
