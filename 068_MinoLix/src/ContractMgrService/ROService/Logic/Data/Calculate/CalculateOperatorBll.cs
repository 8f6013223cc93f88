/*
 * Business-layer pass-through for calculated columns. Each configuration read creates a new
 * CalculateOperatorDao and returns its DataSet unchanged. Each calculation creates a new
 * CalculateOperator that works on the caller's DataSet in place. No state is kept between calls,
 * so every method can be called on its own and in any order.
 */
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.BaseBusiness;

namespace ContractMgrService.ROService.Logic.Data.Calculate
{
    /// <summary>
    /// 计算列业务处理
    /// </summary>
    public class CalculateOperatorBll
    {
        /// <summary>
        /// 系统计算列获取计算列功能信息
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns></returns>
        public DataSet GetExpressionCalculateData(int funId, string ModuleMode)
        {
            // A new data-access object per call keeps this class stateless. The result is whatever
            // the DAO returns, with no checks here on funId or ModuleMode.
            CalculateOperatorDao CalOperDao = new CalculateOperatorDao();
            return CalOperDao.GetExpressionCalculateData(funId, ModuleMode);
        }

        /// <summary>
        /// 系统计算列获取计算列功能信息，同时根据呈现字段
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="calculateResultField">呈现字段名</param>
        /// <returns></returns>
        public DataSet GetExpressionCalculateData(int funId, string ModuleMode, string calculateResultField)
        {

            CalculateOperatorDao CalOperDao = new CalculateOperatorDao();
            // Uses the same query path as the two-argument overload, with calculateResultField
            // passed on as an extra filter on the display field.
            return CalOperDao.GetExpressionCalculateData(funId, ModuleMode, calculateResultField);

        }

        /// <summary>
        /// 根据计算列配置计算计算列数据，支持数学运算、日期运算、逻辑判断、关系等
        /// </summary>
        /// <param name="CalculatorDs">要计算的数据源（包含枚举数据）</param>
        /// <param name="CalConfigDs">计算列配置数据源</param>
        public void TableCalculator(DataSet CalculatorDs, DataSet CalConfigDs)
        {
            CalculateOperator CalOperator = new CalculateOperator();
            // Returns nothing: results are written into CalculatorDs itself, so callers read the
            // computed columns from the DataSet they passed in.
            CalOperator.TableCalculator(CalculatorDs, CalConfigDs);
        }

        /// <summary>
        /// 获取日期计算列配置
        /// </summary>
        /// <param name="funId">功能号</param>
        /// <returns>DataSet 日期计算配置数据集</returns>
        public DataSet GetYearMonthCalculateData(int funId)
        {

            CalculateOperatorDao CalOperDao = new CalculateOperatorDao();
            // Takes only the function number, unlike the expression reads, which also take a
            // module mode.
            return CalOperDao.GetYearMonthCalculateData(funId);

        }

        /// <summary>
        /// 根据计算列配置计算指定行的计算列数据，支持数学运算、日期运算、逻辑判断、关系等
        /// </summary>
        /// <param name="CalculatorDs">要计算的数据源（包含枚举数据）</param>
        /// <param name="CalConfigDs">计算列配置数据源</param>
        /// <param name="RowIndex">指定需要重新计算(计算表格里单独的一行)</param>
        public void TableCalculator(DataSet CalculatorDs, DataSet CalConfigDs, int RowIndex)
        {
            CalculateOperator CalOperator = new CalculateOperator();
            // Does the same in-place calculation as the two-argument overload, limited to the row
            // given by RowIndex.
            CalOperator.TableCalculator(CalculatorDs, CalConfigDs, RowIndex);
        }

        /// <summary>
        /// 获取计算列配置
        /// </summary>
        /// <param name="mainDs"></param>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetCalculateFieldConfig(DataSet mainDs, int funId)
        {
            CalculateOperatorDao CalOperDao = new CalculateOperatorDao();
            // mainDs is handed to the DAO together with funId; how it is used is decided there.
            return CalOperDao.GetCalculateFieldConfig(mainDs, funId);
        }

    }
}
