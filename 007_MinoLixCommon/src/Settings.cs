/*
 * Holds FTP, TCP, report-port and restart-time settings in one static instance and persists them
 * to settings.xml with XmlSerializer. Save first checks every value against a range and puts back
 * its default when a value falls outside it. It also makes sure the FTP directory exists. Load
 * fetches the database connection string into SysConfig, then replaces the static instance with
 * the deserialized file, or writes defaults when the file is missing. Only public read/write
 * properties are stored, and the public parameterless constructor lets XmlSerializer create the
 * object.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace MinoLix.Common
{
    /// <summary>
    /// 设置信息类
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Replaced by Load, so objects taken from Instance before Load keep the old values.
        /// </summary>
        private static Settings instance = new Settings();

        /// <summary>
        /// 设置文件名
        /// </summary>
        private const string SettingFileName = "settings.xml";

        /// <summary>
        /// Always ends with a backslash after AdjustSettings. May be relative, which means relative
        /// to the working directory.
        /// </summary>
        private string ftpFilePath;

        /// <summary>
        /// FTP默认目录
        /// </summary>
        private string DefaultFtpFilePath = String.Empty;

        /// <summary>
        /// FTP端口
        /// </summary>
        private int ftpPort = 3333;

        /// <summary>
        /// FTP超时时间
        /// </summary>
        private int ftpTimeout = 60;

        /// <summary>
        /// TCP端口
        /// </summary>
        private int tcpPort = 8090;

        /// <summary>
        /// 是否自动重启
        /// </summary>
        private bool isAutoRestart = true;

        /// <summary>
        /// 重启时间：小时
        /// </summary>
        private int restartHour = 1;

        /// <summary>
        /// 重启时间：分钟
        /// </summary>
        private int restartMinute = 30;

        /// <summary>
        /// 统车报表TCP端口
        /// </summary>
        private int reportPort = 8091;

        #region 属性

        /// <summary>
        /// FTP端口
        /// </summary>
        public int FtpPort
        {
            get { return ftpPort; }
            set { ftpPort = value; }
        }

        /// <summary>
        /// FTP超时时间
        /// </summary>
        public int FtpTimeout
        {
            get { return ftpTimeout; }
            set { ftpTimeout = value; }
        }

        /// <summary>
        /// TCP端口
        /// </summary>
        public int TcpPort
        {
            get { return tcpPort; }
            set { tcpPort = value; }
        }

        /// <summary>
        /// FTP文件路径
        /// </summary>
        public string FtpFilePath
        {
            get { return ftpFilePath; }
            set { ftpFilePath = value; }
        }

        /// <summary>
        /// 是否自动重启
        /// </summary>
        public bool IsAutoRestart
        {
            get { return isAutoRestart; }
            set { isAutoRestart = value; }
        }

        /// <summary>
        /// 重启时间
        /// </summary>
        public int RestartHour
        {
            get { return restartHour; }
            set { restartHour = value; }
        }

        /// <summary>
        /// 重启时间
        /// </summary>
        public int RestartMinute
        {
            get { return restartMinute; }
            set { restartMinute = value; }
        }

        /// <summary>
        /// 统车报表TCP端口
        /// </summary>
        public int ReportPort
        {
            get { return reportPort; }
            set { reportPort = value; }
        }

        /// <summary>
        /// 实例对象
        /// </summary>
        public static Settings Instance
        {
            get { return instance; }
        }
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public Settings()
        {

        }

        /// <summary>
        /// 保存设置信息到文件中
        /// </summary>
        public void Save ()
        {
            AdjustSettings();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Settings));
            // The bare file name resolves against the current working directory.
            StreamWriter textWriter = new StreamWriter(SettingFileName);
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        /// <summary>
        /// 从文件中加载设置信息
        /// </summary>
        /// <returns></returns>
        public bool Load ()
        {
            bool isRes = false;

            // Runs before the settings file is read. An exception from DataConnManager propagates
            // and the settings are not loaded.
            SysConfig.DbConnectionStr = DataConnManager.GetConnectionString();

            // The return value tells whether a settings file existed: true when it did, false when
            // defaults were written.
            if (File.Exists(SettingFileName))
            {
                // Values loaded here are not range-checked until the next Save. SetFtpPath only
                // ensures the FTP directory exists.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Settings));
                StreamReader textReader = new StreamReader(SettingFileName);
                instance = (Settings)xmlSerializer.Deserialize(textReader);
                textReader.Close();
                // SetFtpPath runs on the old object but checks and fixes the new instance's
                // ftpFilePath.
                if (SetFtpPath())
                {
                    instance.Save();
                }
                isRes = true;
            }
            else
            {
                // No file: the in-memory defaults are adjusted and written, creating settings.xml.
                instance.Save();
                isRes = false;
            }

            return isRes;
        }

        /// <summary>
        /// 调整设置信息
        /// </summary>
        private void AdjustSettings ()
        {
            // If anything is corrected, Save is called from here, and the outer Save writes the
            // file again. The values are then in range, so the nested pass finds nothing to
            // change.
            bool isReSave = false;

            //超过范围，则采用默认值
            if (ftpPort < 1 || ftpPort > 65535)
            {
                ftpPort = 3333;
                isReSave = true;
            }

            if (tcpPort < 1 || tcpPort > 65535)
            {
                tcpPort = 8090;
                isReSave = true;
            }

            if (reportPort < 1 || reportPort > 65535)
            {
                reportPort = 8091;
                isReSave = true;
            }

            if (ftpTimeout < 30 || ftpTimeout > 300)
            {
                ftpTimeout = 60;
                isReSave = true;
            }

            if (restartHour < 0 || restartHour > 23)
            {
                restartHour = 1;
                isReSave = true;
            }

            if (restartMinute < 0 || restartMinute > 59)
            {
                restartMinute = 30;
                isReSave = true;
            }

            //没有设置路径，使用默认FTP路径
            if (String.IsNullOrEmpty(ftpFilePath))
            {
                // Filling in the default path alone does not trigger a re-save.
                DefaultFtpFilePath = Application.StartupPath + "\\FtpFiles\\";
                ftpFilePath = DefaultFtpFilePath;
            }
            if (!ftpFilePath.EndsWith("\\"))
            {
                ftpFilePath += "\\";
                isReSave = true;
            }
            if (!Directory.Exists(ftpFilePath))
            {
                // Takes the text before the first backslash, e.g. "D:" from "D:\Data\Ftp\". If
                // that does not exist, the path falls back to FtpFiles under the startup
                // directory.
                if (!Directory.Exists(ftpFilePath.Substring(0, ftpFilePath.IndexOf("\\"))))
                {
                    //指定路径不存在，使用默认路径
                    string path = Application.StartupPath;
                    ftpFilePath = path + (path.EndsWith("\\") ? String.Empty : "\\") + "FtpFiles\\";
                    isReSave = true;
                }

                // CreateDirectory also creates missing intermediate folders.
                if (!Directory.Exists(ftpFilePath))
                {
                    //创建指定路径（相对路径或绝对路径）
                    Directory.CreateDirectory(ftpFilePath);
                }
            }

            if (isReSave) Save();
        }

        /// <summary>
        /// 设置FTP的路径
        /// </summary>
        /// <returns></returns>
        private bool SetFtpPath ()
        {
            // Returns true only when the directory was missing and the default was put in its
            // place, which makes Load save the file.
            bool isSaved = false;

            if (!Directory.Exists(instance.ftpFilePath))
            {
                instance.ftpFilePath = Application.StartupPath + "\\FtpFiles\\";
                Directory.CreateDirectory(instance.ftpFilePath);
                isSaved = true;
            }

            return isSaved;
        }
    }
}
