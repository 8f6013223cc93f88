/*
 * Supplies the lookups used to refresh extended fields on forms. It reads form-control
 * configuration per function number, the field-map XML for a cite relation, and single values or
 * rows from tables named by the caller. Table, view, field and column-list names are spliced into
 * the SQL text and only key values are bound as parameters, so those names must be valid
 * identifiers in the target database. GetFieldValue chains two lookups: it resolves a key-field
 * name through SysMouldeListDAL and then reads one field using that name.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
namespace MinoLix.DAL.ExtFieldRefresher
{
    public class ExtFieldRefresherDAL : MinoLix.DA.DAOBase
    {

        public DataSet GetViewDS(string viewName, string keyFieldName, string keyFieldValue)
        {
            // With viewName V and keyFieldName ID, the where clause becomes ID=@keyFieldValue and
            // the key value is bound as a parameter.
            string strSql = SqlUtil.GetSelSql("*", viewName, keyFieldName + "=@keyFieldValue");
            ParamList.Clear();
            ParamList.Add("@keyFieldValue", keyFieldValue);
            return DaoService.GetDBDataSet(strSql, ParamList);

        }

        public DataSet GetMapConfigField(int citeSourceFunId, string initiateField, int initiateFunId)
        {
            // Returns FillFieldMapXML for one combination of destination module, source module and
            // sponsoring field, or an empty table when no such mapping exists.
            string strSql = SqlUtil.GetSelSql("FillFieldMapXML", "EMModuleCiteFieldMapConfig", "DestGNID=@destGNID and SourceGNID=@sourceGNID and SponsorFieldName=@SponsorFieldName");
            ParamList.Clear();
            ParamList.Add("@destGNID", initiateFunId);
            ParamList.Add("@SourceGNID", citeSourceFunId);
            ParamList.Add("@SponsorFieldName", initiateField);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }
         public object GetEMFieldValue(string fieldName,string  tableName,string  linkField,string linkFieldValue)
        {
            string strSql = SqlUtil.GetSelSql(fieldName, tableName, linkField + "=@linkFieldValue");
            ParamList.Clear();
            ParamList.Add("@linkFieldValue", linkFieldValue);
            return DaoService.ExecuteScalar(CommandType.Text, strSql, ParamList);
        }

        public DataSet GetFormDispUIControl(int funId)
        {
            // Each row names the extra field, its table, the linking key, the cited module and the
            // sponsoring field, which is what GetFieldValue and GetDispExtFieldValue take as
            // input.
            string strSql = SqlUtil.GetSelSql("EMFieldName,EMTableName,EMLinkKeyField,EMciteGNID,EMSponsorFieldName", "FormDispUIControl", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        public DataSet GetFormInputUIControl(int funId)
        {
            string strSql = SqlUtil.GetSelSql("EMFieldName,EMLinkKeyField,EMImputType", "FormInputUIControl", "EMGNID=@funId");

            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        public DataSet GetFormDetailUIControl(int funId)
        {
            string strSql = SqlUtil.GetSelSql("EMFieldName,EMLinkKeyField", "FormDetailGridUIControl", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }


        public object GetFieldValue(string fieldName, string tableName, string eMciteGNID, string linkKeyVal)
        {
            SysMoudleList.SysMouldeListDAL smDal = new SysMoudleList.SysMouldeListDAL();
            // eMciteGNID must parse as an int and name an existing module: int.Parse throws on
            // non-numeric text, and Rows[0] throws when SysModuleList has no such 功能编号.
            string  linkfieldname =smDal.GetSysModuleData(int.Parse(eMciteGNID)).Tables[0].Rows[0]["关键字段名称"].ToString();
            // The cited module's key-field name becomes the where column, so linkKeyVal is matched
            // against that column in tableName.
            object fvv = GetEMFieldValue(fieldName, tableName, linkfieldname, linkKeyVal);
            return fvv;
        }

        /// <summary>
        /// 获取由tableName和linkfieldname对应的metadata中的field值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="tableName"></param>
        /// <param name="linkfieldname"></param>
        /// <param name="linkKeyVal"></param>
        /// <returns></returns>
        public object GetDispExtFieldValue(string fieldName, string tableName, string linkfieldname, string linkKeyVal)        
        {
            // Unlike GetFieldValue, this takes the link column name directly from the caller, so
            // no SysModuleList lookup is made.
            object fvv = GetEMFieldValue(fieldName, tableName, linkfieldname, linkKeyVal);
            return fvv;
        }

        public DataSet GetDispExtFieldValueDS(string outFieldsStr, string tableName, string linkField, string linkFieldValue)
        {
            // outFieldsStr is inserted as-is as the select list, so the result carries exactly
            // those columns for every row that matches the link value.
            string strSql = SqlUtil.GetSelSql(outFieldsStr, tableName, linkField + "=@linkFieldValue");
            ParamList.Clear();
            ParamList.Add("@linkFieldValue", linkFieldValue);
            return DaoService.GetDBDataSet(CommandType.Text, strSql, ParamList);

        }
    }
}
