/*
 * Stores and manages file attachments for a source record in 附加文件表. Save and Modify read the file
 * bytes from EMTempImage by a temporary GUID, so the content must already be stored there before
 * either call. Save also reads the current user and FunCode from the EMSession XML. Reads and
 * deletes go through DataServer and DBUlity, and IsAllowModify decides whether a user may edit a
 * record using its ownership columns. On an exception, each method except GetFileType logs it,
 * returns false and puts the message in errMsg.
 */
namespace ContractMgrService.ROService.FileServer
{
    using ContractMgrService.ROService.BusinessCooperation;
    using ContractMgrService.ROService.Common;
    using MinoLix.AutoCodeRule;
    using MinoLix.Common.EmException;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Xml;

    internal class AppendFileServer : DataAccessBase
    {
        /// <summary>
        /// Inserts one attachment row. The new 编号 comes from AutoCodeBuilder, and 功能编号 and 来源类型
        /// come from the session's FunCode and its sysModuleList name. Both 责任人 and 录入人编号 get the
        /// session's CurrentUser. The method returns true when the adapter update returns any count
        /// other than -1.
        /// </summary>
        public bool Save(string sourceID, string GUID, string fileName, string fileType, string fileSubject, string author, string comment, string tempGUID, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                DBUlity ulity2 = new DBUlity();
                // These are the content bytes stored under tempGUID; the GUID parameter is the
                // session key, not a file key.
                byte[] fileAccordId = ulity2.GetFieldAccordId<byte[], string>("GUID", tempGUID, "EMTempImage", "ImageField");
                string xmlString = ulity2.GetFieldAccordId<string, string>("GUID", GUID, "EMSession", "EMSessionXML");
                XmlDocument xmlDoc = XmlOperator.Load(xmlString);
                string str2 = XmlOperator.GetInnerText(xmlDoc, "CurrentUser");
                // int.Parse throws when FunCode is missing or not numeric, and the catch turns
                // that into a false result.
                int funCode = int.Parse(XmlOperator.GetInnerText(xmlDoc, "FunCode"));
                string str3 = ulity2.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
                SqlDataAdapter da = (SqlDataAdapter)base.dataAccessIntf.GetDBDataAdapter();
                // The condition 1<>1 never matches, so Fill loads the table's columns and no rows,
                // which gives NewRow the right schema.
                string selSql = SqlUtil.GetSelSql("*", "附加文件表", "1<>1");
                da.SelectCommand = new SqlCommand(selSql, (SqlConnection)base.dataAccessIntf.GetDbConn());
                DataSet dataSet = new DataSet();
                // The SqlCommandBuilder makes the adapter generate the INSERT that da.Update runs
                // for the added row.
                new SqlCommandBuilder(da);
                da.Fill(dataSet);
                AutoCodeBuilder builder = new AutoCodeBuilder();
                builder.DataBaseInf = base.dataAccessIntf;
                DataRow row = dataSet.Tables[0].NewRow();
                string primaryKey = string.Empty;
                // DataBaseInf must be set first, because CreateNewCode uses it to produce the next
                // 编号.
                builder.CreateNewCode("附加文件表", "编号", out primaryKey);
                // Blank optional text becomes null, so no empty strings are written to these
                // columns.
                fileType = (fileType == "") ? null : fileType;
                if (string.IsNullOrEmpty(fileSubject))
                {
                    fileSubject = null;
                }
                if (string.IsNullOrEmpty(author))
                {
                    author = null;
                }
                if (string.IsNullOrEmpty(comment))
                {
                    comment = null;
                }
                row["编号"] = primaryKey;
                row["文件名称"] = fileName;
                row["文件作者"] = author;
                row["文件类别"] = fileType;
                row["文件主题"] = fileSubject;
                row["责任人"] = str2;
                row["登记日期"] = DateTime.Now.ToShortDateString();
                row["来源编号"] = sourceID;
                row["功能编号"] = funCode;
                row["来源类型"] = str3;
                row["修改日期"] = DateTime.Now.ToShortDateString();
                row["录入人编号"] = str2;
                row["备注"] = comment;
                row["文件内容"] = fileAccordId;
                dataSet.Tables[0].Rows.Add(row);
                int num2 = da.Update(dataSet);
                flag = num2 != -1;
            }
            catch (Exception exception)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(exception);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Updates an attachment's descriptive fields for the row whose 编号 equals the GUID
        /// argument. The file bytes are replaced only when tempGUID is non-empty; otherwise the
        /// stored 文件内容 is kept. If the count is zero, for example when no row has that 编号, it
        /// returns false with an empty errMsg.
        /// </summary>
        public bool Modify(string GUID, string fileName, string fileType, string fileSubject, string author, string comment, string tempGUID, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                DBUlity ulity = new DBUlity();
                string updatesql = string.Empty;
                // paraList is an instance field shared with IsAllowModify, so it is cleared before
                // this call adds its parameters.
                base.paraList.Clear();
                base.paraList.Add("@编号", GUID);
                base.paraList.Add("@文件名称", fileName);
                base.paraList.Add("@文件类别", fileType);
                base.paraList.Add("@文件主题", fileSubject);
                base.paraList.Add("@文件作者", author);
                base.paraList.Add("@备注", comment);
                if (!string.IsNullOrEmpty(tempGUID))
                {
                    byte[] fieldAccordId = ulity.GetFieldAccordId<byte[], string>("GUID", tempGUID, "EMTempImage", "ImageField");
                    base.paraList.Add("@文件内容", fieldAccordId);
                    updatesql = SqlUtil.GetUpdatesql("附加文件表", "文件名称=@文件名称,文件类别=@文件类别,文件主题=@文件主题,文件作者=@文件作者,备注=@备注,文件内容=@文件内容", "编号=@编号");
                }
                else
                {
                    updatesql = SqlUtil.GetUpdatesql("附加文件表", "文件名称=@文件名称,文件类别=@文件类别,文件主题=@文件主题,文件作者=@文件作者,备注=@备注", "编号=@编号");
                }
                int num = -1;
                num = base.dataAccessIntf.ExecuteNonQuery(CommandType.Text, updatesql, base.paraList);
                flag = num != 0;
            }
            catch (Exception exception)
            {
                flag = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(exception);
            }
            return flag;
        }

        /// <summary>
        /// Reads the file-type list from 文件类别表, passing "1" as both key field and key value. There
        /// is no try/catch, so an exception from DataServer reaches the caller.
        /// </summary>
        public bool GetFileType(out string dataXml, out string errMsg)
        {
            DataServer server = new DataServer();
            return server.GetKeyDataXml("文件类别", "文件类别表", "1", "1", out dataXml, out errMsg);
        }

        public bool GetFileInfo(string ID, out string dataXml, out string errMsg)
        {
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                DataServer server = new DataServer();
                flag = server.GetKeyDataXml("编号,文件名称,文件类别,文件主题,文件作者,备注", "附加文件表", "编号", ID, out dataXml, out errMsg);
            }
            catch (Exception exception)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(exception);
                flag = false;
            }
            return flag;
        }

        public bool Delete(string ID, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                DBUlity ulity = new DBUlity();
                // Returns true only for a nonzero delete count, so an ID that matches no row gives
                // false with an empty errMsg.
                flag = ulity.DeleteRecordAccordPrimaryKey<string>("编号", ID, "附加文件表") != 0;
            }
            catch (Exception exception)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(exception);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns the attachments for sourceID from 附加文件视图 as XML with schema, together with the
        /// FunCode read from the session identified by GUID.
        /// </summary>
        public bool GetFiles(string GUID, string sourceID, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                DBUlity ulity = new DBUlity();
                string xmlString = string.Empty;
                xmlString = ulity.GetFieldAccordId<string, string>("GUID", GUID, "EMSession", "EMSessionXML");
                XmlDocument xmlDoc = XmlOperator.Load(xmlString);
                int funCode = int.Parse(XmlOperator.GetInnerText(xmlDoc, "FunCode"));
                dataXml = ulity.GetDataSetXMLWithSchema(sourceID, funCode, "附加文件视图", "编号,文件名称,文件作者,文件类别,文件主题,责任人,登记日期,备注");
                flag = true;
            }
            catch (Exception exception)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(exception);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// The return value says only whether the check ran; the decision itself is in isAllow.
        /// </summary>
        public bool IsAllowModify(int funId, string sourceID, string currentUserID, out bool isAllow, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            isAllow = false;
            try
            {
                base.paraList.Clear();
                MinoLix.DataCache.DataCacheFactory factory = new MinoLix.DataCache.DataCacheFactory();
                // funId picks the module in the cached SysModuleList. The module supplies the
                // table and key column to query, so this one check works across modules.
                MinoLix.EMData.SysModuleList list = factory.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                string dataTableName = list.DataTableName;
                string keyFieldName = list.KeyFieldName;
                base.paraList.Add("@userID", currentUserID);
                base.paraList.Add("@" + keyFieldName, sourceID);
                // Example: user U and source S count the rows with key S where U is 责任人 or 录入人编号.
                // A count of 0 leaves isAllow false unless U is exactly "Admin", compared
                // case-sensitively.
                string selSql = SqlUtil.GetSelSql("COUNT(*)", dataTableName, "(责任人=@userID OR 录入人编号=@userID) AND " + keyFieldName + "=@" + keyFieldName);
                int count = int.Parse(base.dataAccessIntf.ExecuteScalar(CommandType.Text, selSql, base.paraList).ToString());
                if (count <= 0)
                {
                    isAllow = currentUserID.Equals("Admin");
                }
                else
                {
                    isAllow = true;
                }
                flag = true;
            }
            catch (Exception exception)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(exception);
                flag = false;
            }
            return flag;
        }
    }
}
