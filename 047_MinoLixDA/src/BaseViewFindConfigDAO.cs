/*
 * Reads the search configuration rows whose 视图名称 equals the given view name from
 * SysBaseViewFindConfig. The parameter list is cleared first, so parameters from an earlier call
 * on the same object do not carry over.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    public class BaseViewFindConfigDAO : DAOBase
    {
        public DataSet GetDataSet(string ViewName)
        {
            string strSQL = SqlUtil.GetSelSql("*","SysBaseViewFindConfig","视图名称=@ViewName");
            this.ParamList.Clear();
            this.ParamList.Add("@ViewName", ViewName);
            return DaoService.GetDBDataSet(strSQL, this.ParamList);
        }

    }
}
