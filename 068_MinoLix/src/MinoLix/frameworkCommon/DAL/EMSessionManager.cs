/*
 * Adds, updates, deletes and reads session XML documents in the EMSession table, keyed by a GUID.
 * ManagerEMSessionXml does the work: it matches an operation name, ignoring case, to the private
 * SessionEditType enum. It then runs a parameterised statement through the inherited ParamList and
 * DataAccess. WriteEMSessionXML and ReadEMSessionXML are thin wrappers that choose that name from
 * a public enum value or fix it to the read case. Each path reports success as a bool and failure
 * text through an out parameter instead of throwing.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.GeneralService;

namespace MinoLix.frameworkCommon.DAL
{
    /// <summary>
    /// 系统对象管理EMSessionManager业务处理类
    /// </summary>
    public class EMSessionManager : DAOBase
    {
        /// <summary>
        /// 保存session文档枚举
        /// </summary>
        private enum SessionEditType
        {
            /// <summary>
            /// Member names are matched against the editType string ignoring case, so
            /// "AddSessionXML" from the wrappers resolves to AddSessionXml.
            /// </summary>
            AddSessionXml,
            DelSessionXml,
            EditSessionXml,
            GetSessionXml
        }

        /// <summary>
        /// 系统对象管理EMSessionManager构造函数
        /// </summary>
        public EMSessionManager()
        {


        }

        /// <summary>
        /// 管理session文档
        /// </summary>
        /// <param name="eMGnid">会话GUID</param>
        /// <param name="sessionXmlValue">session文档</param>
        /// <param name="editType">操作类型</param>
        /// <param name="errorInfo">错误信息</param>
        /// <param name="outSessionXml">返回值</param>
        /// <returns>成功/失败</returns>
        public bool ManagerEMSessionXml(string eMGnid, string sessionXmlValue, string editType, out string errorInfo, out string outSessionXml)
        {
            bool result = false;
            // Both out values are set before the try, so the caller gets defined strings even when
            // an exception is caught.
            errorInfo = "";
            outSessionXml = "";


            try
            {

                // Enum.Parse throws ArgumentException for a name that matches no member, for
                // example "Copy". The catch below turns that into a false result with an error
                // message.
                SessionEditType eMSessionManagerType = (SessionEditType)Enum.Parse(typeof(SessionEditType), editType, true);

                switch (eMSessionManagerType)
                {
                    case SessionEditType.AddSessionXml:
                        // The timestamp is stored as the text of DateTime.Now.ToString(), so it
                        // follows the server's local time and current culture format.
                        DateTime dtAdd = System.DateTime.Now;
                        string CreateTimeAdd = dtAdd.ToString();
                        string AddSql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@EMSessionXML,@CreateTime");
                        // ParamList is inherited state shared by every statement. It is cleared
                        // before each one so parameters from an earlier call are not carried over.
                        ParamList.Clear();
                        ParamList.Add("@GUID", eMGnid);
                        ParamList.Add("@EMSessionXML", sessionXmlValue);
                        ParamList.Add("@CreateTime", CreateTimeAdd);
                        DataAccess.ExecuteNonQuery(CommandType.Text, AddSql, ParamList);
                        result = true;
                        break;
                    case SessionEditType.DelSessionXml:
                        string DelSql = SqlUtil.GetDelsql("EMSession", "GUID=@GUID");
                        ParamList.Clear();
                        ParamList.Add("@GUID", eMGnid);
                        // The number of affected rows is not checked, so deleting a GUID that has
                        // no row still ends as success.
                        DataAccess.ExecuteNonQuery(CommandType.Text, DelSql, ParamList);
                        break;
                    case SessionEditType.EditSessionXml:
                        DateTime dtEdit = System.DateTime.Now;
                        string CreateTimeEdit = dtEdit.ToString();
                        // CreateTime is overwritten on every edit, so afterwards it holds the time
                        // of the last write.
                        string EditSql = SqlUtil.GetUpdatesql("EMSession", "EMSessionXML=@EMSessionXML,CreateTime=@CreateTime", "GUID=@GUID");
                        ParamList.Clear();
                        ParamList.Add("@EMSessionXML", sessionXmlValue);
                        ParamList.Add("@GUID", eMGnid);
                        ParamList.Add("@CreateTime", CreateTimeEdit);
                        DataAccess.ExecuteNonQuery(CommandType.Text, EditSql, ParamList);
                        break;
                    case SessionEditType.GetSessionXml:
                        DataSet ds = new DataSet();
                        string GetSql = SqlUtil.GetSelSql("EMSessionXML", "EMSession", "GUID=@GUID");
                        ParamList.Clear();
                        ParamList.Add("@GUID", eMGnid);
                        ds = DataAccess.GetDBDataSet(GetSql, ParamList);

                        // When no row matches, the method still returns true. Only the empty
                        // outSessionXml and the errorInfo text show that nothing was found.
                        if (DataSetUtil.IsEmptyRows(ds))
                        {
                            outSessionXml = "";
                            errorInfo = "没有可返回的数据!";
                        }
                        else
                        {
                            // Only the first row's EMSessionXML is returned; any further rows with
                            // the same GUID are ignored.
                            outSessionXml = ds.Tables[0].Rows[0]["EMSessionXML"].ToString();
                        }
                        break;

                    default:
                        break;
                }

                // Reached by every case that did not throw, including the read that found no row
                // and the default branch.
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // The exception does not propagate; text built from it by ExceptionHandler is
                // returned in errorInfo with a false result.
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// 写入Session文档
        /// </summary>
        /// <param name="EMGUID">会话GUID</param>
        /// <param name="SessionXMLValue">session文档</param>
        /// <param name="EditType">操作类型</param>
        /// <returns>成功/失败</returns>
        public virtual bool WriteEMSessionXML(string EMGUID, string SessionXMLValue, MinoLix.GeneralService.EMSessionManagerType EditType, out string ErrorInfo)
        {
            bool result = false;
            ErrorInfo = "";
            string outSessionXml = "";
            try
            {
                // Each listed public enum value is turned into the matching operation name. Any
                // other value goes to default and returns false with an empty ErrorInfo.
                switch (EditType)
                {
                    case EMSessionManagerType.AddSessionXML:
                        result = ManagerEMSessionXml(EMGUID, SessionXMLValue, "AddSessionXML", out ErrorInfo, out outSessionXml);
                        break;
                    case EMSessionManagerType.EditSessionXML:
                        result = ManagerEMSessionXml(EMGUID, SessionXMLValue, "EditSessionXML", out ErrorInfo, out outSessionXml);
                        break;
                    case EMSessionManagerType.DelSessionXML:
                        // SessionXMLValue is passed along for delete too, although the delete
                        // statement uses only the GUID.
                        result = ManagerEMSessionXml(EMGUID, SessionXMLValue, "DelSessionXML", out ErrorInfo, out outSessionXml);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // ManagerEMSessionXml catches its own exceptions, so this catch only covers
                // failures outside that call.
                result = false;
                ErrorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取Session文档
        /// </summary>
        /// <param name="EMGUID">会话GUID</param>
        /// <param name="ErrorInfo">错误消息</param>
        /// <param name="outSessionXML">session文档</param>
        /// <returns>成功/失败</returns>
        public virtual bool ReadEMSessionXML(string EMGUID, out string ErrorInfo, out string outSessionXML)
        {
            // An empty document string is passed because the read statement uses only the GUID.
            bool bRet = false;
            ErrorInfo = "";
            outSessionXML = "";
            try
            {
                // The inner call's result is returned as is; on failure the message is in
                // ErrorInfo.
                bRet = ManagerEMSessionXml(EMGUID, "", "GetSessionXML", out ErrorInfo, out outSessionXML);
            }
            catch (Exception ex)
            {
                bRet = false;
                outSessionXML = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bRet;
        }
    }
}
