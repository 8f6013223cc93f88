/*
 * Fetches data used for PDF output: the rows of any table matched on one column, and the
 * SysModuleList rows for a master function number plus a list of further function numbers. Both
 * clear the inherited ParamList and query through DataAccess.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA.WFFDFDAL
{
    public class WFPDFCreatorDAL:DAOBase
    {
        /// <summary>
        /// 根据特定键值获得数据集合
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="SearchField">搜索用的列名</param>
        /// <param name="SearchValue">对应键值</param>
        /// <returns></returns>
        public DataSet getAppointTableDS(string TableName,string SearchField,object SearchValue)
        {
            DataSet ds = new DataSet();
            string strSql = SqlUtil.GetSelSql("*", TableName, SearchField + "=@SearchValue");
            this.ParamList.Clear();
            ParamList.Add("@SearchValue", SearchValue);
            ds = this.DataAccess.GetDBDataSetWithSchema(strSql, this.ParamList, SchemaType.Mapped);
            return ds;
        }

        /// <summary>
        /// 根据GNID获取打印的数据集合
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="MasterGNID"></param>
        /// <returns></returns>
        public DataSet getSysModuleListDS(int[] GNID,int MasterGNID)
        {
            DataSet ds = new DataSet();
            string parameter = "功能编号=@SearchValue";
            string[] SearchValueA = new string[GNID.Length];
            this.ParamList.Clear();
            this.ParamList.Add("@SearchValue", MasterGNID);
            // Each GNID entry adds an OR term with an indexed parameter name; for MasterGNID 3 and
            // GNID {5, 7} the condition becomes 功能编号=@SearchValue or 功能编号=@SearchValue0 or
            // 功能编号=@SearchValue1 bound to 3, 5 and 7, and an empty array leaves only the master
            // term.
            for (int i = 0; i < SearchValueA.Length; i++)
            {
                parameter = parameter + " or 功能编号=@SearchValue" + i.ToString();
                this.ParamList.Add("@SearchValue" + i.ToString(), GNID[i]);
            }
            string strSql = SqlUtil.GetSelSql("*", "SysModuleList", parameter);
            ds = this.DataAccess.GetDBDataSet(CommandType.Text, strSql, this.ParamList);
            return ds;
        }

    }
}
