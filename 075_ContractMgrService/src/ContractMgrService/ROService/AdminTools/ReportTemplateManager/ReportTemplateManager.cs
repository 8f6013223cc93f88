/*
 * Reads and deletes rows of the SysReportTemplate table using the SQL text, parameter list and
 * data-access object inherited from DataAccessBase. Both methods return true or false and report
 * an exception through errMsg, which holds the message that ExceptionHandler logs.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;


namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager
{
    class ReportTemplateManager:DataAccessBase
    {
        /// <summary>
        /// 获取报表模板链接表数据
        /// </summary>
        public bool GetReportTemplateInfo(out string outXml, out string errMsg)
        {
            bool result = false;
            outXml = "";
            errMsg = "";
            try
            {
                strSql = SqlUtil.GetSelSql("编号,功能编号,类型,模板名称,审核标志,页面名称,属于常用报表,序号,岗位编号列表", "SysReportTemplate", null);
                DataSet ds = dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);
                
                // The DataSet, fetched with its mapped schema, is serialized to XML for the
                // caller.
                outXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 根据编号删除报表模板链接表中的数据
        /// </summary>
        public bool DelReportTempInfoByID(string ID, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                strSql = SqlUtil.GetDelsql("SysReportTemplate", "编号=@ID");
                // The shared parameter list is cleared first so that only @ID is bound for this
                // delete.
                paraList.Clear();
                paraList.Add("@ID",ID);

                int count = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                // If no rows are affected, for example because the ID matches nothing, result
                // stays false and errMsg stays empty. A caller can use that empty errMsg to tell
                // this case apart from an exception.
                if (count > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
   }
}
