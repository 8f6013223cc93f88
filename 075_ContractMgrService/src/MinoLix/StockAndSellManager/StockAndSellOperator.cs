/*
 * Applies a document's detail lines to stock. For each detail table configured in
 * StockAndSellManageConfig, it adjusts book and actual stock totals, per-warehouse stock, the
 * weighted average purchase price and the goods stock quantity, all through SQL in one shared
 * SqlTransaction. OperatorStorage drives the work and keeps the current config row and a snapshot
 * of the four stock tables in fields that the private helpers read. Callers must set
 * EMDataAccessFactoryInf and SqlTansction first, and operatorState multiplies every quantity, so
 * its sign sets the direction of each change.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

// 描述：	单据处理类
// 备注：	此类一定要注意到动作单据所有的影响库存的情况。
namespace MinoLix.StockAndSellManager
{
    public class StockAndSellOperator
    {
        /// <summary>
        /// Source of connections, adapters and commands; it can only be set, so it must be assigned
        /// before OperatorStorage runs.
        /// </summary>
        private IEMDataAccess eMDataAccessFactoryInf;
        public IEMDataAccess EMDataAccessFactoryInf
        {
            set
            {
                this.eMDataAccessFactoryInf = value;
            }
        }

        /// <summary>
        /// Besides the per-table load in OperatorStorage, the helpers reload this snapshot when a
        /// goods number repeats in the detail table.
        /// </summary>
        private DataSet initializtionStorageDS;
        /// <summary>
        /// Config row for the detail table being processed; it holds the three mode flags and the
        /// XML field mappings MastField and DetailFieldMapping that the helpers parse.
        /// </summary>
        private DataRow StockAndSellConfig;

        /// <summary>
        /// detailTableGNIDList is read by the same index as DetailDataSets, so it needs at least as
        /// many entries. For each table the order is book stock, actual stock, weighted price, then
        /// goods quantity, so the price step reads 库存量 before UpdateGoodsInfo changes it.
        /// </summary>
        public void OperatorStorage(int operatorState, ContractMgrService.ROService.IBusinessData eMModuleDataSet, int[] detailTableGNIDList)
        {
            for (int i = 0; i < eMModuleDataSet.DetailDataSets.Count; i++)
            {
                int DetailFunctionID = detailTableGNIDList[i];
                // Config is looked up by the detail table's function id inside the current
                // transaction; a table without a config row is skipped and nothing changes for it.
                DataSet ds = ContractMgrService.Logic.DataSetPrimitives.SelectDataSet("StockAndSellManageConfig", "GNID", DetailFunctionID, this.eMDataAccessFactoryInf.GetDbConn(), Transction);
                if (ds.Tables[0].Rows.Count == 0)
                    continue;
                // The stock tables are cached for each detail table and used only to choose
                // between inserting and updating a row.
                initializtionStorageDS = GetDataTable(eMDataAccessFactoryInf, Transction);
                StockAndSellConfig = ds.Tables[0].Rows[0];
                // Missing or empty mode values become 0 through ToInt32, which AffectStorage
                // treats as no effect; a non-numeric value throws.
                int BookStorageFlag = ToInt32(StockAndSellConfig["BookStorageMode"]);
                int FactStorageFlag = ToInt32(StockAndSellConfig["FactStorageMode"]);
                int WeightedAveragePriceFlag = ToInt32(StockAndSellConfig["WeightedAveragePriceMode"]);

                AffectStorage("账面库存", BookStorageFlag, operatorState, eMModuleDataSet.MainDataSet, eMModuleDataSet.DetailDataSets[i]);
                AffectStorage("实际库存", FactStorageFlag, operatorState, eMModuleDataSet.MainDataSet, eMModuleDataSet.DetailDataSets[i]);
                AffectStorage("加权移动平均价", WeightedAveragePriceFlag, operatorState, eMModuleDataSet.MainDataSet, eMModuleDataSet.DetailDataSets[i]);
                // The goods quantity update follows the book stock flag, not the actual stock
                // flag.
                UpdateGoodsInfo(operatorState, eMModuleDataSet.DetailDataSets[i], BookStorageFlag);
            }
        }

        /// <summary>
        /// 获取影响库存的数据
        /// </summary>
        /// <returns></returns>
        private static DataSet GetDataTable(IEMDataAccess EMDataAccessFactoryInf, DbTransaction transaction)
        {
            // Four SELECTs go to the database as one batch separated by semicolons; Fill returns
            // one table per statement in this order, which the renames below rely on.
            StringBuilder Builder = new StringBuilder();
            //账面库存
            Builder.Append(SqlUtil.GetSelSql("*", "商品账面库存表", null) + ";");
            //实际库存
            Builder.Append(SqlUtil.GetSelSql("*", "商品实际库存表", null) + ";");
            //分仓账面库存
            Builder.Append(SqlUtil.GetSelSql("*", "商品分仓账面库存表", null) + ";");
            //分仓实际库存
            Builder.Append(SqlUtil.GetSelSql("*", "商品分仓实际库存表", null));

            DbDataAdapter EmDataAdaperForBomTable = EMDataAccessFactoryInf.GetDBDataAdapter();
            EmDataAdaperForBomTable.SelectCommand = EMDataAccessFactoryInf.GetDbCommand();
            EmDataAdaperForBomTable.SelectCommand.CommandText = Builder.ToString();
            EmDataAdaperForBomTable.SelectCommand.Transaction = transaction;
            DataSet Ds = new DataSet();
            EmDataAdaperForBomTable.Fill(Ds);
            // FillSchema runs after Fill and applies the source schema to the tables already
            // filled.
            EmDataAdaperForBomTable.FillSchema(Ds, SchemaType.Mapped);

            // The names let the helpers find a table by the tableName they are given.
            Ds.Tables[0].TableName = "商品账面库存表";
            Ds.Tables[1].TableName = "商品实际库存表";
            Ds.Tables[2].TableName = "商品分仓账面库存表";
            Ds.Tables[3].TableName = "商品分仓实际库存表";

            EmDataAdaperForBomTable.Dispose();
            return Ds;
        }

        /// <summary>
        /// 影响商品的库存
        /// </summary>
        /// <param name="affectWay">影响方式 账面库存，实际库存， 加权移动平均价</param>
        /// <param name="affectFlag">影响标志 0-无影响 1-加 2-减</param>
        /// <param name="operatorState">操作方向状态 1 -- 增加  -1-- 删除  -2 -- 修改领料申请单</param>
        /// <param name="mainTableDS">主表数字集</param>
        /// <param name="subTableDS">明细数据集</param>
        private void AffectStorage(string affectWay, int affectFlag, int operatorState, DataSet mainTableDS, DataSet subTableDS)
        {
            // A zero flag skips this way entirely; for the weighted price any non-zero flag runs
            // the same update, since the flag value is not passed on.
            if (affectFlag == 0)
                return;
            // Each stock way updates both the all-warehouse table and the per-warehouse table; an
            // unrecognised way does nothing.
            switch (affectWay)
            {
                case "账面库存":
                    AffectStorageInfo(affectFlag, "商品账面库存表", operatorState, mainTableDS, subTableDS);
                    AffectDifferentStorageInfo(affectFlag, "商品分仓账面库存表", operatorState, mainTableDS, subTableDS);
                    break;
                case "实际库存":
                    AffectStorageInfo(affectFlag, "商品实际库存表", operatorState, mainTableDS, subTableDS);
                    AffectDifferentStorageInfo(affectFlag, "商品分仓实际库存表", operatorState, mainTableDS, subTableDS);
                    break;
                case "加权移动平均价":
                    UpdateWeightedAveragePrice(operatorState, subTableDS);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 影响总仓的库存
        /// </summary>
        /// <param name="affectFlag">影响的标志</param>
        /// <param name="tableName">要修改的数据库表名称</param>
        /// <param name="operatorState">操作的状态</param>
        /// <param name="mainTableDS">主表数据集</param>
        /// <param name="subTableDS">明细表数据集</param>
        private void AffectStorageInfo(int affectFlag, string tableName, int operatorState, DataSet mainTableDS, DataSet subTableDS)
        {
            SqlCommand operatorCommand = new SqlCommand();
            // The MastField mapping is only checked for being non-empty here; the quantity column
            // is named by the 数量 entry in the first row of DetailFieldMapping.
            DataSet mastFieldMappingDS = DSXmlConvertor.GetDSFromXml(StockAndSellConfig["MastField"].ToString());
            if (mastFieldMappingDS.Tables.Count == 0 || mastFieldMappingDS.Tables[0].Rows.Count == 0)
                return;
            DataSet detailFieldMappingDS = DSXmlConvertor.GetDSFromXml(StockAndSellConfig["DetailFieldMapping"].ToString());
            if (detailFieldMappingDS.Tables.Count == 0 || detailFieldMappingDS.Tables[0].Rows.Count == 0)
                return;
            // A detail set with no tables changes nothing.
            if (subTableDS.Tables.Count <= 0) 
                return;

            foreach (DataRow subTableDR in subTableDS.Tables[0].Rows)
            {
                string operatorStorageSql;
                EMParameterList parameterList = new EMParameterList();
                // When the same goods number appears on more than one detail line, the snapshot is
                // reloaded inside the transaction, so a row inserted for an earlier line is seen
                // and later lines update it instead of inserting again.
                if (subTableDS.Tables[0].Select("商品编号='" + subTableDR["商品编号"].ToString() + "'").Length > 1)
                    initializtionStorageDS = GetDataTable(eMDataAccessFactoryInf, Transction);
                // With no existing row for the goods, a row is inserted; otherwise the stored
                // quantity is updated.
                if (initializtionStorageDS.Tables[tableName].Select("商品编号='" + subTableDR["商品编号"].ToString() + "'").Length <= 0)
                {
                    if (affectFlag == 1)
                    {
                        operatorStorageSql = SqlUtil.GetInsertsql(tableName, "商品编号,库存商品数量", "@GoodsID,@StorageGoodsCount");
                    }
                    else
                    {
                        // With flag 2 the inserted value is negated: quantity 3 with operatorState
                        // 1 inserts -3.
                        operatorStorageSql = SqlUtil.GetInsertsql(tableName, "商品编号,库存商品数量", "@GoodsID,0-@StorageGoodsCount");
                    }
                    // The parameter is quantity times operatorState, so a delete (-1) flips the
                    // sign: quantity 3 gives -3.
                    parameterList.Add("@StorageGoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()].ToString()) * operatorState);
                    parameterList.Add("@GoodsID", subTableDR["商品编号"]);
                    operatorCommand = (SqlCommand)this.eMDataAccessFactoryInf.GetDbCommand(operatorStorageSql, parameterList);
                    operatorCommand.Transaction = Transction;
                    operatorCommand.ExecuteNonQuery();
                }
                else
                {
                    if (affectFlag == 1)
                    {
                        // Flag 1 example: quantity 3 with operatorState 1 adds 3 to 库存商品数量.
                        operatorStorageSql = SqlUtil.GetUpdatesql(tableName, "库存商品数量=库存商品数量+@StorageGoodsCount", "商品编号=@GoodsID");
                    }
                    else
                    {
                        // Flag 2 example: quantity 3 with operatorState -1 makes the parameter -3,
                        // and subtracting -3 adds 3 back.
                        operatorStorageSql = SqlUtil.GetUpdatesql(tableName, "库存商品数量=库存商品数量-@StorageGoodsCount", "商品编号=@GoodsID");
                    }
                    parameterList.Add("@StorageGoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()].ToString()) * operatorState);
                    parameterList.Add("@GoodsID", subTableDR["商品编号"]);
                    operatorCommand = (SqlCommand)this.eMDataAccessFactoryInf.GetDbCommand(operatorStorageSql, parameterList);
                    operatorCommand.Transaction = Transction;
                    operatorCommand.ExecuteNonQuery();
                }
            }
            operatorCommand.Dispose();
        }

        /// <summary>
        /// 影响分仓库的库存
        /// </summary>
        /// <param name="affectFlag">影响的标志</param>
        /// <param name="tableName">要修改的数据库表名称</param>
        /// <param name="operatorState">操作的状态</param>
        /// <param name="mainTableDS">主表数据集</param>
        /// <param name="subTableDS">明细表数据集</param>
        private void AffectDifferentStorageInfo(int affectFlag, string tableName, int operatorState,DataSet mainTableDS, DataSet subTableDS)
        {
            SqlCommand operatorCommand = new SqlCommand();
            DataSet mastFieldMappingDS = DSXmlConvertor.GetDSFromXml(StockAndSellConfig["MastField"].ToString());
            if (mastFieldMappingDS.Tables.Count == 0 || mastFieldMappingDS.Tables[0].Rows.Count == 0)
                return;
            DataSet detailFieldMappingDS = DSXmlConvertor.GetDSFromXml(StockAndSellConfig["DetailFieldMapping"].ToString());
            if (detailFieldMappingDS.Tables.Count == 0 || detailFieldMappingDS.Tables[0].Rows.Count == 0)
                return;
            // The warehouse comes from the first row of the main table, in the column named by the
            // 仓库 entry of the MastField mapping, so every detail line is booked to that one
            // warehouse.
            string Storage = mainTableDS.Tables[0].Rows[0][mastFieldMappingDS.Tables[0].Rows[0]["仓库"].ToString()].ToString();

            if (subTableDS.Tables.Count <= 0) 
                return;

            foreach (DataRow subTableDR in subTableDS.Tables[0].Rows)
            {
                string operatorStorageSql;
                EMParameterList parameterList = new EMParameterList();
                // The same duplicate-goods reload applies here as for the all-warehouse tables.
                if (subTableDS.Tables[0].Select("商品编号='" + subTableDR["商品编号"].ToString() + "'").Length > 1)
                    initializtionStorageDS = GetDataTable(eMDataAccessFactoryInf, Transction);
                // The match uses goods number and warehouse together, so one goods item can have a
                // separate row per warehouse.
                if (initializtionStorageDS.Tables[tableName].Select("商品编号='" + subTableDR["商品编号"].ToString() + "' and 仓库='" + Storage + "'").Length <= 0)
                {
                    if (affectFlag == 1)
                    {
                        operatorStorageSql = SqlUtil.GetInsertsql(tableName, "商品编号,库存商品数量,仓库", "@GoodsID,@StorageGoodsCount,@Storage");
                    }
                    else
                    {
                        operatorStorageSql = SqlUtil.GetInsertsql(tableName, "商品编号,库存商品数量,仓库", "@GoodsID,0-@StorageGoodsCount,@Storage");
                    }
                    parameterList.Add("@StorageGoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()].ToString()) * operatorState);
                    parameterList.Add("@GoodsID", subTableDR["商品编号"]);
                    // The written warehouse is the mapped value used in the lookup above.
                    parameterList.Add("@Storage", Storage);
                    operatorCommand = (SqlCommand)this.eMDataAccessFactoryInf.GetDbCommand(operatorStorageSql, parameterList);
                    operatorCommand.Transaction = Transction;
                    operatorCommand.ExecuteNonQuery();
                }
                else
                {
                    if (affectFlag == 1)
                    {
                        operatorStorageSql = SqlUtil.GetUpdatesql(tableName, "库存商品数量=库存商品数量+@StorageGoodsCount", "商品编号=@GoodsID and 仓库=@Storage");
                    }
                    else
                    {
                        // As in the all-warehouse case, a negative operatorState turns this
                        // subtraction into an addition.
                        operatorStorageSql = SqlUtil.GetUpdatesql(tableName, "库存商品数量=库存商品数量-@StorageGoodsCount", "商品编号=@GoodsID and 仓库=@Storage");
                    }
                    parameterList.Add("@StorageGoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()].ToString()) * operatorState);
                    parameterList.Add("@GoodsID", subTableDR["商品编号"]);
                    parameterList.Add("@Storage", Storage);
                    operatorCommand = (SqlCommand)this.eMDataAccessFactoryInf.GetDbCommand(operatorStorageSql, parameterList);
                    operatorCommand.Transaction = Transction;
                    operatorCommand.ExecuteNonQuery();
                }
            }
            operatorCommand.Dispose();
        }

        /// <summary>
        /// 修改加权平均价格
        /// </summary>
        /// <param name="operatorState">操作的状态</param>
        /// <param name="subTableDS">明细表数据集</param>
        private void UpdateWeightedAveragePrice(int operatorState, DataSet subTableDS)
        {
            SqlCommand operatorCommand = new SqlCommand();
            // Only DetailFieldMapping is needed here, for the 数量 and 金额 column names; the affect
            // flag plays no part.
            DataSet detailFieldMappingDS = DSXmlConvertor.GetDSFromXml(StockAndSellConfig["DetailFieldMapping"].ToString());
            if (detailFieldMappingDS.Tables.Count <= 0) 
                return;

            if (detailFieldMappingDS.Tables[0].Rows.Count <= 0) 
                return;

            if (subTableDS.Tables.Count <= 0) 
                return;

            foreach (DataRow subTableDR in subTableDS.Tables[0].Rows)
            {
                // New price = (库存量*进货价 + signed amount)/(库存量 + signed quantity). Example: stock 10
                // at price 5, a line with quantity 2, amount 14 and operatorState 1 gives
                // (50+14)/12 ≈ 5.33.
                string calculateWeightedAveragePriceSql = SqlUtil.GetUpdatesql("商品信息表", "进货价=(库存量*进货价+@GoodsMoney)/(库存量+@GoodsCount)", "商品编号=@GoodsID");
                string selectGoodsCountSql = SqlUtil.GetSelSql("库存量", "商品信息表", "商品编号=@GoodsID");
                EMParameterList parameterList = new EMParameterList();
                parameterList.Add("@GoodsID", subTableDR["商品编号"]);
                // The current 库存量 is read first; if it plus the signed quantity is zero or less,
                // the price is set to 0.0 and the division is not run. Example: stock 10 and a
                // delete (-1) of quantity 10 gives 0, so the price becomes 0.0.
                if (ToDouble(ContractMgrService.Logic.DataSetPrimitives.SelectDataSet(CommandType.Text, "商品信息表", selectGoodsCountSql, new string[] { "@GoodsID" }, new Object[] { subTableDR["商品编号"] }, Transction.Connection, Transction).Tables[0].Rows[0]["库存量"].ToString())
                    + ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()]) * operatorState <= 0.0)
                {
                    // This statement uses only @GoodsID, so the money and count parameters are
                    // added only in the else branch.
                    calculateWeightedAveragePriceSql = SqlUtil.GetUpdatesql("商品信息表", "进货价=0.0", "商品编号=@GoodsID");
                }
                else
                {
                    parameterList.Add("@GoodsMoney", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["金额"].ToString()]) * operatorState);
                    parameterList.Add("@GoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()]) * operatorState);
                }

                operatorCommand = (SqlCommand)this.eMDataAccessFactoryInf.GetDbCommand(calculateWeightedAveragePriceSql, parameterList);
                operatorCommand.Transaction = Transction;
                operatorCommand.ExecuteNonQuery();
            }
            operatorCommand.Dispose();
        }


        /// <summary>
        /// 对象转换成浮点有效性判断(如果出现错误则抛异常)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private Double ToDouble(Object obj)
        {
            try
            {
                // null, DBNull and an empty string count as 0.0; any conversion failure is thrown
                // again as a plain Exception with a fixed message.
                if (obj == null || obj is System.DBNull || obj.Equals(System.String.Empty))
                {
                    return 0.0;
                }
                else
                {
                    return Convert.ToDouble(obj);
                }
            }
            catch
            {
                throw new Exception("已经完全不行了。");
            }
        }

        /// <summary>
        /// 对象转换成整型有效性判断(如果出现错误则返回0)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private Int32 ToInt32(Object obj)
        {
            // The same empty cases give 0, but here conversion errors are not caught.
            if (obj == null || obj is System.DBNull || obj.Equals(System.String.Empty))
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 修改商品库存量
        /// </summary>
        /// <param name="operatorState">操作的状态</param>
        /// <param name="subTableDS">明细表数据集</param>
        private void UpdateGoodsInfo(int operatorState, DataSet subTableDS, int flag)
        {
            // Only flags 1 and 2 change 库存量: flag 1 adds quantity × operatorState and flag 2
            // subtracts it. Example: quantity 4, operatorState 1 and flag 2 give @GoodsCount -4.
            if (flag == 1 || flag == 2)
            {
                SqlCommand operatorCommand = new SqlCommand();
                DataSet detailFieldMappingDS = DSXmlConvertor.GetDSFromXml(StockAndSellConfig["DetailFieldMapping"].ToString());
                if (detailFieldMappingDS.Tables.Count == 0 || detailFieldMappingDS.Tables[0].Rows.Count == 0)
                    return;
                // One UPDATE text serves every line and only the parameters change; it updates
                // 库存量, not 进货价.
                string calculateWeightedAveragePriceSql = SqlUtil.GetUpdatesql("商品信息表", "库存量=库存量+@GoodsCount", "商品编号=@GoodsID");
                if (subTableDS.Tables.Count <= 0)
                    return;
                foreach (DataRow subTableDR in subTableDS.Tables[0].Rows)
                {
                    EMParameterList parameterList = new EMParameterList();
                    if (flag == 1)
                    {
                        parameterList.Add("@GoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()]) * operatorState);
                    }
                    else
                    {
                        parameterList.Add("@GoodsCount", ToDouble(subTableDR[detailFieldMappingDS.Tables[0].Rows[0]["数量"].ToString()]) * operatorState * -1.0);
                    }

                    parameterList.Add("@GoodsID", subTableDR["商品编号"]);

                    operatorCommand = (SqlCommand)this.eMDataAccessFactoryInf.GetDbCommand(calculateWeightedAveragePriceSql, parameterList);
                    operatorCommand.Transaction = Transction;
                    operatorCommand.ExecuteNonQuery();
                }
                operatorCommand.Dispose();
            }
        }

        /// <summary>
        /// Shared transaction set through SqlTansction. Every command, the stock snapshot and the
        /// reads in UpdateWeightedAveragePrice run in it, and UpdateWeightedAveragePrice also takes
        /// its connection from it.
        /// </summary>
        private System.Data.SqlClient.SqlTransaction Transction;
        public System.Data.SqlClient.SqlTransaction SqlTansction { set { Transction = value; } }
    }
}
