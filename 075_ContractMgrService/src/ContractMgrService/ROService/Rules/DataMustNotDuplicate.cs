/*
 * Rejects a value in column Parameters[0] that already appears in the main table, throwing a
 * localized EMBusinessRuleException that names the column. When Parameters[1] is 空值放过, null or
 * empty values skip the check. A value equal to OldData also passes without a query.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using ContractMgrService.Logic;
using ContractMgrService.UI.Logic;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.Rules
{
    // 数据是否可以重复
    class DataMustNotDuplicate : BusinessRule
    {

        public override void Execute()
        {
            //检测可否为空值
            if (Parameters.Length == 2 && Parameters[1] == "空值放过")
            {
                // The empty-value pass applies only when there are exactly two parameters;
                // otherwise an empty value is checked like any other.
                if ((NewData[Parameters[0]] is DBNull) || NewData[Parameters[0]].Equals(string.Empty))
                {
                    return;
                }
            }


            //3.数据是否可以唯一
            if (OldData[Parameters[0]].Equals(NewData[Parameters[0]]))
            {
                return;
            }
            else
            {
                // Any row at all in the main table with this value makes the rule fail.
                DataSet allData = DataSetPrimitives.SelectDataSet(NewData.MainTableSysModuleList.DataTableName, Parameters[0], NewData[Parameters[0]]);

                if (allData.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                else
                {
                    throw new EMBusinessRuleException(string.Format(GetLocalizedString(1059), Parameters[0]));
                    
                }
            }
        }
    }
}
