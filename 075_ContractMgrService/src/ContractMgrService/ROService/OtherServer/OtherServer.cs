/*
 * Copies a contract template's stored content into the EMTempImage table under a new GUID,
 * returning that GUID in outData and the template's file name in outFileName. The select and the
 * insert both use the parameter list and data access object inherited from DataAccessBase. Any
 * exception, including the one thrown when no template row matches, is logged through the
 * exception handler and returned in errMsg, and the method returns false.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace ContractMgrService.ROService.OtherServer
{
    class OtherServer:ROService.Common.DataAccessBase
    {
        public OtherServer()
        {
        }
        public bool SaveContractContent(string contractID, out string outData, out string outFileName, out string errMsg)
        {
            bool result = false;
            outFileName = string.Empty;
            outData = string.Empty;
            errMsg = string.Empty;

            try
            {
                string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("合同内容,文件名称", "合同模板表", "编号=@编号");

                // paraList is shared by both statements, so it is cleared before each use.
                paraList.Clear();
                paraList.Add("@编号", contractID);
                DataSet ds = dataAccessIntf.GetDBDataSet(selSql, paraList);

                outFileName = ds.Tables[0].Rows[0]["文件名称"].ToString();

                string insertSql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMTempImage", "GUID,ImageField,CreateTime", "@GUID,@ImageField,@CreateTime");

                paraList.Clear();
                // outData already holds the new GUID even if the insert then fails.
                outData = Guid.NewGuid().ToString();
                paraList.Add("@GUID", outData);
                paraList.Add("@ImageField", ds.Tables[0].Rows[0]["合同内容"]);
                paraList.Add("@CreateTime", System.DateTime.Now);

                // The method returns true only when the insert reports at least one affected row.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, insertSql, paraList) > 0)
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
