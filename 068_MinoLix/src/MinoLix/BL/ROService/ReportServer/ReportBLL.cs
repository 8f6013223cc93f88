using System;
using System.Web;

using FastReport;
using FastReport.Web;

using MinoLix.frameworkCommon.DAL;

using MinoLix.Common.EmException;

using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Net.Mail;

using MinoLix.DataBaseClient;


namespace MinoLix.BL.ROService.ReportServer
{
    /// <summary>
    /// ReportService 的摘要说明
    /// </summary>
    // This interface is implemented by both the Server and (optionally) by the Client
    // It is highly recommended that you actually write all your Service in this interface
    // you can create additional interface, as required, but ideally there should
    // only be one

    [RemObjects.SDK.ServiceContract(Name = "ReportService", Version = "1.0.0.0")]
      [
      EMServerType(ConstValue.SERVERTYPEROOT),
      EMChannel(ConstValue.MESSAGEFORMAT, ConstValue.CM_BEST)
      ]
    public interface IReportService
    {
        bool OpenBSDataControllerRep(string userAndTempIDXml, bool AZip, string guid, int reportType, out string PORepStr, out string POerror);

        bool OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror);


        /// <summary>
        /// 自由流程报表服务
        /// </summary>
        /// <param name="userAndTempIDXml"></param>
        /// <param name="AZip"></param>
        /// <param name="reportType"></param>
        /// <param name="PORepStr"></param>
        /// <param name="POerror"></param>
        /// <returns></returns>
        bool OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror);

        /// <summary>
        /// 固定流程报表服务
        /// </summary>
        /// <param name="userAndTempIDXml"></param>
        /// <param name="AFixWFID"></param>
        /// <param name="AZip"></param>
        /// <param name="reportType"></param>
        /// <param name="PORepStr"></param>
        /// <param name="POerror"></param>
        /// <returns></returns>
        bool OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int reportType, out string PORepStr, out string POerror);

        /// <summary>
        /// 通过功能ID得到与之关联的报表模板数据集合
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="comUseRpt">是否公用报表</param>
        /// <param name="positionID">职位ID</param>
        /// <param name="type"> 1 一般 2 联查</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID, string type, out string dataXml, out string errorMsg);
    }

    /// <summary>
    /// // Summary:
    ///     The report service
    /// </summary>
    public class ReportService_Proxy : RemObjects.SDK.Proxy, IReportService
    {
        #region explicit constructors

        /// <summary>
        /// Client proxy for the report service; every method follows the init, write, finalize,
        /// dispatch, read and clear sequence.
        /// </summary>
        public ReportService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public ReportService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ReportService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ReportService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        #endregion

        protected override string __GetInterfaceName()
        {
            return "ReportService";
        }

        #region methods

        /// <summary>
        /// 业务审计数据采集统计 生成报表数据集
        /// </summary>
        /// <param name="userAndTempIDXml">客户端传递过来的参数</param>
        /// <param name="AZip">是否压缩返回的报表参数数据集</param>
        ///  <param name="guid">列表中 选中行的业务ID 进行筛选
        /// </param>
        /// <param name="reportType">
        /// 报表类型
        /// htm
        /// print
        /// xls
        /// csv
        /// doc
        /// </param>
        /// <param name="PORepStr">返回客户端 报表模板信息字符串，报表头和报表显示数据集数据</param>
        /// <param name="POerror">错误信息</param>
        /// <returns>执行成功或失败</returns>
        public virtual bool OpenBSDataControllerRep(string userAndTempIDXml, bool AZip, string guid, int reportType, out string PORepStr, out string POerror) 	{
            // Calls are routed to the "ReportService" group using the active interface name.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSDataControllerRep");
            
            // The XML argument is sent as UTF-8 while the other strings go as ANSI, so non-ANSI
            // text survives only in this field.
            this.__Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);
            // AZip asks the server to compress the returned report data.
            this.__Message.WriteBoolean("AZip", AZip);
            this.__Message.WriteAnsiString("guid", guid);
            this.__Message.WriteInt32("reportType", reportType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // Responses are read in the order Result, PORepStr, POerror; PORepStr is only
            // meaningful when Result is true.
            bool vResult = this.__Message.ReadBoolean("Result");
            PORepStr = this.__Message.ReadAnsiString("PORepStr");
            POerror = this.__Message.ReadAnsiString("POerror");
            this.__Message.Clear();
            return vResult;
        }

        /// <summary>
        /// 业务审计数据采集统计 生成报表数据集
        /// </summary>
        /// <param name="userAndTempIDXml">客户端传递过来的参数</param>
        /// <param name="AZip">是否压缩返回的报表参数数据集</param>
        /// <param name="reportType">
        /// 报表类型
        /// htm
        /// print
        /// xls
        /// csv
        /// doc
        /// </param>
        /// <param name="PORepStr">返回客户端 报表模板信息字符串，报表头和报表显示数据集数据</param>
        /// <param name="POerror">错误信息</param>
        /// <returns>执行成功或失败</returns>
        public virtual bool OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip,  int reportType, out string PORepStr, out string POerror) 	{
            // Same as OpenBSDataControllerRep but without the guid row filter.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSDataVindicatorRep");
            
            this.__Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);
            this.__Message.WriteBoolean("AZip", AZip);
            this.__Message.WriteInt32("reportType", reportType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool vResult = this.__Message.ReadBoolean("Result");
            PORepStr = this.__Message.ReadAnsiString("PORepStr");
            POerror = this.__Message.ReadAnsiString("POerror");
            this.__Message.Clear();
            return vResult;
        }

        /// <summary>
        /// 自由流程报表服务
        /// </summary>
        /// <param name="userAndTempIDXml">客户端传递过来的参数</param>
        /// <param name="AZip">是否压缩返回的报表参数数据集</param>
        /// <param name="reportType">
        /// 报表类型
        /// htm
        /// print
        /// xls
        /// csv
        /// doc
        /// </param>
        /// <param name="PORepStr">返回客户端 报表模板信息字符串，报表头和报表显示数据集数据</param>
        /// <param name="POerror">错误信息</param>
        /// <returns>执行成功或失败</returns>
        public virtual bool OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror) 	{
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSFreeWFRep");
            
            this.__Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);
            this.__Message.WriteBoolean("AZip", AZip);
            this.__Message.WriteInt32("reportType", reportType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool vResult = this.__Message.ReadBoolean("Result");
            PORepStr = this.__Message.ReadAnsiString("PORepStr");
            POerror = this.__Message.ReadAnsiString("POerror");
            this.__Message.Clear();
            return vResult;
        }

        /// <summary>
        /// 固定流程报表服务
        /// </summary>
        /// <param name="userAndTempIDXml">客户端传递过来的参数</param>
        /// <param name="AFixWFID">固定流程模版的ID号</param>
        /// <param name="AZip">是否压缩返回的报表参数数据集</param>
        /// <param name="reportType">
        /// 报表类型
        /// htm
        /// print
        /// xls
        /// csv
        /// doc
        /// </param>
        /// <param name="PORepStr">返回客户端 报表模板信息字符串，报表头和报表显示数据集数据</param>
        /// <param name="POerror">错误信息</param>
        /// <returns>执行成功或失败</returns>
        public virtual bool OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int reportType, out string PORepStr, out string POerror) 	{
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSFixedWFRep");
            
            this.__Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);
            // AFixWFID is written before AZip, which matches the server's parameter order.
            this.__Message.WriteAnsiString("AFixWFID", AFixWFID);
            this.__Message.WriteBoolean("AZip", AZip);
            this.__Message.WriteInt32("reportType", reportType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool vResult = this.__Message.ReadBoolean("Result");
            PORepStr = this.__Message.ReadAnsiString("PORepStr");
            POerror = this.__Message.ReadAnsiString("POerror");
            this.__Message.Clear();
            return vResult;
        }

        /// <summary>
        /// 通过功能ID得到与之关联的报表模板数据集合
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="comUseRpt">是否公用报表</param>
        /// <param name="positionID">职位ID</param>
        /// <param name="type"> 1 一般 2 联查</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID,string type, out string dataXml, out string errorMsg) 	{
            // type is a string code, "1" for normal and "2" for linked lookup, according to the
            // interface documentation.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "GetAssRptTemplateData");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteBoolean("comUseRpt", comUseRpt);
            this.__Message.WriteAnsiString("positionID", positionID);
            this.__Message.WriteAnsiString("type", type);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // The result is read under the name "result" in lower case, unlike the other methods'
            // "Result". The name must match the server's response field.
            bool result = this.__Message.ReadBoolean("result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errorMsg = this.__Message.ReadAnsiString("errorMsg");
            this.__Message.Clear();
            return result;
        }
        #endregion
    }
}
