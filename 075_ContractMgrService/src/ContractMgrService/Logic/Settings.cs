/*
 * Keeps the service's settings (daily auto-restart time, FTP folder, port and timeout) in one
 * shared instance that is stored as XML in Settings.xml. LoadInstance must run first to replace
 * the default instance: it deserializes the file, lets SetFtpPath and then AdjustSettings repair a
 * missing folder or out-of-range values, and saves after any repair. Without a file, it checks the
 * defaults and writes them out.
 */
namespace ContractMgrService.Logic
{
    using System.IO;
    using System;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Mirono.DEO;

    public class Settings : Mirono.DEO.DataEntity
    {
        /// <summary>
        /// Relative name, so the file is read and written in the process's current working
        /// directory, which is not necessarily Application.StartupPath.
        /// </summary>
        private const string SettingsFileName = "Settings.xml";

        private string DefaultFtpFilePath = string.Empty;
        /// <summary>
        /// Holds constructor defaults until LoadInstance replaces the reference, so read Instance
        /// after loading instead of keeping an earlier copy.
        /// </summary>
        private static Settings instance = new Settings();

        #region 构造函数

        /// <summary>
        /// XmlSerializer runs this constructor before applying the file's elements, so a setting
        /// missing from Settings.xml keeps these values; ftpFilePath stays null until SetFtpPath or
        /// AdjustSettings fills it.
        /// </summary>
        public Settings()
        {
            enableAutoRestart = true;
            restartHour = 1;
            restartMinute = 35;
            ftpPort = 4444;
            ftpTimeout = 60;
        }

        #endregion

        #region 属性

        public static Settings Instance
        {
            get { return instance; }
        }


        private bool enableAutoRestart;
        /// <summary>
        /// 是否启用程序每天自动重启
        /// </summary>
        public bool EnableAutoRestart
        {
            get { return enableAutoRestart; }
            set { enableAutoRestart = value; }
        }

        private int restartHour;
        /// <summary>
        /// 自动重启时间-小时
        /// </summary>
        public int RestartHour
        {
            get { return restartHour; }
            set { restartHour = value; }
        }

        private int restartMinute;
        /// <summary>
        /// 自动重启时间-分钟
        /// </summary>
        public int RestartMinute
        {
            get { return restartMinute; }
            set { restartMinute = value; }
        }

        private string ftpFilePath;
        /// <summary>
        /// FTP服务器文件存放目录
        /// </summary>
        public string FtpFilePath
        {
            get { return ftpFilePath; }
            set { ftpFilePath = value; }
        }

        private int ftpPort;
        /// <summary>
        /// FTP服务的端口
        /// </summary>
        public int FtpPort
        {
            get { return ftpPort; }
            set { ftpPort = value; }
        }

        private int ftpTimeout;
        /// <summary>
        /// FTP上传超时
        /// </summary>
        public int FtpTimeout
        {
            get { return ftpTimeout; }
            set { ftpTimeout = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Serializes the public read/write properties, not the static Instance, and replaces any
        /// existing file; Close flushes the writer.
        /// </summary>
        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));

            StreamWriter sw = new StreamWriter(SettingsFileName);

            serializer.Serialize(sw, this);

            sw.Close();
        }

        public static void LoadInstance()
        {
            if (File.Exists(SettingsFileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));

                StreamReader sr = new StreamReader(SettingsFileName);

                instance = (Settings)serializer.Deserialize(sr);

                sr.Close();

                // True when the stored folder was missing and was replaced by the startup FtpFiles
                // folder, so the corrected path is written back at once.
                if (instance.SetFtpPath())
                {
                    instance.Save();
                }

                instance.AdjustSettings();
            }
            else
            {
                instance.AdjustSettings();
                instance.Save();
            }

        }

        /// <summary>
        /// Out-of-range values fall back to defaults: an hour outside 0–23 becomes 1, a minute
        /// outside 0–59 becomes 25, a port outside 1–65535 becomes 4444 and a timeout outside
        /// 30–300 becomes 60. Any such change sets bNeedSave, which leads to one save at the end.
        /// </summary>
        private void AdjustSettings()
        {
            bool bNeedSave = false;

            if (restartHour < 0 || restartHour > 23)
            {
                restartHour = 1;
                bNeedSave = true;
            }

            if (restartMinute < 0 || restartMinute > 59)
            {
                restartMinute = 25;
                bNeedSave = true;
            }

            if (ftpPort < 1 || ftpPort > 65535)
            {
                ftpPort = 4444;
                bNeedSave = true;
            }

            if (ftpTimeout < 30 || ftpTimeout > 300)
            {
                ftpTimeout = 60;
                bNeedSave = true;
            }

            if (string.IsNullOrEmpty(ftpFilePath))
            {
                DefaultFtpFilePath = (Application.StartupPath + @"\FtpFiles\");
                ftpFilePath = DefaultFtpFilePath;
            }

            // This trailing backslash guarantees that the IndexOf below finds one, so Substring
            // never receives -1.
            if (!ftpFilePath.EndsWith("\\"))
            {
                ftpFilePath = ftpFilePath + @"\";
                bNeedSave = true;
            }

            if (!Directory.Exists(ftpFilePath))
            {
                // Tests the part before the first backslash, for example "E:" for "E:\Ftp\Files\".
                // If that is missing, the path falls back to the startup folder; otherwise the
                // folder is created under the configured root.
                if(!Directory.Exists(ftpFilePath.Substring(0, ftpFilePath.IndexOf(@"\"))))
                {
                    string applicationStartupPath = Application.StartupPath;
                    // Adds a separator only when needed: "C:\App" becomes "C:\App\FtpFiles\".
                    this.ftpFilePath = applicationStartupPath + (applicationStartupPath.EndsWith(@"\") ? string.Empty : @"\") + @"FtpFiles\";
                    bNeedSave = true;
                }
                if(!Directory.Exists(ftpFilePath))Directory.CreateDirectory(ftpFilePath);
                
            }

            if (bNeedSave)
            {
                Save();
            }
        }

        private bool SetFtpPath()
        {
            bool bNeedSave = false;
            if (!Directory.Exists(ftpFilePath))
            {
                instance.ftpFilePath = Application.StartupPath + @"\FtpFiles\";
                Directory.CreateDirectory(instance.ftpFilePath);
                bNeedSave = true;
            }

            return bNeedSave;
        }


        #region 查询指定条件实体

        /// <summary>
        /// 排序比较接口
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 根据实体取得给实体赋值后的序列化串的实现
        /// </summary>
        /// <returns>实体的xml序列化串</returns>
        public override string GetXml()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 根据序列化的Xml串给实体赋值
        /// </summary>
        /// <param name="xml">序列化的Xml串</param>
        public override void ReadXml(string xml)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #endregion
    }

}
