/*
 * Reads, for one table, each field name with its caption taken from the column that the language
 * argument names.
 */
using System.Data;
using System.Text.RegularExpressions;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace MinoLix.frameworkCommon.DAL
{
    public class FieldCaptionTranslaterDAL : DAOBase
    {
        public FieldCaptionTranslaterDAL()
        {
        }

        public void RetrieveConfigTableFieldCaptionDS(string language,string tableName, out DataSet ds)
        {
            // The language is placed into the SQL text as a column name, so only word characters
            // pass, and null or anything else gives a null DataSet.
            if (language == null || !Regex.IsMatch(language, @"^\w+$"))
            {
                ds = null;
                return;
            }

            // For language "English" the selection is "FieldName,English as FieldCaption", while
            // the table name goes in as a parameter.
            string sql = SqlUtil.GetSelSql("FieldName,"+language+" as FieldCaption", "SysOtherTableFindConfig", "TableName=@talbeName");

            this.ParamList.Clear();
            this.ParamList.Add("@talbeName",tableName);
            ds = DataAccess.GetDBDataSet(sql, this.ParamList);
        }
    }
}
