/*
 * Gathers a logged-in user's identity into a small XML document. The public Load runs the private
 * Load, which reads the user's department row and first post ID. It writes them as DeptCode,
 * CurrentUser, UpDeptCode, UpUserCode and PositionID under a UserInfo element. The remaining
 * loaders fetch the user's rows from three per-user tables through a DataServer keyed on UserID.
 * Both private queries reuse the inherited paraList, clearing it first.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 登录用户信息数据获取类
    /// </summary>
    class LoginUserInfoServer : DataAccessBase
    {
        // 数据服务类
        private DataServer dataServer;

        /// <summary>
        /// 构造函数，初始化变量
        /// </summary>
        public LoginUserInfoServer()
        {
            this.dataServer = new DataServer();
        }

        /// <summary>
        /// 加载登录用户的部门信息(新)
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="dataXml">数据XML</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>数据获取是否成功</returns>
        public bool Load(string userId, out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Any failure inside, including a user with no department row, is logged and
                // reported as false along with the message.
                this.Load(userId, out dataXml);
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }

            return success;
        }

        private void Load(string userID, out string dataXml)
        {
            dataXml = string.Empty;
            #region  部门表信息 DeptCode UpDeptCode UpUserCode PositionID

            string deptXml = GetDeptMessage(userID);

            XmlDocument deptDoc = new XmlDocument();
            // GetDeptMessage returns an empty string when no row joins, and LoadXml on empty text
            // throws, which the public Load turns into a false result.
            deptDoc.LoadXml(deptXml);
            string deptCode = XmlOperator.GetInnerText(deptDoc, "部门编号");
            string upDeptCode = XmlOperator.GetInnerText(deptDoc, "上级部门编号");
            string upUserCode = XmlOperator.GetInnerText(deptDoc, "上级员工编号");

            string strPostID = GetPostID(userID);

            #endregion

            XmlDocument doc = new XmlDocument();

            XmlOperator.CreateUtf8XmlDeclaration(doc);

            XmlElement root = doc.CreateElement("UserInfo");
            // UserInfo is appended under doc.DocumentElement, so it depends on
            // CreateUtf8XmlDeclaration having created a root element, and ends up nested inside
            // that root.
            doc.DocumentElement.AppendChild(root);

            // DeptCode, UpDeptCode and CurrentUser are the same element names that
            // DataServer.GetCreateSearchSql reads from its request document.
            XmlOperator.AddXmlElement(doc, root, "DeptCode", deptCode);//部门编号
            XmlOperator.AddXmlElement(doc, root, "CurrentUser", userID);//员工编号
            XmlOperator.AddXmlElement(doc, root, "UpDeptCode", upDeptCode);//所属部门
            XmlOperator.AddXmlElement(doc, root, "UpUserCode", upUserCode);//上级员工编号
            XmlOperator.AddXmlElement(doc, root, "PositionID", strPostID);//岗位编号

            dataXml = doc.OuterXml;
            return;
        }

        private string GetPostID(string userID)
        {
            string strPostID=string.Empty;
            string sql = SqlUtil.GetSelSql("岗位编号,岗位名称", "员工视图", "员工编号=@userID");
            paraList.Clear();
            paraList.Add("@userID", userID);

            DataSet ds = dataAccessIntf.GetDBDataSet(sql, paraList);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // 岗位编号 may hold several comma-separated IDs and only the first is kept, e.g.
                // "12,30" gives "12"; no employee row gives an empty string.
                string[] postIDs = (ds.Tables[0].Rows[0]["岗位编号"]).ToString().Split(',');
                strPostID = postIDs[0].ToString();
            }
            return strPostID;
        }

        private string GetDeptMessage(string userID)
        {
            // Joins employee to department on 部门编号, so the department table's columns, including
            // 上级部门编号, come back with the employee's 上级员工编号.
            string sql = SqlUtil.GetSelSql("员工表.员工编号,员工表.部门编号,员工表.姓名,员工表.上级员工编号,部门表.*", "员工表,部门表", "员工表.部门编号=部门表.部门编号 and 员工表.员工编号=@userId");
            paraList.Clear();
            paraList.Add("@userId", userID);

            DataSet ds = dataAccessIntf.GetDBDataSet(sql, paraList);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DSXmlConvertor.GetXmlFromDS(ds);
            }
            return "";
        }

        /// <summary>
        /// 加载用户权限
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="dataXml">数据XML</param>
        /// <returns>加载是否成功</returns>
        public bool LoadPopedomOperate(string userId, out string dataXml, out string errMsg)
        {
            // Each of these loaders returns, as XML, every row of its table whose UserID equals
            // userId, using DataServer's success flag and error handling.
            return dataServer.GetTableDataXml("PopedomOperate", "UserID", userId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 加载用户个性化设置
        /// </summary>
        /// <param name="userId">用户标识</param>
        /// <param name="dataXml">数据XML</param>
        /// <returns>加载是否成功</returns>
        public bool LoadSysEMPersonalityConfig(string userId, out string dataXml, out string errMsg)
        {
            return dataServer.GetTableDataXml("SysEMPersonalityConfig", "UserID", userId, out dataXml, out errMsg);
        }

        // 加载用户的查找个性化
        public bool LoadEMSearchPersonalityConfig(string userId, out string dataXml, out string errMsg)
        {
            return dataServer.GetTableDataXml("EMSearchPersonalityConfig", "UserID", userId, out dataXml, out errMsg);
        }
    }
}
