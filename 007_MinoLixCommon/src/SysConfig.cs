/*
 * Static holder for the database connection string and the RO TCP port. LoadConfig and SaveConfig
 * copy these values between it and a single shared ConfigFileDAO. The string argument is used as
 * the directory that holds DBConfig.xml. SaveConfig reloads the file before writing, so nodes it
 * does not set keep their values on disk. Both methods log any exception and return false.
 */
using System;

namespace MinoLix.Common
{
    /// <summary>
    /// 系统配置类
    /// </summary>
    public static class SysConfig
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static string dBConnectionStr;
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string DbConnectionStr
        {
            get { return SysConfig.dBConnectionStr; }
            set { SysConfig.dBConnectionStr = value; }
        }

        /// <summary>
        /// RO服务的TCP端口
        /// </summary>
        private static int roTcpProt;
        /// <summary>
        /// RO服务的TCP端口
        /// </summary>
        public static int RoTcpProt
        {
            get { return SysConfig.roTcpProt; }
            set { SysConfig.roTcpProt = value; }
        }


        /// <summary>
        /// Shared by both methods, so the encoding flag read during LoadConfig carries over to the
        /// write in SaveConfig.
        /// </summary>
        private static ConfigFileDAO cfDao = new ConfigFileDAO();

        /// <summary>
        /// 加载配置文件
        /// </summary>
        /// <returns></returns>
        public static bool LoadConfig(string ConfigFileName)
        {
            try
            {
                // The bool result is not checked here. Only exceptions from the reads below lead
                // to false.
                cfDao.LoadConfigFile(ConfigFileName);

                DbConnectionStr = cfDao.DBConnectionStr;
                RoTcpProt = cfDao.RoServerTcpPro;
            }
            catch (Exception ex)
            {
                EmLogger.Error(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <returns></returns>
        public static bool SaveConfig(string ConfigFileName)
        {
            try
            {
                if (!cfDao.LoadConfigFile(ConfigFileName))
                {
                    return false;
                }
                // An empty DbConnectionStr leaves the stored connection string unchanged. The port
                // is always written.
                cfDao.DBConnectionStr = DbConnectionStr;
                cfDao.RoServerTcpPro = RoTcpProt;

                cfDao.SaveConfigFile();
            }
            catch (Exception ex)
            {
                EmLogger.Error(ex);
                return false;
            }

            return true;
        }
    }
}
