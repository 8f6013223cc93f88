/*
 * Reads the expression-calculation configuration rows stored for one function id and module mode,
 * ordered by OrderID, with both values bound as named parameters.
 */
using System.Data;
using System.Data.Common;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.Data.Calculate
{
    public class CalculateOperatorDao : MinoLix.DA.DAOBase
    {

        /// <summary>
        /// 获取表达式计算配置数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="ModuleMode"></param>
        /// <returns></returns>
        public DataSet GetExpressionCalculateData(int funId, string ModuleMode)
        {
            string sqlStr = SqlUtil.GetSelSql("*", "EMExpressionCalculate", "EMGNID=@funId and ModuleMode=@ModuleMode", "OrderID");

            // ParamList is inherited and shared by calls on this instance, so it is cleared before
            // these two values are bound.
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@ModuleMode", ModuleMode);

            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }



    }
}
