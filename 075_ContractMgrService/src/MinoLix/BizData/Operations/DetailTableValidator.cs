/*
 * Checks the rows of the first table in NewData's first detail dataset, choosing the checks by
 * MainTableGNID. For 726, each row's 数量 must not be zero. For 728, 数量 must also not be zero, and
 * each row is then checked against warehouse stock once for every detail configuration of that
 * module. The first failing row throws EMBusinessRuleException, which stops the rule.
 */
using MinoLix.DataCache;
using MinoLix.EMData;
using System;
using System.Data;
using System.Linq;
namespace MinoLix.BizData.Operations
{
    /// <summary>
    /// 对从表数据进行必填项验证器
    /// </summary>
    class DetailTableValidator :
        ContractMgrService.ROService.Rules.BusinessRule
    {
        /// <summary>
        /// DBNull and any value whose text is empty count as missing; whitespace counts as filled.
        /// </summary>
        private void ValueMustNotBeNull(int rowIndex, string fieldName)
        {
            if (NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName] is DBNull
                || string.IsNullOrEmpty(NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName].ToString()))
            {
                throw new EMBusinessRuleException(fieldName + " 必须填写。");
            }
        }

        /// <summary>
        /// Equals compares type as well as value, so only an Int32 0, the string "0" or DBNull fail
        /// this check. A decimal 0, a double 0.0 or "0.00" pass.
        /// </summary>
        private void ValueMustNotBeEqualWithZero(int rowIndex, string fieldName)
        {
            if (NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName] is DBNull
                 || NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName].Equals(0)
                 || NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName].Equals("0"))
            {
                throw new EMBusinessRuleException(fieldName + " 不能等于0。");
            }
        }

        private void ValueMustBeGreaterThanZero(int rowIndex, string fieldName)
        {
            if (NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName] is DBNull ||
                Convert.ToDouble(NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName]) <= 0)
            {
                throw new EMBusinessRuleException(fieldName + " 必须大于0。");
            }
        }

        /// <summary>
        /// 通过索引获取相应的字段的双精度浮点数类型的值
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段值</returns>
        public double GetDoubleFieldValue(int rowIndex, string fieldName)
        {
            // A missing column and a DBNull value both read as 0.
            if (!NewData.DetailDataSets[0].Tables[0].Columns.Contains(fieldName))
            {
                return 0;
            }
            object v = NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName];
            if (!(v is DBNull))
            {
                return System.Convert.ToDouble(v);
            }
            return 0;
        }

        /// <summary>
        /// 通过索引获取相应的字段的指定类型的值
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="fieldName">字段名</param>
        /// <returns>字段值</returns>
        public T GetFieldValue<T>(int rowIndex, string fieldName)
        {
            if (!NewData.DetailDataSets[0].Tables[0].Columns.Contains(fieldName))
            {
                return default(T);
            }
            object v = NewData.DetailDataSets[0].Tables[0].Rows[rowIndex][fieldName];
            if (!(v is DBNull))
            {
                // This is a plain unboxing cast, so T must match the stored type exactly; for
                // example, an Int32 cell read as long throws InvalidCastException.
                return (T)v;
            }
            return default(T);
        }
        /// <summary>
        /// 重写执行，执行表内数据的校验
        /// </summary>
        public override void Execute()
        {
            
            // Only dataset 0, table 0 is checked, and only when at least one detail dataset
            // exists.
            if (NewData.DetailDataSets.Count == 0)
                return;
            for (int i = 0; i <= NewData.DetailDataSets[0].Tables[0].Rows.Count - 1; i++)
            {
                switch (NewData.MainTableGNID)
                {
                    case 726://备件销售
                        this.ValueMustNotBeEqualWithZero(i, "数量");
                        break;
                    case 728://备件报废
                        this.ValueMustNotBeEqualWithZero(i, "数量");
                        //看看是否有设备商品对账
                        EMSysModuleDetailConfig[] configs = new DataCacheFactory().EMDataCache.EMSysModuleDetailConfig.FindAll("MasterTableGNID", NewData.MainTableGNID);
                        foreach (EMSysModuleDetailConfig config in configs)
                        {
                            this.ValidateStocks(config.DetailTableGNID,
                                Convert.ToSingle(GetDoubleFieldValue(i, "数量")),
                                GetFieldValue<string>(i,"商品编号"),
                                GetFieldValue<string>(i,"商品名称"),
                                NewData["仓库"].ToString(),
                                "商品分仓账面库存表");

                        }

                        break;
                    default:
                        break;
                }

            }

        }

        /// <summary>
        /// 校验仓库库存是否足够
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="quantityFromNewData"></param>
        /// <param name="goodsId"></param>
        /// <param name="goodsname"></param>
        /// <param name="depot"></param>
        /// <param name="tableName"></param>
        private void ValidateStocks(int gnid, float quantityFromNewData,
            string goodsId, string goodsname, string depot, string tableName)
        {
            //判断是否有效
            string _sql = "SELECT COUNT(*) FROM StockAndSellManageConfig WHERE GNID=@p1";
            object v = ContractMgrService.Logic.DataSetPrimitives.ExecuteScalar(
                System.Data.CommandType.Text, _sql, new string[] { "@p1" }, new object[] { gnid });
            // A null count or an Int32 zero means the GNID has no stock configuration, so the
            // check is skipped.
            if (v == null || v.Equals(0)) //表示无接针对
            {
                return;
            }
            // tableName is written into the SQL text, while the goods number and the warehouse go
            // in as parameters. A missing stock row reads as 0.
            _sql = "select isnull(库存商品数量,0) from " + tableName + " where 商品编号=@p1 and 仓库=@p2";

            object reservedQuantity = ContractMgrService.Logic.DataSetPrimitives.ExecuteScalar(
                System.Data.CommandType.Text, _sql, new string[] { "@p1", "@p2" }, new object[] { goodsId, depot });
            double reservedQuantityFromDB = (reservedQuantity == null || reservedQuantity is DBNull) ? 0 : Convert.ToDouble(reservedQuantity);

            //低库存销售时候也要考虑OldData的数量        
            System.Data.DataRow[] oldDataRow = OldData.DetailDataSets[0].Tables[0].Select("商品编号='" + goodsId + "'");
            double quantityFromOldData = oldDataRow.Length == 0 || oldDataRow[0]["数量"] is DBNull ? 0 : Convert.ToDouble(oldDataRow[0]["数量"]);

            // Example: stock 5 and an old quantity of 3 allow a new quantity of up to 8, while 10
            // throws.
            if (reservedQuantityFromDB + quantityFromOldData < quantityFromNewData)
            {
                throw new EMBusinessRuleException("商品名称【" + goodsname + "】 商品编号为【" + goodsId + "】的商品【库存不足】请从其他仓库调拨或采购！");
            }
        }
    }
}
