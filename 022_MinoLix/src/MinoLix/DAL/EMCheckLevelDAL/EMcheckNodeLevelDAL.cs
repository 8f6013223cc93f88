/*
 * Loads a tree-shaped result set into TreeNodeDS, lets the caller edit it, and writes the edits
 * back through a command builder, all on a connection and transaction that the caller supplies.
 * The caller must set conn, trans and selSql before calling Init, because Init runs selSql and
 * keeps the adapter and builder in fields. UpdateChildNodes reuses those fields, so Init must run
 * first. LoadConfig runs a separate parameterised query on the same connection and transaction and
 * returns a new DataSet without touching TreeNodeDS.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
namespace MinoLix.DAL.EMCheckLevelDAL
{
    public class EMCheckNodeLevelDAL : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// Filled by Init and later saved back by UpdateChildNodes; changes made to its rows are
        /// what gets written.
        /// </summary>
        public DataSet TreeNodeDS;
        public string selSql;//自定义返回的结果集,树形结构
        public DbConnection conn;
        public DbTransaction trans;
        /// <summary>
        /// Built from ada in GetTreeNodeDS; it derives the update statement from the select
        /// command, so selSql must return a key column for that statement to be generated.
        /// </summary>
        private DbCommandBuilder dbb;
        private DbDataAdapter ada;
        public EMCheckNodeLevelDAL()
        {
        }
        public void Init()
        {
            GetTreeNodeDS();
        }

        /// <summary>
        /// 加载子节点数据
        /// </summary>
        /// <param name="selSql"></param>
        /// <param name="paraName"></param>
        /// <param name="paraVal"></param>
        /// <returns></returns>
        public DataSet LoadConfig(string selSql, string[] paraName, object[] paraVal)
        {
            try
            {
                // This local adapter shadows the ada field, so the query leaves the tree adapter
                // used by UpdateChildNodes untouched.
                DbDataAdapter ada = DaoService.GetDBDataAdapter();
                ParamList.Clear();
                // paraName and paraVal are paired by index, so paraVal must be at least as long as
                // paraName.
                for (int i = 0; i < paraName.Length; i++)
                {
                    ParamList.Add(paraName[i], paraVal[i]);
                }
                DbCommand command = DaoService.GetDbCommand(conn, selSql, ParamList);
                // Putting the command in the caller's transaction lets it see uncommitted work
                // already done in trans.
                command.Transaction = trans;
                ada.SelectCommand = command;
                DataSet ds = new DataSet();
                ada.Fill(ds);
                return ds;  
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取树形结构的数据集
        /// </summary>
        private void GetTreeNodeDS()
        {
            TreeNodeDS = new DataSet();
            try
            { 
                ada = DaoService.GetDBDataAdapter();
                ParamList.Clear();
                DbCommand command = DaoService.GetDbCommand(conn, selSql, ParamList);
                command.Transaction = trans;
                ada.SelectCommand = command;
                dbb = DaoService.GetDBCommandBuilder(ada);
                // Fill adds the rows as unchanged, so only later edits to TreeNodeDS count as
                // changes for Update.
                ada.Fill(TreeNodeDS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void UpdateChildNodes()
        {
            // The update command is taken from the builder at save time and bound to trans; Update
            // then writes the changed rows of TreeNodeDS inside that transaction.
            ada.UpdateCommand = dbb.GetUpdateCommand();
            ada.UpdateCommand.Transaction = trans;
            ada.Update(TreeNodeDS); 
        }
    }
}
