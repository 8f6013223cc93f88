/*
 * Data access for resource-use checks: every query builds a SELECT * through SqlUtil.GetSelSql,
 * refills the inherited ParamList and runs it with DaoService.GetDBDataSet. The first methods read
 * check schema and config rows by function id or schema id. The GetResourceData overloads read
 * rows of a caller-named table by a caller-named field, optionally within a date window. ParamList
 * is cleared before each query, so every call runs with only its own parameters.
 */
using System.Text;
using MinoLix.Util.Str;
using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.DA;
namespace MinoLix.ResourceUtil
{
    public class ResourceUseCheckDAO:DAOBase
    {
        public ResourceUseCheckDAO()
        { }
        //获得资源配置情况
        public DataSet GetResourceConfigDataSet(int funId)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMResourceCheckedSchema", "GNID=@GNID");
            ParamList.Clear();
            ParamList.Add("@GNID", funId);
            return DaoService.GetDBDataSet(sql, ParamList);
        }
        #region 资源检查规则
        public DataSet GetDVResourceConfigDataSet(int funId)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMResourceCheckedConfigView", "GNID=@GNID");
            ParamList.Clear();
            ParamList.Add("@GNID", funId);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        public DataSet GetReSourceCheckedConfigByReSourceId(int SchemaID)
        {
            ParamList.Clear();
            ParamList.Add("@SchemaID", SchemaID);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMResourceCheckedConfigView", "SchemaID=@SchemaID");
            return DaoService.GetDBDataSet(sql, ParamList);
        }
        #endregion
        
        #region  取资源数据
        public DataSet GetResourceData(string tabName, string resourceFieldName, string resourceCode)
        {
            StringBuilder wh = new StringBuilder();
            // The field name is placed into the SQL text itself, while the value is bound as
            // @resourceFieldName.
            wh.AppendFormat(" {0}=@resourceFieldName ", resourceFieldName);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", tabName, wh.ToString());
            ParamList.Clear();
            ParamList.Add("@resourceFieldName", resourceCode);        
            return DaoService.GetDBDataSet(sql, ParamList);
        }
        public DataSet GetResourceData(string tabName, string resourceFieldName, string resourceCode, string begindateFieldName, string begindateValue, string enddateFieldName, string enddateValue)
        {
            StringBuilder wh = new StringBuilder();
            wh.AppendFormat(" {0}=@resourceFieldName ", resourceFieldName);
            // This matches rows whose begin date, or whose end date, lies strictly between
            // @begindate and @enddate; a row that starts before the window and ends after it
            // passes neither test.
            wh.AppendFormat(" and (({0}>@begindate and {0}<@enddate)", begindateFieldName);
            wh.AppendFormat(" or ({0}>@begindate and {0}<@enddate))", enddateFieldName);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", tabName, wh.ToString());
            ParamList.Clear();
            ParamList.Add("@resourceFieldName", resourceCode);
            ParamList.Add("@begindate", begindateValue);
            ParamList.Add("@enddate", enddateValue);
            return DaoService.GetDBDataSet(sql, ParamList);
        }
        #endregion
    }
}
