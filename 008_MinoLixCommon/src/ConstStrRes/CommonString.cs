namespace MinoLix.Common.ConstStrRes
{    
    /// <summary>
    /// 配置文件节名及节下的属性
    /// </summary>
    public static class ConfigContent
    {
        /// <summary>
        /// 数据库连接节名 [DBConnection]
        /// </summary>
        public const string DB_CONNECTION_SECTION = "DBConnection";

        /// <summary>
        /// 数据库连接字符串名，是[DBConnection]的一个属性
        /// </summary>
        public const string DB_CONNECTION_STRING = "ConnectionString";

        /// <summary>
        /// 标识数据库连接串是否是加密过的，是[DBConnection]的一个属性
        /// </summary>
        public const string DB_CONNECTION_ISENCRYPT = "IsEncrypt";

        /// <summary>
        /// RemoteObjectServer的.NetTcp协议的端口号
        /// </summary>
        public const string RO_SERVER_TCP_PRONT = "DotNetTcpPort";

        /// <summary>
        /// 配置文件名
        /// </summary>
        public const string CONFIG_FILE_NAME = "DBConfig.xml";
    }

    /// <summary>
    /// 常见系统提示字符串常量类
    /// </summary>
    public static class HintContent
    {
        /// <summary>
        /// 错误（一般用在异常捕获提示）
        /// </summary>
        public const string ERROR = "错误";

        /// <summary>
        /// 提示（一般用在程序中的提示）
        /// </summary>
        public const string HINT = "提示";
        
        /// <summary>
        /// 服务挂起
        /// </summary>
        public const string SERVER_HANG = "服务挂起！";

        /// <summary>
        /// 服务重新启动中
        /// </summary>
        public const string SERVER_RESETING = "服务重新启动中！";

        /// <summary>
        /// 服务正常运行中
        /// </summary>
        public const string SERVER_RUNING = "服务正常运行中！";

        /// <summary>
        /// 服务启动中
        /// </summary>
        public const string SERVER_STARTING = "服务启动中！";

        /// <summary>
        /// 服务停止
        /// </summary>
        public const string SERVER_STOPED = "服务停止！";

        /// <summary>
        /// 没有指定配置文件所在的目录
        /// </summary>
        public const string NULL_CONFIGFILE_DIR = "没有指定配置文件所在的目录!";

        /// <summary>
        /// 服务启动失败
        /// </summary>
        public const string SERVER_START_FAIL = "服务启动失败";

        /// <summary>
        /// 端口已被其它服务占用,请重新设置服务TCP端口后重启服务！
        /// </summary>
        public const string PORT_ALREADY_USED = "端口已被其它服务占用,请重新设置服务TCP端口后重启服务！";

        /// <summary>
        /// 请设置数据库连接后重启服务！
        /// </summary>
        public const string SETCONN_RESETSER = "请设置数据库连接后重启服务！";

        /// <summary>
        /// 请设置服务TCP端口后重启服务！
        /// </summary>
        public const string SETTCP_RESETSER = "请设置服务TCP端口后重启服务！";

        /// <summary>
        /// 设置已保存，重新启动服务后，配置生效！
        /// </summary>
        public const string CONFIG_SAVE_HINT = "设置已保存，重新启动服务后，配置生效！";

        /// <summary>
        /// 界面初始化错误！程序无法正常运行，请联系系统管理员！
        /// </summary>
        public const string UI_INIERROR = "界面初始化错误！程序无法正常运行，请联系系统管理员！";

        /// <summary>
        /// 系统运行出错，请联系系统管理员
        /// </summary>
        public const string SYSTEM_ERROR_INFO = "系统运行出错，请联系系统管理员！";
    }
}
