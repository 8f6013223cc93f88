/*
 * Data-access helper built on DAOBase. It reads whole business tables and checks two fixed tables
 * for parent-ID columns. Each query builds its SELECT text through SqlUtil.GetSelSql and runs it
 * through DataAccess.GetDBDataSet with the inherited ParamList.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.Util.Str;


namespace ContractMgrService.ROService.Logic.ProjectTree
{
    /// <summary>
    /// Wd 树的数据库访问逻辑
    /// </summary>
    class ProjectTreeDAO: MinoLix.DA.DAOBase
    {

        #region 取
        /// <summary>
        /// 取业务表数据集
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="SearchField"></param>
        /// <returns></returns>
        public DataSet GetAllDS(string TableName, string SearchField)
        {
            // The column list SearchField and the table name both go into SqlUtil.GetSelSql to
            // form the query text.
            string strSql = SqlUtil.GetSelSql(SearchField, TableName);
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
            return ds;
        }

        //判断业务表内是否加了相应的父ID字段
        public bool IsExistParentProjId()
        {
            // The condition 1<>1 is false for every row, so the query returns the column layout of
            // 项目表 with no data.
            string strSql = SqlUtil.GetSelSql("*", "项目表", "1<>1");
            // ParamList is emptied first, so no parameters left from an earlier call reach this
            // query.
            ParamList.Clear();
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
            // The answer comes from the schema alone: true only when the column 上级项目编号 exists.
            if (ds.Tables[0].Columns.Contains("上级项目编号"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //判断业务表内是否加了相应的父ID字段
        public bool IsExistParentContractId()
        {
            // The same schema-only check, here for 合同表 and the column 上级合同编号.
            string strSql = SqlUtil.GetSelSql("*", "合同表", "1<>1");
            ParamList.Clear();
            DataSet ds = new DataSet();
            ds = DataAccess.GetDBDataSet(CommandType.Text, strSql, ParamList);
            if (ds.Tables[0].Columns.Contains("上级合同编号"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

    }
}
