/*
 * Checks commodity codes in detail data. Each detail DataSet whose first table has a 商品编号 column
 * is scanned row by row. Every row needs a non-empty code that exists in 商品信息表, with a 商品名称 equal
 * to the row's own. Messages for all failing rows are gathered and thrown together as one
 * EMBusinessRuleException. Nothing is checked unless
 * PopedomQueryBuilderVer.CheckedMerchandiseExistToDBTable is true.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ContractMgrService.Logic;
using ContractMgrService.UI.Logic;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using Mirono.DEO;

namespace ContractMgrService.ROService.Rules
{
    class CommodityMustExist : BusinessRule
    {
        public override void Execute()
        {
            for (int i = 0; i <= NewData.DetailDataSets.Count - 1; i++)
            {
                if (NewData.DetailDataSets[i].Tables[0].Columns.Contains("商品编号"))
                {
                    AddDataSetToCommodity(NewData.DetailDataSets[i]);
                }
            }

        }

        private void AddDataSetToCommodity(DataSet ds)
        {
            System.Text.StringBuilder errors = new System.Text.StringBuilder();

            if (PopedomQueryBuilderVer.CheckedMerchandiseExistToDBTable)
            {

                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    object name;
                    if (ds.Tables[0].Rows[i]["商品编号"] is DBNull || ds.Tables[0].Rows[i]["商品编号"].Equals(string.Empty))
                    {

                        // Row numbers in messages are one-based, so the row at index 2 is reported
                        // as row 3. The texts come from the UI language cache by ID, in the
                        // current Language.
                        errors.Append(string.Format((string)((DataEntity)DataCache.EMDataCache.EMUILanguage.FindFirst("ID", 1559))[Language], i + 1) + "\r\n");
                    }
                    else if ((name = DataSetPrimitives.ExecuteScalar(CommandType.Text, "SELECT 商品名称 FROM 商品信息表 WHERE 商品编号=@p1", new string[] { "@p1" }, new object[] { ds.Tables[0].Rows[i]["商品编号"] })) == null)
                    {
                        errors.Append(string.Format((string)((DataEntity)DataCache.EMDataCache.EMUILanguage.FindFirst("ID", 1561))[Language], i + 1, ds.Tables[0].Rows[i]["商品编号"]) + "\r\n");
                    }
                    else if (!name.Equals(ds.Tables[0].Rows[i]["商品名称"]))
                    {
                        errors.Append(string.Format((string)((DataEntity)DataCache.EMDataCache.EMUILanguage.FindFirst("ID", 1563))[Language], i + 1, ds.Tables[0].Rows[i]["商品编号"], ds.Tables[0].Rows[i]["商品名称"], name) + "\r\n");
                    }
                }


                if (errors.Length > 0)
                {
                    throw new EMBusinessRuleException(errors.ToString());
                }
            }
        }
    }
}
