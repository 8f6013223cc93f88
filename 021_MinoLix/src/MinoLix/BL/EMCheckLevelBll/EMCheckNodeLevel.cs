/*
 * Validates and saves a tree-coded record's position for a module, inside the caller's connection
 * and transaction. Check reads the module's EMCheckLevel rows and, for each one, sets
 * EMCheckNode's static column names, loads every other row of the module's table into the DAL, and
 * rejects a record that is its own parent or whose parent chain leads back to it. Save depends on
 * the state Check leaves behind: dal, _currentNode and the static fields. It also needs MainDs and
 * FromDBMainDs, which the caller assigns. Save rebuilds the full path text of the record and every
 * descendant and writes the descendants through the DAL.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.DAL.EMCheckLevelDAL;
using MinoLix.Util.Str;
using MinoLix.DataCache;
using MinoLix.EMData;
using System.Data.Common;

namespace MinoLix.BL.EMCheckLevelBll
{
    /// <summary>
    /// 节点分类管理主类
    /// </summary>
    public class EMCheckNodeLevel
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        public int GNID;
        /// <summary>
        /// 操作编码
        /// </summary>
        public string SourceID;

        /// <summary>
        /// Both are handed to the DAL in Check, so its queries run in the caller's transaction.
        /// </summary>
        public DbConnection _conn;
        public DbTransaction _trans;
        /// <summary>
        /// 增加的主表数据
        /// </summary>
        public DataSet MainDs;
        /// <summary>
        /// 数据库中主表数据
        /// </summary>
        public DataSet FromDBMainDs;
        /// <summary>
        /// 系统缓存数据
        /// </summary>
        private DataCacheFactory dataCache;
        /// <summary>
        /// 当前节点数据
        /// </summary>
        private EMCheckNode _currentNode;
        /// <summary>
        /// 分类检查代理数据对象
        /// </summary>
        private EMCheckNodeLevelDAL dal;

        /// <summary>
        /// MainDs and FromDBMainDs are not set here; the caller must assign them before calling
        /// Check.
        /// </summary>
        public EMCheckNodeLevel(int gnid, DbConnection conn, DbTransaction trans)
        {
            GNID = gnid;
            _conn = conn;
            _trans = trans;
            dataCache = new DataCacheFactory();
        }
        /// <summary>
        /// 检查节点层级
        /// </summary>
        /// <param name="errMsg">异常输出</param>
        /// <returns>节点层级检查结果</returns>
        public EMNodeCheckResult Check(out string errMsg)
        {
            errMsg = "";
            // A new DAL is made on every Check, and Save uses the one from the last Check, so
            // calling Save before Check meets a null dal.
            dal = new EMCheckNodeLevelDAL();
            dal.trans = _trans;
            dal.conn = _conn;
            //取层级检查配置数据
            string fieldString = "*";
            string tabelName = "EMCheckLevel";
            string whereString = "MainGNID=@GNID";
            string sql = SqlUtil.GetSelSql(fieldString, tabelName, whereString);
            DataSet config = dal.LoadConfig(sql, new string[] { "@GNID" }, new object[] { GNID });
            if (config.Tables[0].Rows.Count > 0)
            {
                //对各检查配置进行循环
                foreach (DataRow drConfig in config.Tables[0].Rows)
                {
                    // The module's table name comes from the cache, looked up by the config row's
                    // MainGNID.
                    MinoLix.EMData.SysModuleList sysModule = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID",int.Parse(drConfig["MainGNID"].ToString()));
                    //检查配置对应的表名
                    string tbName = sysModule.DataTableName;
                    // Only the first row of MainDs is treated as the edited record.
                    DataRow dr = MainDs.Tables[0].Rows[0];
                    // These statics are overwritten for each config row, so after the loop, and in
                    // Save, they hold the last row's columns.
                    EMCheckNode.NodeValueField = drConfig["NodeField"].ToString();
                    EMCheckNode.ParentNodeField = drConfig["ParentNodeField"].ToString();
                    string nodeTextField = drConfig["NodeGetField"].ToString();
                    string nodeSetField = drConfig["NodeSetField"].ToString();
                    EMCheckNode.NodeTextField = nodeTextField;
                    EMCheckNode.NodeSetField = nodeSetField;

                    string valueString = dr[EMCheckNode.NodeValueField].ToString();
                    _currentNode = new EMCheckNode(valueString, dr[nodeTextField].ToString());

                    fieldString = EMCheckNode.NodeValueField + "," + EMCheckNode.ParentNodeField + "," + nodeTextField + "," + nodeSetField;
                    tabelName = tbName;
                    // Leaves the edited record out of the tree data, with quotes doubled; for
                    // example, the value O'B gives Code<>'O''B'.
                    whereString = EMCheckNode.NodeValueField + "<>'" + valueString.Replace("'", "''") + "'";
                    sql = SqlUtil.GetSelSql(fieldString, tabelName, whereString);

                    dal.selSql = sql;
                    dal.Init();
                    EMCheckNode.TreeDataSource = dal.TreeNodeDS;

                    string parentValueString = dr[EMCheckNode.ParentNodeField].ToString();
                    // A parent equal to the record's own value is rejected before any climbing.
                    if (_currentNode.NodeValue == parentValueString)
                    {
                        errMsg = "自己不能作为上级节点";
                        return EMNodeCheckResult.SelfError;
                    }
                    else
                    {
                        // The parent is set first and the node published as CurrentNode before the
                        // climb, because EMCheckNode resolves the edited value through
                        // CurrentNode.
                        _currentNode.GetParentNode(parentValueString);
                        EMCheckNode.CurrentNode = _currentNode;
                        //递归检查节点
                        _currentNode.CheckParentFlag(_currentNode);
                        if (!_currentNode.IsChecked)
                        {
                            errMsg = "级别错误";
                            return EMNodeCheckResult.ChildrenError;
                        }
                    }
                }
                // Returned only when every config row passes; the first failure returns at once
                // and skips the remaining rows.
                return EMNodeCheckResult.Successed;
            }
            else
            {
                // No config rows for the module means no check at all.
                return EMNodeCheckResult.NotConfig;
            }
        }
        /// <summary>
        /// 保存当前及下级节点
        /// </summary>
        public void Save()
        {
            // The current node's ancestors were collected by CheckParentFlag during Check.
            SetNodeVal(_currentNode);
            _currentNode.SetChildNodeList();
            foreach (EMCheckNode node in _currentNode.ChildrenNodeList)
            {
                // Each descendant's climb reaches CurrentNode, so its path uses the record's new
                // parent and new text.
                node.SetParentNodeList();
                SetNodeVal(node);
            }
            // Writes the rows of TreeNodeDS edited in SetNodeVal.
            dal.UpdateChildNodes();
        }
        /// <summary>
        /// 设置全文及简称
        /// </summary>
        /// <param name="node">节点</param>
        private void SetNodeVal(EMCheckNode node)
        {
            // Example: record B under A has ancestors [A], so the path becomes "A/B". Its child C
            // has ancestors [B, A], giving "A/B/C".
            StringBuilder sb = new StringBuilder();
            sb.Append(node.NodeText);
            foreach (EMCheckNode pNode in node.ParentNodeList)
            {
                // The edited value takes _currentNode's text, which is the new text from MainDs.
                if (pNode.NodeValue == _currentNode.NodeValue)
                {
                    sb.Insert(0, _currentNode.NodeText + "/");
                }
                else
                {
                    sb.Insert(0, pNode.NodeText + "/");
                }
            }
            // The edited record is written to the first row of both MainDs and FromDBMainDs. A
            // descendant only gets its path column changed in the tree data.
            if (ReferenceEquals(node, _currentNode))
            {
                DataRow dr = MainDs.Tables[0].Rows[0];
                dr[EMCheckNode.NodeSetField] = sb.ToString();
                dr[EMCheckNode.NodeTextField] = node.NodeText;
                FromDBMainDs.Tables[0].Rows[0][EMCheckNode.NodeSetField] = sb.ToString();
                FromDBMainDs.Tables[0].Rows[0][EMCheckNode.NodeTextField] = node.NodeText;
            }
            else
            {
                DataRow[] drs = dal.TreeNodeDS.Tables[0].Select(EMCheckNode.NodeValueField + "='" + node.NodeValue + "'");
                if (drs.Length > 0)
                {
                    drs[0].BeginEdit();
                    drs[0][EMCheckNode.NodeSetField] = sb.ToString();
                    drs[0].EndEdit();
                }
            }
        }
    }
}
