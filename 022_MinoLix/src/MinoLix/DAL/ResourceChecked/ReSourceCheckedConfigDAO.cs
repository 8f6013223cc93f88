/*
 * Reads resource-check configuration and tests whether a resource is already taken during a time
 * range. Schema rows come from EMResourceCheckedSchema by function number, and their sub-entries
 * come from EMResourceCheckedConfigView by schema ID. GetResourceData then builds an overlap query
 * against whatever table and column names the caller passes in.
 */
using System.Text;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using System.Data;

namespace MinoLix.DAL.ResourceChecked
{
    public class ReSourceCheckedConfigDAO : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 根据功能号获取配置的资源校验
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetReSourceCheckedConfigByFunId(int funId)
        {
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            string sql = SqlUtil.GetSelSql("*", "EMResourceCheckedSchema", "GNID=@funId");
            return DaoService.GetDBDataSet(sql, ParamList);

        }

        /// <summary>
        /// 根据资源类别id查询各子类对应的资源
        /// </summary>
        /// <param name="ResourceId"></param>
        /// <returns></returns>
        public DataSet GetReSourceCheckedConfigByReSourceId(int ResourceId)
        {
            ParamList.Clear();
            // The parameter is named @funId but carries the schema ID that is matched against
            // SchemaID.
            ParamList.Add("@funId", ResourceId);
            string sql = SqlUtil.GetSelSql("*", "EMResourceCheckedConfigView", "SchemaID=@funId");
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 取大于提交时间的资源使用情况，校验是否占用
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="startdateFeildName"></param>
        /// <param name="enddateFeildName"></param>
        /// <param name="resourceCode"></param>
        /// <returns></returns>
        public DataSet GetResourceData(string  tabName,string  startdateFeildName,string enddateFeildName,
            string resourceFieldName,string  startDateVal,string endDateVal,string resourceCode)
        {
            StringBuilder strWhere = new StringBuilder();
            // The column name is placed in the text, while the parameter named @resourceFieldName
            // carries resourceCode.
            strWhere.AppendFormat(" {0}=@resourceFieldName and ", resourceFieldName);
            // Three overlap cases, traced with an existing booking from 10 to 20: a request from
            // 15 to 25 hits the first branch (10<=15, 20>=15), a request from 5 to 12 hits the
            // second (10<=12, 20>=12), and a request from 5 to 25 hits the third (10>=5, 20<=25).
            strWhere.Append("(");
            ///(开始使用时间<要申请的时间   and 预计归还时间>要申请的时间) 
            strWhere.AppendFormat(" ({0} <= @startDateVal and {1} >= @startDateVal) "
                , startdateFeildName, enddateFeildName);

            strWhere.Append(" or ");
            ///(开始使用时间<要申请进去的预计归还时间  and 预计归还时间>要申请进去的预计归还时间）
            strWhere.AppendFormat(" ({0} <= @endDateVal and {1} >= @endDateVal) "
                , startdateFeildName, enddateFeildName);

            strWhere.Append(" or ");
            ///(开始使用时间>要申请的时间   and 预计归还时间<要申请进去的预计归还时间)
            strWhere.AppendFormat(" ({0} >= @startDateVal and {1} <= @endDateVal) "
                , startdateFeildName, enddateFeildName);
            // The outer brackets keep the resource filter applied to all three branches; without
            // them the last two branches would match any resource.
            strWhere.Append(")");

            string sql = SqlUtil.GetSelSql("*", tabName,strWhere.ToString());

            ParamList.Clear();
            ParamList.Add("@resourceFieldName", resourceCode);
            // Both dates are bound as strings, so the comparison relies on the database converting
            // them to its date type.
            ParamList.Add("@startDateVal", startDateVal);
            ParamList.Add("@endDateVal", endDateVal);
            return DaoService.GetDBDataSet(sql, ParamList);
        }


    }
}
