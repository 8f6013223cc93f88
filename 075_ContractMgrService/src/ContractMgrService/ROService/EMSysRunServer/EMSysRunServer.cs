/*
 * Reads three system-wide settings for remote clients. The active workflow type and the
 * document-compare mode come from SysRunmodule, and the contract-management edition comes from
 * SysConstSetting. Each method runs one scalar query through the inherited dataAccessIntf. On
 * failure it logs the error, puts the message in errMsg and returns a default value, so callers
 * must check errMsg rather than the returned value to detect an error.
 */
using System;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.DataBaseClient;
using MinoLix.DataBaseClient.EMDataAccess;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.BL.ROService.Common;
using System.Data;

namespace ContractMgrService.ROService.EMSysRunServer
{
	/// <summary>
	/// Summary description for EMSysRunServer.
	/// </summary>
	[StandardClassFactory]
	[Service(Name = "EMSysRunServer", InvokerClass = typeof(EMSysRunServer_Invoker), ActivatorClass = typeof(EMSysRunServer_Activator))]
	public class EMSysRunServer : DataAccessBase,IEMSysRunServer
	{
		/// <summary>
		/// 构造函数
		/// </summary>
        public EMSysRunServer()
		{
        }



        /// <summary>
        /// 从系统配置表里获取系统所当前运行哪个工作流
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <returns>工作流类别</returns>
        public int GetEMWFType(out string errMsg)
        {
            int emwftype = 0;
            //组合sql
            string sql = "select EMWFTechType from SysRunmodule where EMWFEnable=1";
            try
            {
                // The cast needs the scalar to be a boxed int. Any other value, including null,
                // throws into the catch, and the method then returns 0.
                emwftype = (int)this.dataAccessIntf.ExecuteScalar(CommandType.Text, sql, null);
                errMsg = "";
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmLogger.Info("获取系统工作流类型出错：" + errMsg);
            }
            return emwftype;
        }

        /// <summary>
        /// 从系统配置表里获取当前系统所使用的客户端文档对比接口模式
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <returns>0是不使用对比接口，1是使用站点对比接口，2是使用员工个人对比接口</returns>
        public int GetWordCompareType(out string errMsg)
        {
            int wordCompareType = 0;
            //组合sql
            string sql = "select WordCompanyServer from SysRunmodule where WordCompanyServerEnable =1";
            try
            {
                // On failure this also returns 0, which is the same as the documented "no compare
                // interface" mode. Only a non-empty errMsg tells the two cases apart.
                wordCompareType = (int)this.dataAccessIntf.ExecuteScalar(CommandType.Text, sql, null);
                errMsg = "";
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmLogger.Info("获取系统文档对比接口出错：" + errMsg);
            }
            return wordCompareType;
        }

        /// <summary>
        /// 获取合同管理应用版本类型
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <returns>2为标准版；1为专业版</returns>
        public string GetContractApplicationEdition(out string errMsg)
        {
            string toolAbsRoute = "";
            //组合sql
            string sql = "select SessionValue from SysConstSetting where SessionName = '合同管理版本'";
            try
            {
                // ToString is called on the scalar directly, so a null result throws and the
                // method returns an empty string with the error text in errMsg.
                toolAbsRoute = this.dataAccessIntf.ExecuteScalar(CommandType.Text, sql, null).ToString();
                errMsg = "";
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmLogger.Info("获取合同管理应用版本出错：" + errMsg);
            }
            return toolAbsRoute;
        }
	}
}
