/*
 * Wraps an interGridCalcuCofig instance so that its bool-plus-error-text results become exceptions
 * for the caller. Read calls receive rows as a string and turn them into a DataSet through
 * OperateDataSet.ToDataSet, while save, delete and update return nothing on success. Save and the
 * reads throw on any false result, whereas delete and update throw only when the result is false
 * and the error text is non-empty.
 */
using System;
using System.Data;
using MinoLix.OperateDataSet;

    public class RemGridCalculateConfigServiceOp
    {
        /// <summary>
        /// One service object per wrapper, created in the constructor and reused by every method.
        /// </summary>
        private interGridCalcuCofig RGCCSM;

        public RemGridCalculateConfigServiceOp()
        {
            RGCCSM = new interGridCalcuCofig();
        }


        /// <summary>
        /// 删除字段计算配置数据
        /// </summary>
        /// <param name="iFunCode">功能代码</param>
        /// <param name="userID">用户ID</param>
        public void DeleteSysFreeGridConfig(int iFunCode, string userID)
        {
            string errInfo = "";
            bool flag = RGCCSM.DeleteSysFreeGridConfig(iFunCode, userID, out errInfo);
            // A false result with empty errInfo is passed over silently, so the caller cannot tell
            // it from success.
            if (!flag && !string.IsNullOrEmpty(errInfo))
            {
                throw new Exception(errInfo);
            }
        }

        /// <summary>
        /// 保存字段计算配置数据
        /// </summary>
        /// <param name="ColumnName">列名</param>
        /// <param name="IsUse">是否使用(总计，最大，最小，平均，不用)</param>
        /// <param name="iFunCode">功能代码</param>
        public void SaveSysFreeGridConfig(string ColumnName, string IsUse, int iFunCode, string UserId)
        {
            string errInfo = "";
            bool flag = RGCCSM.SaveSysFreeGridConfig(ColumnName, IsUse, iFunCode, UserId, out errInfo);
            if (!flag)
            {
                // Throws even when errInfo is empty, giving an exception with an empty message.
                throw new Exception(errInfo);
            }
        }


        /// <summary>
        /// 获取一条空记录集
        /// </summary>
        /// <param name="TableOrViewName">表名或视图名</param>
        /// <returns>一条空记录集</returns>
        public DataSet GetNullDataSet(string TableOrViewName)
        {
            string errInfo = "";
            string rows = "";
            DataSet ds = null;
            // Calls the same GetTableSchema as the GetTableSchema method below, and both convert
            // the rows the same way.
            bool flag = RGCCSM.GetTableSchema(TableOrViewName, out rows, out errInfo);
            if (!flag)
            {
                throw new Exception(errInfo);
            }
            // Conversion happens only after the flag check, so a failed call never reaches
            // ToDataSet.
            ds = OperateDataSet.ToDataSet(rows);
            return ds;
        }

        /// <summary>
        /// 获取字段计算配置数据
        /// </summary>
        /// <param name="iFunCode">功能代码</param>
        /// <param name="sUserID">用户ID</param>
        /// <returns>返回字段配置</returns>
        public DataSet SysFreeGridConfig(int iFunCode, string sUserID)
        {
            string errInfo = "";
            string rows = "";
            DataSet ds = null;
            bool flag = RGCCSM.GetSysFreeGridConfig(iFunCode, sUserID, out rows, out errInfo);
            if (!flag)
            {
                throw new Exception(errInfo);
            }
            ds = OperateDataSet.ToDataSet(rows);
            return ds;
        }

        /// <summary>
        /// 从指定的表名或视图名获取字段信息并生成记录集返回
        /// </summary>
        /// <param name="DataViewName">数据视图名（或表名）</param>
        /// <returns>生成的记录集</returns>
        public DataSet GetTableSchema(string DataViewName)
        {
            string errInfo = "";
            string rows = "";
            DataSet ds = null;
            bool flag = RGCCSM.GetTableSchema(DataViewName, out rows, out errInfo);
            if (!flag)
            {
                throw new Exception(errInfo);
            }
            ds = OperateDataSet.ToDataSet(rows);
            return ds;
        }

        /// <summary>
        /// internal, so only code in the same assembly can call it; failure handling matches
        /// DeleteSysFreeGridConfig.
        /// </summary>
        internal void UpdateSysFreeGridConfig(string CountType, string SavedFieldName, int FuncCode, string UserId)
        {
            string errInfo = "";
            bool flag = RGCCSM.UpdateSysFreeGridConfig(CountType, SavedFieldName, FuncCode, UserId, out errInfo);
            if (!flag && !string.IsNullOrEmpty(errInfo))
            {
                throw new Exception(errInfo);
            }
        }
    }
