/*
 * Reads the candidate expert table for random expert selection, either as a per-专业 head count or
 * as a full row list, both limited to rows with 是否合格=1 and a non-empty 专业.
 */
using MinoLix.Util.Str;
using System.Data;
using System.Data.OleDb;

namespace MinoLix.DA.ROService
{
    /// <summary>
    /// 候选专家抽取功能数据访问层
    /// </summary>
    public class RandomChooseExpertDAL : DAOBase
    {
        /// <summary>
        /// 获取候选专家抽取功能->按专家分组
        /// </summary>
        /// <returns></returns>
        public DataSet GetExpertByGroup()
        {

            string tableName = "候选专家库表";
            string fields = "专业, COUNT(专业) AS 人数";
            // The GROUP BY rides inside the where text, so rows are filtered first, and each
            // result row holds one 专业 with its count in 人数.
            string where = "是否合格=1 and 专业 <> '' group by 专业";
            string sql = SqlUtil.GetSelSql(fields, tableName, where);          

            // These queries take no parameters, so clearing the inherited ParamList keeps values
            // left from an earlier query from being sent with this one.
            ParamList.Clear();
            return DaoService.GetDBDataSet(sql, ParamList);
          
        }

        /// <summary>
        /// 获取候选专家抽取功能->专家列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetExpertList()
        {
            string tableName = "候选专家库表";
            string fields = "*";
            string where = "是否合格=1 and 专业 <> ''";

            string sql = SqlUtil.GetSelSql(fields, tableName, where);
            ParamList.Clear();
            return DaoService.GetDBDataSet(sql, ParamList);
        }
    }
}
