namespace MinoLix.Common.ConstStrRes
{
    /// <summary>
    /// 配置文件常量类
    /// </summary>
    public static class ConfigContent
    {
        /// <summary>
        /// 数据库连接字符段
        /// </summary>
        public const string DB_CONNECTION_SECTION = "DBConnection";

        /// <summary>
        /// 数据库连接串
        /// </summary>
        public const string DB_CONNECTION_STRING = "ConnectionString";

        /// <summary>
        /// 数据库连接串是否加密
        /// </summary>
        public const string DB_CONNECTION_ISENCRYPT = "IsEncrypt";

        /// <summary>
        /// RO服务的TCP端口
        /// </summary>
        public const string RO_SERVER_TCP_PRONT = "RoServerTcpPort";

        /// <summary>
        /// 配置文件名称
        /// </summary>
        public const string CONFIG_FILE_NAME = "DBConfig.xml";
    }

}
