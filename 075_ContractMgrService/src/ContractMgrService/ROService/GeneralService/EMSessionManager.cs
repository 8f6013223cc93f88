/*
 * Reads, inserts, updates or deletes a session XML record in the EMSession table, keyed by a GUID,
 * according to a text command. The command string is parsed into a private enum, each branch
 * rebuilds the shared parameter list and runs one SQL statement through the inherited data access
 * object, and any exception becomes a false result with a logged message.
 */
using System;
using ContractMgrService.ROService.Common;
using MinoLix.Util;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.GeneralService
{
    /// <summary>
    /// 会话管理类
    /// </summary>
    class EMSessionManager : DataAccessBase
    {
        /// <summary>
        /// The member names are the accepted command texts; matching ignores case, so
        /// "getsessionxml" selects GetSessionXml.
        /// </summary>
        private enum SessionEditType
        {
            AddSessionXml,
            DelSessionXml,
            EditSessionXml,
            GetSessionXml
            }

        public bool ManagerEMSessionXml(string eMGnid, string sessionXmlValue, string editType, out string errorInfo, out string outSessionXml)
        {
            bool result = false;
            errorInfo = string.Empty;
            outSessionXml = string.Empty;
            try
            {
                // An unknown name throws ArgumentException, which is caught below and returned as
                // false; a numeric string also parses, so "1" selects DelSessionXml by its
                // declaration position.
                SessionEditType et=(SessionEditType)Enum.Parse(typeof(SessionEditType),editType,true);
                switch (et)
                { 
                    case SessionEditType.AddSessionXml://增加
                        // The timestamp is stored as text in the server's current culture format.
                        string createTime = DateTime.Now.ToString();
                        string sql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@EMSessionXML,@CreateTime");
                        // paraList is inherited and shared across calls, so it is cleared before
                        // each statement to keep parameters from an earlier query out of this one.
                        paraList.Clear();
                        paraList.Add("@GUID", eMGnid);
                        paraList.Add("@EMSessionXML", sessionXmlValue);
                        paraList.Add("@CreateTime", createTime);
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                         result = true;
                        break;
                    case SessionEditType.DelSessionXml://删除
                        string delSql = SqlUtil.GetDelsql("EMSession", "GUID=@GUID");
                        paraList.Clear();
                        paraList.Add("@GUID", eMGnid);
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, delSql, paraList);
                        break;
                    case SessionEditType.EditSessionXml://编辑
                        string createTime1 = DateTime.Now.ToString();
                        string editsql = SqlUtil.GetUpdatesql("EMSession", "EMSessionXML=@EMSessionXML,CreateTime=@CreateTime", "GUID=@GUID");
                        paraList.Clear();
                        paraList.Add("@EMSessionXML", sessionXmlValue);
                        paraList.Add("@GUID", eMGnid);
                        paraList.Add("@CreateTime", createTime1);
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, editsql, paraList);
                        break;
                    case SessionEditType.GetSessionXml://得到
                        DataSet readDs = new DataSet();
                        string sql1 = SqlUtil.GetSelSql("EMSessionXML", "EMSession", "GUID=@GUID");
                        paraList.Clear();
                        paraList.Add("@GUID", eMGnid);
                        readDs = dataAccessIntf.GetDBDataSet(sql1, paraList);
                        // A missing row is not treated as failure: outSessionXml stays empty and
                        // errorInfo is filled, yet the method still returns true.
                        if (DataSetUtil.IsEmptyRows(readDs))
                        {
                            outSessionXml = string.Empty;
                            errorInfo = "没有可返回的数据!";
                        }
                        else
                        {
                            outSessionXml = readDs.Tables[0].Rows[0]["EMSessionXML"].ToString();
                        }
                        break; 
                }
                // Reached by every command that completes without an exception, so callers must
                // check errorInfo to tell a found session from an absent one.
                result = true;
            }
            catch (Exception e)
            {
                result = false;
                errorInfo = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return result;
        }
    }
}
