/*
 * Report endpoint built on AccessROServer. Field captions come from GetGridDataServer(); all other
 * calls go to ReportService(), with arguments forwarded in the same order. The print methods
 * return void, so a caller learns about failure only through strErrMsg and gets report data only
 * through strReportDataXml. b_IsZip and reporttype are not interpreted here; they are passed
 * straight to the report service.
 */
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace MinoLix.EMReport
{
    public class EMReportServer : AccessROServer
    {
          public EMReportServer()
        {
        }

      /// <summary>
        /// 获取报表模板数据
        /// </summary>
        public bool GetAssRptTemplateData(int funcode, string positionid,string stype,out string strdataXml, out string errMsg)
        {
            // The second argument is always true from this method, so callers here cannot choose
            // false.
            return ReportService().GetAssRptTemplateData(funcode,true, positionid,stype,out strdataXml,out errMsg);
        }
      
        /// <summary>
        /// 获取系统定义的数据字段显示名称
        /// </summary>
          public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
          {
              // Captions are looked up by table name and language, through the grid data server
              // rather than the report service.
              return GetGridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);
          }

        #region 非EMGrid-报表
         /// <summary>
        /// 自由报表打印
        /// </summary>
        /// <param name="strXml">各种查询语句</param>
        /// <param name="b_IsZip">传过来的参数是否经过压缩</param>
        /// <param name="reporttype">报表类型 1建设2环保3通用</param>
        /// <param name="strReportDataXml">压缩出来的参数 如果需要</param>
        /// <param name="strErrMsg">报错信息</param>
         public void OpenBSFreeWFRep(string strXml,bool b_IsZip, int reporttype, out string strReportDataXml, out string strErrMsg)
        {
            ReportService().OpenBSFreeWFRep(strXml, b_IsZip, reporttype, out strReportDataXml, out strErrMsg);
        }
         /// <summary>
         /// 流程查询的打印
         /// </summary>
         /// <param name="strXml">查询语句等</param>
         /// <param name="b_IsZip">是否压缩</param>
         /// <param name="strGUID">查询记住的GUID值</param>
         /// <param name="reporttype">1建设2环保3通用</param>
         /// <param name="strReportDataXml">压缩后值</param>
         /// <param name="strErrMsg">错误信息</param>
         public void OpenBSDataControllerRep(string strXml, bool b_IsZip, string strGUID,int reporttype, out string strReportDataXml, out string strErrMsg)
         {
             // Of the print methods, only this one forwards strGUID, which is placed between
             // b_IsZip and reporttype to match the service's parameter order.
             ReportService().OpenBSDataControllerRep(strXml, b_IsZip, strGUID, reporttype,out strReportDataXml, out strErrMsg);
         }
        /// <summary>
        /// 数据查询打印接口
        /// </summary>
         public void OpenBSDataVindicatorRep(string strXml, bool b_IsZip, int reporttype, out string strReportDataXml, out string strErrMsg)
        {
            // Same argument shape as the free report print, but routed to the data-query report
            // method.
            ReportService().OpenBSDataVindicatorRep(strXml, b_IsZip, reporttype,out strReportDataXml, out strErrMsg);
        }
        /// <summary>
        /// 固定报表的打印接口
        /// </summary>
        /// <param name="strXml">查询标记语句</param>
        /// <param name="strFlowCode">流程编号</param>
        /// <param name="b_IsZip">是否能压缩</param>
        /// <param name="reporttype">报表类型 1建设2环保3通用</param>
        /// <param name="strReportDataXml">压缩后的值</param>
        /// <param name="strErrMsg">错误信息</param>
         public void OpenBSFixedWFRep(string strXml, string strFlowCode, bool b_IsZip, int reporttype, out string strReportDataXml, out string strErrMsg)
        {
            // strFlowCode sits between strXml and b_IsZip, matching the service's parameter order.
            ReportService().OpenBSFixedWFRep(strXml, strFlowCode, b_IsZip, reporttype, out strReportDataXml, out strErrMsg);
        }
        #endregion
    }
}
