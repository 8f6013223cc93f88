/*
 * Wraps employee data access for callers that want XML text or plain names. The lookup methods
 * call a DAO, turn the resulting DataSet into XML with DSXmlConvertor, and report success through
 * a bool return plus out strings. On an exception they log it through ExceptionHandler and return
 * its message. The name methods instead read a DataSet loaded once by the id-list constructor and
 * filter it in memory on the 员工编号 column, returning an empty string instead of throwing.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.Remind;
using System.Security.Principal;
using MinoLix;
using MinoLix.Common.EmException;


namespace MinoLix.Biz.Employee
{
    public class EmpService : IEmpService
    {
        /// <summary>
        /// With the parameterless constructor this stays an empty DataSet with no tables, so name
        /// lookups on such an instance fail at Tables[0] and return an empty string.
        /// </summary>
        private DataSet dsEmp = new DataSet();

        public EmpService()
        { }

        public EmpService(string empIdList)
        {
            // Loads the employees once, so the two name methods only find ids that were in this
            // list.
            dsEmp = new EmployeeDAO().GetEmpInfoByIdList(empIdList);
        }

        /// <summary>
        /// 按照岗位ID获取员工信息
        /// 排除当前用户
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="PostID"></param>
        /// <param name="EmpInfo"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool GetEmpInfoByPostID(string userID, string PostID, out string EmpInfo, out string errorInfo)
        {
            EmpInfo = string.Empty;
            errorInfo = string.Empty;

            try
            {
                DataSet ds;
                ds = new EmployeeViewDAO().GetEmpInfoByPostId(PostID);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Delete only marks the current user's row here; AcceptChanges below then
                    // drops the marked rows, so the XML lists only the other holders of the post.
                    if (row["员工编号"].ToString() == userID)
                    {
                        row.Delete();
                    }
                }

                ds.AcceptChanges();
                EmpInfo = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception ex)
            {
                // The logged message goes back to the caller, and EmpInfo stays empty.
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }

        }

        /// <summary>
        /// 获取员工视图架构
        /// </summary>
        /// <param name="EmpViewSchema"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool GetEmpViewSchema(out string EmpViewSchema, out string errorInfo)
        {
            EmpViewSchema = string.Empty;
            errorInfo = string.Empty;

            try
            {
                DataSet dsEmpView = new EmployeeViewDAO().GetSchema();
                EmpViewSchema = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsEmpView);

                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }

        }
        /// <summary>
        /// 根据员工编号返回员工名称
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public string GetEmpNameById(string empId)
        {
            string empName = string.Empty;
            try
            {
                // Select returns every row whose 员工编号 matches; indexing [0] throws when none does,
                // and the catch turns that into an empty name after logging.
                empName = dsEmp.Tables[0].Select("员工编号='" + EscapeFilterValue(empId) + "'")[0]["姓名"].ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return empName;
        }

        /// <summary>
        /// 根据员工编号返回员工名称（多值）
        /// </summary>
        /// <param name="empIdList"></param>
        /// <returns></returns>
        public string GetEmpNameListByIdList(string empIdList)
        {
            string empNameList = string.Empty;
            try
            {
                // Ids are split on commas as given, without trimming, so "a, b" looks up " b";
                // each name is added with a trailing comma and the last one trimmed, so ids "a,b"
                // give "NameA,NameB," and then "NameA,NameB".
                foreach (string empId in empIdList.Split(','))
                {
                    empNameList += dsEmp.Tables[0].Select("员工编号='" + EscapeFilterValue(empId) + "'")[0]["姓名"].ToString()+",";
                }
                empNameList=empNameList.TrimEnd(',');
            }
            catch (Exception ex)
            {
                // If an id is not found, the loop stops there and the names already added are
                // returned still ending in a comma, because the trim is skipped.
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return empNameList;
        }

        /// <summary>
        /// 根据用户编号串（多值），获取审核时限
        /// </summary>
        /// <param name="userIDList"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetApproveTimeLimit(string userIDList, out string dataXml, out string errMsg)
        {
            try
            {
                // The DAO already returns a string here, so no DataSet conversion is done.
                dataXml = new EmployeeDAO().GetApproveTimeLimit(userIDList);
                errMsg = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                dataXml = string.Empty;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }

        }



        /// <summary>
        /// 根据岗位ID(多值)，返回员工信息(姓名，岗位名称，部门名称 ，员工类型，员工编号
        /// 主要基于消息提醒（此处会显示部门）
        /// </summary>
        /// <param name="PostIDList"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEmpByPostionID(string PostIDList, out string dataXml, out string errMsg)
        {
            try
            {
                EmployeeViewDAO _DAO = new EmployeeViewDAO();
                // The whole id list goes to the same DAO query GetEmpInfoByPostID uses, and the
                // current user is not removed.
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(_DAO.GetEmpInfoByPostId(PostIDList));
                errMsg = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                dataXml = string.Empty;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataColumn filter expression;
        /// null becomes an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

    }
}
