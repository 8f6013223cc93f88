/*
 * A thin public facade over the calculation code. One method runs table calculations, and the
 * other loads the expression configuration for a function and module mode.
 */
namespace MinoLix.Util.Calculator
{
    using ContractMgrService.ROService.Logic.Data.Calculate;
    using System.Data;
    using System.Runtime.CompilerServices;
    
    public class EMTableCalculate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TableCalculator(DataSet CalculatorDs, DataSet CalConfigDs)
        {
            // A new CalculateOperator is made for each call, so no state is kept between
            // calculations.
            new CalculateOperator().TableCalculator(CalculatorDs, CalConfigDs);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetExpressionCalculateData(int funId, string ModuleMode)
        {
            // A new DAO is made for each call. The DataSet it returns goes straight back to the
            // caller.
            CalculateOperatorDao dao = new CalculateOperatorDao();
            return dao.GetExpressionCalculateData(funId, ModuleMode);
        }
    }
}
