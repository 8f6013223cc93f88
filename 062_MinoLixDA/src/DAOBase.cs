/*
 * Creates a SQL Server data-access service for each instance, gives it the connection string
 * stored under "DBConnStr" in the current application domain, and exposes it with an empty
 * parameter list. That value must be set in the app domain before any instance is constructed.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data.Common;

namespace MinoLix.DA
{
    /// <summary>
    /// 数据访问层的基类
    /// </summary>
    public class DAOBase
    {

        /// <summary>
        /// 数据操作代理接口对象
        /// </summary>
        private IEMDataAccess daoService;
        /// <summary>
        /// 参数集 
        /// </summary>
        private EMParameterList paramList;

        /// <summary>
        /// 数据操作代理接口对象
        /// </summary>
        public IEMDataAccess DaoService
        {
            get { return daoService; }
        }
        /// <summary>
        /// 数据操作代理接口对象
        /// </summary>
        public IEMDataAccess DataAccess
        {
            // Alias of DaoService; both properties return the same service object.
            get { return this.DaoService; }
        }
        /// <summary>
        /// 参数集
        /// </summary>
        public EMParameterList ParamList
        {
            get { return paramList; }
            set { paramList = value; }
        }
        /// <summary>
        ///  数据库连接对象
        /// </summary>
        public DbConnection DbConn
        {
            get { return DaoService.GetDbConn(); ; }
        }

        /// <summary>
        /// 数据访问层的基类的构造函数
        /// </summary>
        public DAOBase()
        {
            daoService = ZALMETECFactory.CreateInstance(EnumDBType.SQLServer);
            #region 从应用程序域数据中获取连接字符串
            // GetData returns null when "DBConnStr" was never set, so ToString throws and
            // construction fails.
            string strConn = System.AppDomain.CurrentDomain.GetData("DBConnStr").ToString();
            #endregion
            // Set here so the service is configured before any caller can reach it.
            daoService.SetDALConnectionString(strConn);
            paramList = new EMParameterList();
        }

    }
}
