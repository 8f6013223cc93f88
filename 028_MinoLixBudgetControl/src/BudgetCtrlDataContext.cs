using System;
using System.Data;
using System.Linq;
using MinoLix.Util;

namespace MinoLix.BudgetControl
{
    /// <summary>
    /// The data one budget schema is checked with: its master config row, its controlled configs,
    /// the controlling (master) record and the target records under it.
    /// </summary>
    public class BudgetCtrlDataContext
    {
        public DataRow MasterControlCfg;
        public DataTable ControlledCfgs;
        public DataRow MCMasterRecord;
        public DataTable MCTargetRecords;

        //输入数据找不到主控记录时不受此方案控制
        public bool IsInControl = true;

        /// <summary>
        /// The controlled config of the given module (its controlledgnid).
        /// </summary>
        public DataRow GetSpecControlledCfg(int controlledGNID)
        {
            return ControlledCfgs.AsEnumerable()
                .Where(cfg => cfg.EMGet<string>("controlledgnid") == controlledGNID.ToString()).First();
        }

        /// <summary>
        /// The target record the input row of the given module falls on: the row of
        /// MCTargetRecords whose MCTargetModuleField values equal the input's
        /// ControlledModuleField values, as the controlled config's targetfieldmap pairs them.
        /// </summary>
        public DataRow GetSpecTargetRecord(int controlledGNID, DataRow inputData)
        {
            string targetFieldMap = GetSpecControlledCfg(controlledGNID).EMGet<string>("targetfieldmap");
            EMCustomQueryCondition condition = EMCustomQueryCondition.GetQueryConditionByFieldMap(
                inputData, targetFieldMap,
                "MCTargetModuleField", "ControlledModuleField",
                0);

            DataRow[] targets = MCTargetRecords.Select(condition.WhereConditionWithValues);
            if (targets.Length == 0)
            {
                throw new BCNotFindTargetException(
                    BudgetControlException.GetDetailBCException("未找到输入数据对应的指标记录！", this).Message);
            }
            return targets[0];
        }
    }
}
