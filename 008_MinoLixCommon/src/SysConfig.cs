/*
 * Keeps the connection string and TCP port in static fields for the rest of the program and moves
 * them to and from the configuration file through one shared ConfigFileDAO. LoadConfig fills the
 * fields from the file, and SaveConfig reloads the file, applies the fields and writes it back.
 */
using System;
using MinoLix.Common;

namespace MinoLix.Common
{
    public static class SysConfig
    {
        private static string dBConnectionStr;
        private static int roTcpProt;

        /// <summary>
        /// Shared by both methods, so the encrypt flag read during LoadConfig still decides how
        /// SaveConfig stores the connection string.
        /// </summary>
        private static ConfigFileDAO cfDao = new ConfigFileDAO();

        public static string DbConnectionStr
        {
            get { return dBConnectionStr; }
            set { dBConnectionStr = value; }
        }

        public static int RoTcpProt
        {
            get { return roTcpProt; }
            set { roTcpProt = value; }
        }

        public static bool LoadConfig(string ConfigFileName)
        {
            try
            {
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

        public static bool SaveConfig(string ConfigFileName)
        {
            try
            {
                // Reloading first keeps any other nodes already in the file and drops unsaved
                // in-memory edits.
                if (!cfDao.LoadConfigFile(ConfigFileName))
                {
                    return false;
                }

                // An empty DbConnectionStr leaves the stored connection string unchanged, while
                // the port is always written, 0 included.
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
