/*
 * Business rule that rejects edits to a record tied to a contract already marked finished or
 * terminated. It applies only when the global SystemForceContraint setting is on and the new data
 * has a non-null 合同编号.
 */
using System.Data;
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.Rules
{
    class DataMustBeModificable:BusinessRule
    {

        public override void Execute()
        { 
                        if (!NewData.MainDataSet.Tables[0].Columns.Contains("合同编号"))
			    return;
            if (!DataCache.EMDataCache.SysEMGlobalConfig[0].SystemForceContraint)
                return;
              if (NewData["合同编号"] is System.DBNull)
                  return; 
			DataSet Data = DataSetPrimitives.SelectDataSet("合同表", 
                "select 终结标志,完成标志 from 合同表 where 合同编号=@p1",
				new string[]{"@p1"}, 
				new object[]{NewData["合同编号"]});
                  
			// An unknown contract number matches no row and passes the rule.
			if (Data.Tables[0].Rows.Count==0 )
				return;
			// Equals(true) is false for DBNull, so a contract whose flags are null stays editable.
			// If either flag is true, the edit throws.
			if (Data.Tables[0].Rows[0]["终结标志"].Equals(true) || Data.Tables[0].Rows[0]["完成标志"].Equals(true))
				throw new EMBusinessRuleException(GetLocalizedString(SystemMessageString.RES_INTERRUPTED_NO_EDIT));
		}

    }
}
