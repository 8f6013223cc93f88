using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;

namespace MinoLix.WordCompare
{
    /// <summary>
    /// Reads a module's business rows from its data table (not its view): the table and key field come
    /// from the module's SysModuleList row.
    /// </summary>
    public class WordCompareData : DAOBase
    {
        /// <summary>
        /// The record sourceID of function GNID; primayFieldName gets the table's key field.
        /// </summary>
        public DataSet GetBusinessDataNoViewTable(int GNID, string sourceID, out string primayFieldName)
        {
            string tableName = GetModuleTable(GNID, out primayFieldName);
            string strSql = SqlUtil.GetSelSql("*", tableName, primayFieldName + "=@sourceID");
            this.ParamList.Clear();
            this.ParamList.Add("@sourceID", sourceID);
            return this.DataAccess.GetDBDataSet(strSql, this.ParamList);
        }

        /// <summary>
        /// The other records of function GNID whose key contains findTxt (record sourceID left out).
        /// </summary>
        public DataSet GetBusinessDataNoViewTableWhere(int GNID, string sourceID, string findTxt, out string primayFieldName)
        {
            string tableName = GetModuleTable(GNID, out primayFieldName);
            string strSql = SqlUtil.GetSelSql("*", tableName, primayFieldName + "<>@sourceID and " + primayFieldName + " like @findTxt", primayFieldName);
            this.ParamList.Clear();
            this.ParamList.Add("@sourceID", sourceID);
            this.ParamList.Add("@findTxt", "%" + findTxt + "%");
            return this.DataAccess.GetDBDataSet(strSql, this.ParamList);
        }

        private string GetModuleTable(int GNID, out string keyFieldName)
        {
            string strSql = SqlUtil.GetSelSql("数据表名称,关键字段名称", "SysModuleList", "功能编号=@GNID");
            this.ParamList.Clear();
            this.ParamList.Add("@GNID", GNID);
            DataTable dt = this.DataAccess.GetDBDataSet(strSql, this.ParamList).Tables[0];
            keyFieldName = dt.Rows[0]["关键字段名称"].ToString();
            return dt.Rows[0]["数据表名称"].ToString();
        }
    }
}
