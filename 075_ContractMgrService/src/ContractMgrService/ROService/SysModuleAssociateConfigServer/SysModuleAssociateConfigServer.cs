/*
 * Maintains the links between system modules stored in SysModuleAssociateConfig and answers the
 * lookups that configuring them needs: enabled functions, menus, master-detail pairs, table
 * columns and existing links. Every database method builds SQL with SqlUtil, binds values in the
 * inherited paraList and runs the SQL through dataAccessIntf. It returns a bool, with rows in
 * dataXml through DSXmlConvertor and exception text in errMsg. Each link has a sequence number 序号.
 * AddRelationship appends after the highest one for a pair of functions, UpdateRelationSort
 * rewrites them from a caller's ordering, and the GetRelationBy queries return links in that
 * order.
 */
using System;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Xml;
namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
    public class SysModuleAssociateConfigServer:DataAccessBase
    {
        DataServer dataServer;
        public SysModuleAssociateConfigServer() {
            dataServer = new DataServer();
        }

        /// <summary>
        /// Turns a possibly dotted name into a bracket-quoted identifier so it can be spliced into
        /// SQL text, where a parameter cannot stand for a table name. Each dot-separated part is
        /// trimmed and stripped of one existing bracket pair, with its doubled ]] undone. It is
        /// then wrapped in brackets with every ] doubled. For example, dbo.[a]]b] becomes
        /// [dbo].[a]]b] and x]y becomes [x]]y], so already-quoted input is not quoted twice.
        /// </summary>
        private static string QuoteName(string name)
        {
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Expects XML whose first table has ID and sortID columns; each row sets 序号 to sortID on
        /// the link whose 编号 is ID. XML with no rows returns false with an empty errMsg, while a
        /// parse or update exception returns false with errMsg set.
        /// </summary>
        public virtual bool UpdateRelationSort(string sortedXml, out string errMsg)
        {

            bool result = false;
            errMsg = "";
            try
            {
                DataSet sortDataSet = DSXmlConvertor.GetDSFromXml(sortedXml);
                result = UpdateRelateSort(sortDataSet);

            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            

            return result;
        }

        private bool UpdateRelateSort(DataSet sortedXml)
        {
            bool isUpdate = false;
            string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("SysModuleAssociateConfig", "序号=@sortId", "编号=@Id");
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(sortedXml))
            {
                foreach (DataRow dr in sortedXml.Tables[0].Rows)
                {
                    paraList.Clear();
                    paraList.Add("@Id", dr["ID"]);
                    paraList.Add("@sortId", dr["sortID"]);
                    // Rows are written one statement at a time, and the changed-row count is
                    // ignored, so an ID matching no link still counts toward success.
                    this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                }
                isUpdate = true;
            }
            return isUpdate;
        }


        public virtual bool DeleteRelation(string relationshipId,out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("SysModuleAssociateConfig", "编号=@relationshipID");
                paraList.Clear();
                paraList.Add("@relationshipID", relationshipId);
                int resultNum = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // A relationshipId that matches no link deletes nothing and yields false with an
                // empty errMsg, which sets it apart from the error case.
                if (resultNum > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public virtual bool AddRelationship(string mainFunCode, string relationFunCode, string relationMode, string mainFieldName, string relationFieldName, string mainPageMode, string relationOperator, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // A duplicate is a link with the same main function, related function, page mode,
                // operator and mode. Field names are not part of the check, so a link differing
                // only in its field names is refused.
                string queryStringSelect = SqlUtil.GetSelSql("序号", "SysModuleAssociateConfig", "主功能编号=@MainGNID and 关联功能编号=@RelatingGNID and 主页面模式=@mainPageMode and 关联操作=@relationOperator and 关联模式=@relationMode");
                paraList.Clear();
                paraList.Add("@MainGNID", mainFunCode);
                paraList.Add("@RelatingGNID", relationFunCode);
                paraList.Add("@mainPageMode", mainPageMode);
                paraList.Add("@relationOperator", relationOperator);
                paraList.Add("@relationMode",relationMode);
                DataSet checkDs = this.dataAccessIntf.GetDBDataSet(queryStringSelect, paraList);  
                if(checkDs.Tables[0].Rows.Count>0)
                {
                    errMsg = "不能添加重复数据,请修改后再保存!";
                    // result is still false here, so a duplicate returns false with the message
                    // and nothing is inserted.
                    return result;
                }
                // ExecuteScalar returns only the first column of the first row, and rows are sorted
                // by 序号 descending. The new sequence number is therefore the highest 序号 plus
                // one, and the first link for a pair gets 0. For example, if the highest 序号 is 3,
                // the new link gets 4.
                queryStringSelect = SqlUtil.GetSelSql("序号", "SysModuleAssociateConfig", "主功能编号=@MainGNID and 关联功能编号=@RelatingGNID", "序号 desc");
                paraList.Clear();
                paraList.Add("@MainGNID", mainFunCode);
                paraList.Add("@RelatingGNID", relationFunCode);
                int sequenceId = 0;
                object numVal = dataAccessIntf.ExecuteScalar(System.Data.CommandType.Text, queryStringSelect, paraList);
                if (numVal != null)
                {
                    sequenceId = (int)numVal + 1;
                }
                // Columns and values are matched by position. relationFieldName goes to 关联字段名称,
                // mainFieldName goes to 主功能关联字段名称, and 子功能编号 is always stored as "0".
                string strSQL = SqlUtil.GetInsertsql("SysModuleAssociateConfig", "编号,序号,主功能编号,关联功能编号,关联模式,关联字段名称,主功能关联字段名称,主页面模式,关联操作,子功能编号", "@GUID, @sequenceID, @mainFunCode, @relationFunCode, @relationMode, @relationFieldName, @mainFieldName, @mainPageMode, @relationOperator, @childGNID");
                paraList.Clear();
                // A new GUID string becomes the link's 编号, the key that DeleteRelation,
                // GetRelationByID and UpdateRelationSort later match on.
                paraList.Add("@GUID", System.Guid.NewGuid().ToString());
                paraList.Add("@sequenceID", sequenceId);
                paraList.Add("@mainFunCode", mainFunCode);
                paraList.Add("@relationFunCode", relationFunCode);
                paraList.Add("@relationMode", relationMode);
                paraList.Add("@relationFieldName", relationFieldName);
                paraList.Add("@mainFieldName", mainFieldName);
                paraList.Add("@mainPageMode", mainPageMode);
                paraList.Add("@relationOperator", relationOperator);
                paraList.Add("@childGNID","0");
                int rowNumChanged = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSQL, paraList);
                // Success requires at least one inserted row; otherwise false is returned with an
                // empty errMsg.
                if(rowNumChanged>0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        public virtual bool GetRealtionshipFunName(string operatorMode, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Lists enabled functions whose 执行模式 is anything but '其它功能', each with its menu
                // name and menu position.
                string queryString = MinoLix.Util.Str.SqlUtil.GetSelSql("功能名称,功能编号,菜单名称,菜单项位置", "SysModuleList", " 执行模式<>'其它功能' and 启用=1");
                paraList.Clear();
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(queryString, paraList,SchemaType.Mapped));
                result = true;

            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool GetMenu(out string errMsg, out string dataXml)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // The always-true 1=1 filter returns every menu name in the table.
                string queryString = MinoLix.Util.Str.SqlUtil.GetSelSql("菜单名称", "EMsysMenuList", "1=1");
                DataSet ds = this.dataAccessIntf.GetDBDataSetWithSchema(queryString, paraList,SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;

            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool GetRelationAddFunName(out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Returns the same columns as GetRealtionshipFunName, narrowed to enabled
                // functions whose 执行模式 is '录入数据'.
                string queryString = MinoLix.Util.Str.SqlUtil.GetSelSql("功能名称,功能编号,菜单名称,菜单项位置", "SysModuleList", " 执行模式='录入数据' and 启用=1");
                paraList.Clear();
               dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(queryString, paraList,SchemaType.Mapped));
                 result = true;

            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);              
            }
            return result;
        }

        public virtual bool GetEMSysModuleDetailConfig(int mainFuncCode, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Returns every DetailTableGNID configured under the given master function.
                string quryString = MinoLix.Util.Str.SqlUtil.GetSelSql("DetailTableGNID", "EMSysModuleDetailConfig", "MasterTableGNID=@MasterTableGNID");
                paraList.Clear();
                paraList.Add("@MasterTableGNID", mainFuncCode);
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(quryString, paraList,SchemaType.Mapped));
                result = true;
            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public virtual bool GetTableSchema(string dataViewName, out string dataXml, out string errMsg)
        {

            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // The always-false 1<>1 filter returns no rows, so only the column layout of the
                // table or view reaches dataXml. The name is quoted by QuoteName because it is
                // spliced into the SQL text.
                string queryString = MinoLix.Util.Str.SqlUtil.GetSelSql("*", QuoteName(dataViewName), "1<>1");

                // The query has no parameters, so null is passed in place of paraList.
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(queryString, null,SchemaType.Mapped));
                result = true;
            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }



        internal bool GetRelationshipContent(string mainFuncCode, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // The two tables are joined in the WHERE clause, matching each link's 关联功能编号 to
                // 功能编号 to fetch the related function's name as 关联功能名称. Links whose related
                // function has no SysModuleList row are therefore left out. Sorting by 关联操作, then
                // 主页面模式, then 序号 groups links by operator and page mode and keeps each group in
                // sequence order.
                string queryString = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,主功能编号,关联功能编号,功能名称 as '关联功能名称',关联模式,关联字段名称,主功能关联字段名称,主页面模式,关联操作,序号", "SysModuleList,SysModuleAssociateConfig", "关联功能编号=功能编号 and 主功能编号=@MainFuncCode", "关联操作,主页面模式,序号");
                paraList.Clear();
                paraList.Add("@MainFuncCode", mainFuncCode);
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(queryString, paraList,SchemaType.Mapped));
                result = true;

            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool GetRelationByMode(int funId, int mainPageMode, string relateMode, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Uses the same column list as GetRelationshipContent, read from
                // SysModuleAssociateView and filtered by main function, page mode and 关联模式, in 序号
                // order.
                string seleSql = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,主功能编号,关联功能编号,功能名称 as '关联功能名称',关联模式,关联字段名称,主功能关联字段名称,主页面模式,关联操作,序号", 
                    "SysModuleAssociateView", "主功能编号=@mainFunId AND 主页面模式=@pageMode and 关联模式= @relateMode", "序号");
                paraList.Clear();
                paraList.Add("@mainFunId",funId);
                paraList.Add("@pageMode",mainPageMode);
                paraList.Add("@relateMode",relateMode);
                DataSet dateSet = dataAccessIntf.GetDBDataSet(seleSql,paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(dateSet);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool GetRelationByOperator(int mainFunId, int mainPageMode, int relateOperator, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Differs from GetRelationByMode only in filtering on 关联操作 instead of 关联模式, with
                // the operator bound as an int.
                string seleSql = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,主功能编号,关联功能编号,功能名称 as '关联功能名称',关联模式,关联字段名称,主功能关联字段名称,主页面模式,关联操作,序号", 
                    "SysModuleAssociateView", "主功能编号=@mainFunId AND 主页面模式=@pageMode and 关联操作=@relationOperator", "序号");
                paraList.Clear();
                paraList.Add("@mainFunId", mainFunId);
                paraList.Add("@pageMode", mainPageMode);
                paraList.Add("@relationOperator", relateOperator);
                DataSet dateSet = dataAccessIntf.GetDBDataSet(seleSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(dateSet);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        /// <summary>
        /// 判断主表是否关联过从表
        /// </summary>
        public bool GetMultiRefConfig(int masterTableGNID, int detailTableGNID, out string dataXml, out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            bool bSuccess = false;
            try
            {
                // Any returned row means the master and detail functions are already paired; no
                // rows means they are not.
                string strSQL = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@masterTableGNID and DetailTableGNID=@detailTableGNID");
                paraList.Clear();
                paraList.Add("@masterTableGNID", masterTableGNID);
                paraList.Add("@detailTableGNID", detailTableGNID);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSQL, this.paraList));
                bSuccess = true;
            }
            catch (Exception exc)
            {
                bSuccess = false;
                // Here and in GetRelationByID, errMsg takes the raw exception message instead of
                // going through ExceptionHandler.
                errMsg = exc.Message;
            }
            return bSuccess;
        }
        /// <summary>
        /// 根据配置ID获得配置信息
        /// </summary>
        /// <param name="ID">配置编号</param>
        /// <param name="dataXml">配置详细信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetRelationByID(string ID, out string dataXml, out string errMsg)
        {
            // Both paths assign dataXml and errMsg before returning, as out parameters require; an
            // unknown ID returns true with no rows.
            try {
                string seleSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "SysModuleAssociateView", "编号=@ID");
                paraList.Clear();
                paraList.Add("@ID", ID);
                DataSet dateSet = dataAccessIntf.GetDBDataSet(seleSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(dateSet);
                errMsg = "";
                return true;
            }
            catch(Exception ex)
            {
                errMsg = ex.Message;
                dataXml = "";
                return false;
            }
        }
    }
}
