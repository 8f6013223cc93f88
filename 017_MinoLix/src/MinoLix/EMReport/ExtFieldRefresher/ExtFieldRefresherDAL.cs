/*
 * Provides data access for extension fields. Each method builds a select with SqlUtil.GetSelSql,
 * clears the inherited ParamList, binds the filter value as a parameter and runs the query through
 * dataAccess. Table and field names are joined into the SQL text, while values travel as
 * parameters. The UI-control queries return the field configuration of a function id,
 * GetEMFieldValue and the methods built on it return one value, and GetDispExtFieldValueDS returns
 * several fields of one table for ExtFieldBLL.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System;
using MinoLix.EMReport.ExtFieldRefresher;
using MinoLix.Report.SysMoudleList;
using MinoLix.EMFastReportDataLib.DAL;
using MinoLix.DalraNix;
using MinoLix.DataBaseClient;


namespace MinoLix.EMReport.ExtFieldRefresher
{
    public class ExtFieldRefresherDAL : FRDataAccessBase
    {
        #region 取字段信息
        /// <summary>
        /// Selects all columns of viewName where keyFieldName equals the given value.
        /// </summary>
        public DataSet GetViewDS(string viewName, string keyFieldName, string keyFieldValue)
        {
            //从源表中取得被引用的key值
            string viewSql = SqlUtil.GetSelSql("*", viewName, keyFieldName + "=@keyFieldValue");
            ParamList.Clear();
            ParamList.Add("@keyFieldValue", keyFieldValue);
            return dataAccess.GetDBDataSet(viewSql, ParamList);
        }

        /// <summary>
        /// Fetches the stored FillFieldMapXML for a pair of functions. The initiating function goes
        /// in as DestGNID and the cited source function as SourceGNID, narrowed to the sponsor
        /// field.
        /// </summary>
        public DataSet GetMapConfigField(int citeSourceFunId, string initiateField, int initiateFunId)
        {
            string xmlSql = SqlUtil.GetSelSql("FillFieldMapXML", "EMModuleCiteFieldMapConfig", "DestGNID=@destGNID and SourceGNID=@sourceGNID and SponsorFieldName=@SponsorFieldName");
            ParamList.Clear();
            ParamList.Add("@destGNID", initiateFunId);
            ParamList.Add("@SourceGNID", citeSourceFunId);
            ParamList.Add("@SponsorFieldName", initiateField);
            return dataAccess.GetDBDataSet(xmlSql, ParamList);
        }

        /// <summary>
        /// 根据外键从EMx表中取得想要更新的字段
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="tableName"></param>
        /// <param name="linkField"></param>
        /// <param name="linkFieldValue"></param>
        /// <returns></returns>
        public object GetEMFieldValue(string fieldName, string tableName, string linkField, string linkFieldValue)
        {
            string selSql = SqlUtil.GetSelSql(fieldName, tableName, linkField + "=@linkFieldValue");
            // Cleared first because ParamList is reused across calls; GetFieldValue and
            // GetDispExtFieldValue both end up here.
            this.ParamList.Clear();
            this.ParamList.Add("@linkFieldValue", linkFieldValue);
            return dataAccess.ExecuteScalar(CommandType.Text, selSql, ParamList);
        }

        #endregion

        #region 面体配置类型
        /// <summary>
        /// 显示界面关键字典值查询
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetFormDispUIControl(int funId)
        {
            // Returns the five columns that ExtFieldBLL reads to group extension fields.
            string selSql = SqlUtil.GetSelSql("EMFieldName,EMTableName,EMLinkKeyField,EMciteGNID,EMSponsorFieldName", "FormDispUIControl", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return this.dataAccess.GetDBDataSet(selSql, ParamList);
        }


        /// <summary>
        /// 键入控件界面关键字查询
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetFormInputUIControl(int funId)
        {
            string selSql = SqlUtil.GetSelSql("EMFieldName,EMLinkKeyField,EMImputType", "FormInputUIControl", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return dataAccess.GetDBDataSet(selSql, ParamList);
        }

        /// <summary>
        /// 明细表控件界面信息查询
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetFormDetailUIControl(int funId)
        {
            string selSql = SqlUtil.GetSelSql("EMFieldName,EMLinkKeyField", "FormDetailGridUIControl", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return dataAccess.GetDBDataSet(selSql, ParamList);
        }
        #endregion

        public object GetFieldValue(string fieldName, string tableName, string eMciteGNID, string linkKeyVal)
        {
            MinoLix.Report.SysMoudleList.SysMouldeListDAL sysMoudleConfigList = new MinoLix.Report.SysMoudleList.SysMouldeListDAL();
            // eMciteGNID must be numeric text, or Int32.Parse throws. The module data needs at
            // least one row, whose 关键字段名称 column gives the key field that linkKeyVal is matched
            // against.
            DataSet authRefUITableField = sysMoudleConfigList.GetSysModuleData(Int32.Parse(eMciteGNID));
            //关键字段
            string keyFieldname = authRefUITableField.Tables[0].Rows[0]["关键字段名称"].ToString();
            object fieldValue = this.GetEMFieldValue(fieldName, tableName, keyFieldname, linkKeyVal);
            return fieldValue;
        }
        
        /// <summary>
        /// 取得单个扩展显示字段的值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="tableName"></param>
        /// <param name="linkfieldname"></param>
        /// <param name="linkKeyVal"></param>
        /// <returns></returns>
        public object GetDispExtFieldValue(string fieldName, string tableName, string linkfieldname, string linkKeyVal)
        {
            // Unlike GetFieldValue, this takes the link field name directly, so no module lookup
            // is made.
            object fieldValue = this.GetEMFieldValue(fieldName, tableName, linkfieldname, linkKeyVal);
            return fieldValue;
        }

        /// <summary>
        /// 取得扩展显示字段的值,一个表中的多个字段数据
        /// </summary>
        /// <param name="outFieldsStr"></param>
        /// <param name="tableName"></param>
        /// <param name="linkField"></param>
        /// <param name="linkFieldValue"></param>
        /// <returns></returns>
        public DataSet GetDispExtFieldValueDS(string outFieldsStr, string tableName, string linkField, string linkFieldValue)
        {
            // outFieldsStr is a comma-separated field list, as ExtFieldBLL builds it with
            // EMJoin(","), so one query returns every field of a group.
            string selSql = SqlUtil.GetSelSql(outFieldsStr, tableName, linkField + "=@linkFieldValue");
            ParamList.Clear();
            ParamList.Add("@linkFieldValue", linkFieldValue);
            return dataAccess.GetDBDataSet(CommandType.Text, selSql, ParamList);
        }
    }
}
