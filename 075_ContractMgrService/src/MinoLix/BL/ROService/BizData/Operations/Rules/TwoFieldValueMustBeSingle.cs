/*
 * Business rule that stops a save when rows in a named table already hold the same 招标号 (and, when
 * given, 标段编号) as the new data. Parameters 0 and 2 give the NewData values that are queried, and
 * parameter 3 names the table. The row count of OldData's main table tells an update (one row)
 * from an insert. A duplicate throws EMBusinessRuleException.
 */
using ContractMgrService.ROService.Rules;
using System;
using MinoLix.DataBaseClient;
using System.Data;
using ContractMgrService.Logic;

namespace MinoLix.BL.ROService.BizData.Operations.Rules
{
    /// <summary>
    /// 检查两个字段的组合在数据库不能重复
    /// </summary>
    class TwoFieldValueMustBeSingle : BusinessRule 
    {
        public override void Execute()
        {
            //旧新数据标记
            int fAbc = OldData.MainDataSet.Tables[0].Rows.Count; //0表示插入
            // Any row count other than 1, including 0, is handled as an insert.
            bool Fmark = (fAbc == 1) ? true : false;  //新数据

            // All three lookups happen first, so fewer than three parameters throws
            // IndexOutOfRangeException.
            object temp = NewData[Parameters[0]];
            object temp2 = NewData[Parameters[1]];
            object temp3 = NewData[Parameters[2]];
            // The check is skipped only when both the first and second fields are DBNull or empty;
            // whether the third is empty only changes the query.
            if (NewData[Parameters[0]] is System.DBNull || NewData[Parameters[0]].Equals(string.Empty))
            {
                if (NewData[Parameters[1]] is System.DBNull || NewData[Parameters[1]].Equals(string.Empty))
                {
                    return;
                }
            }

            // The fourth parameter holds the table name and is read after the empty check.
            String TableName = Parameters[3];

            DataSet tlDataset = new DataSet();
            // With an empty third value only 招标号 is matched, so any row with the same first value
            // counts as a duplicate.
            if (string.IsNullOrEmpty(temp3.ToString()))
            {
                tlDataset = DataSetPrimitives.SelectDataSet(TableName, "SELECT * FROM " + TableName + " WHERE 招标号=@p1", new string[] { "@p1" }, new object[] { temp });
            }
            else
            {
                tlDataset = DataSetPrimitives.SelectDataSet(TableName, "SELECT * FROM " + TableName + " WHERE 招标号=@p1 and 标段编号=@p3", new string[] { "@p1", "@p3" }, new object[] { temp,temp3 });
            }


            //数据库返回的数量
            int reCount = tlDataset.Tables[0].Rows.Count;

            //插入新的记录
            if (!Fmark)
            {
                // On insert, any stored match is a duplicate.
                if (reCount > 0)
                {
                    throw new EMBusinessRuleException(String.Format("字段 {0},{1} 在数据库已经同时存在，无法保存!", Parameters[0], Parameters[1]));
                }
            }
            //修改旧的记录
            else
            {
                //修改的时候，两个获取值都没不变化
                if (NewData[Parameters[0]].Equals(OldData[Parameters[0]]) && NewData[Parameters[2]].Equals(OldData[Parameters[2]]))
                {
                    // When both queried values are unchanged, the stored record matches itself, so
                    // one hit is allowed. Example: reCount 1 passes and 2 throws.
                    if (reCount > 1)
                    {
                        throw new EMBusinessRuleException(String.Format("字段 {0},{1} 在数据库已经同时存在，无法保存!", Parameters[0], Parameters[1]));
                    }
                    else 
                    {
                        return;
                    }
                }
                //修改的时候而已有一个变化了
                else
                {
                    // When either queried value has changed, no stored row may match it.
                    if (reCount > 0)
                    {
                        throw new EMBusinessRuleException(String.Format("字段 {0},{1} 在数据库已经同时存在，无法保存!", Parameters[0], Parameters[1]));
                    }
                }
  
            }
        }


    }
}
