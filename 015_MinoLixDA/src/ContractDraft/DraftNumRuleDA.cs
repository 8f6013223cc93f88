/*
 * Stores contract-numbering rules and links each contract template to the rule it uses, through
 * two tables: the rule table 格式化合同草案模板编号规则表 and the selection table 格式化合同草案选用编号规则表, whose rows
 * pair 合同模板编号 with 编号规则编号. Every method builds its SQL with SqlUtil and binds values through
 * ParamList, which is inherited from DAOBase and shared by every method. Most methods clear
 * ParamList first, so calls on one instance must run one at a time. Write methods return a bool
 * and an errMsg out value instead of throwing, and read methods return null when an exception
 * occurs. A rule can be deleted only while no selection row points at it.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace MinoLix.DA.ContractDraft
{
    /// <summary>
    /// [合同范本管理]选用配置DA
    /// </summary>
    public class DraftNumRuleDA : DAOBase
    {
        /// <summary>
        /// 选用编号规则
        /// </summary>
        /// <param name="NumRuleID"></param>
        /// <param name="DraftID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                // The select is filtered on the template id alone, so the filled table holds the
                // template's existing selection rows, or none when the template has no rule yet.
                string strSql = SqlUtil.GetSelSql("合同模板编号,编号规则编号", "格式化合同草案选用编号规则表", "合同模板编号=@DraftID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@DraftID", DraftID);
                DbDataAdapter adapter = DaoService.GetDBDataAdapter();
                DbCommand selectCmd = DaoService.GetDbCommand(strSql, ParamList);
                adapter.SelectCommand = selectCmd;
                // The builder is not read again. A DbCommandBuilder bound to the adapter is what
                // lets adapter.Update generate INSERT or UPDATE commands from this single-table
                // select.
                DbCommandBuilder builder = DaoService.GetDBCommandBuilder(adapter);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                DataTable dt = ds.Tables[0];
                // This branch makes the method an upsert. For example, for template T1 with no
                // row, a new row (T1, R2) is added in the Added state and becomes an INSERT. If T1
                // already has a row, that row is edited and becomes an UPDATE.
                if (dt.Rows.Count == 0)
                {
                    DataRow drNewRow = dt.NewRow();
                    drNewRow["合同模板编号"] = DraftID;
                    drNewRow["编号规则编号"] = NumRuleID;
                    dt.Rows.Add(drNewRow);
                }
                else
                {
                    // Only the first matching row is edited. If the table holds more than one row
                    // for the template, the others keep their old rule.
                    DataRow drOldRow = dt.Rows[0];
                    drOldRow.BeginEdit();
                    drOldRow["合同模板编号"] = DraftID;
                    drOldRow["编号规则编号"] = NumRuleID;
                    drOldRow.EndEdit();
                }
                // Update sends only the rows changed above: one inserted row or one modified row,
                // never both.
                adapter.Update(ds);
            }
            catch (Exception e)
            {
                // e.ToString() carries the exception type and stack trace, not just the message.
                // Callers should test the returned bool rather than errMsg.
                errMsg = e.ToString();
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="NumRuleID"></param>
        /// <param name="DraftID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                // This inserts a row without checking for an existing one, unlike
                // UpdataDraftChooseNumRule. Whether a second row for the same template is accepted
                // depends only on the table's constraints.
                string strSql = SqlUtil.GetInsertsql("格式化合同草案选用编号规则表", "编号规则编号,合同模板编号", "@NumRuleID,@DraftID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@DraftID", DraftID);
                DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 删除合同选用编号规则
        /// </summary>
        /// <param name="DraftID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DelDraftChooseNumRule(string DraftID, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                // Every selection row for the template is removed. If there are no matching rows,
                // the method still returns true.
                string strSql = SqlUtil.GetDelsql("格式化合同草案选用编号规则表", "合同模板编号=@DraftID");
                ParamList.Clear();
                ParamList.Add("@DraftID", DraftID);
                DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 得到所有编号规则列表
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public DataSet GetDraftNumRuleList(out string errMsg)
        {
            errMsg = "";
            try
            {
                // ParamList is not cleared here, so parameters left by an earlier call on this
                // instance are passed along with a query that has no placeholders.
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案模板编号规则表");
                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return null;
            }
        }
        /// <summary>
        /// 根据编号得到编号规则
        /// </summary>
        /// <param name="NumRuleID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public DataSet GetDraftNumRuleListByNumRuleID(string NumRuleID, out string errMsg)
        {
            errMsg = "";
            try
            {
                // The filter uses the rule table's 编号 column, so the result holds at most the rows
                // with that rule id, and an unknown id gives an empty table rather than null.
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案模板编号规则表", "编号=@NumRuleID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return null;
            }
        }
        /// <summary>
        /// 添加编号规则
        /// </summary>
        /// <param name="NumRuleID"></param>
        /// <param name="NumRule"></param>
        /// <param name="NumRuleLeft"></param>
        /// <param name="NumRuleRight"></param>
        /// <param name="IsIncrease"></param>
        /// <returns></returns>
        public bool AddDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                //编号,排序规则,编号前缀,编号后缀,是否自增
                string strSql = SqlUtil.GetInsertsql("格式化合同草案模板编号规则表", "编号,排序规则,编号前缀,编号后缀,是否自增", "@NumRuleID,@NumRule,@NumRuleLeft,@NumRuleRight,@IsIncrease");
                // Each parameter name must match a placeholder in the values list above. The order
                // of the Add calls does not matter, but the column order and the value order in
                // the SQL must line up.
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@NumRule", NumRule);
                ParamList.Add("@NumRuleLeft", NumRuleLeft);
                ParamList.Add("@NumRuleRight", NumRuleRight);
                ParamList.Add("@IsIncrease", IsIncrease);
                DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 修改编号规则
        /// </summary>
        /// <param name="NumRuleID"></param>
        /// <param name="NumRule"></param>
        /// <param name="NumRuleLeft"></param>
        /// <param name="NumRuleRight"></param>
        /// <param name="IsIncrease"></param>
        /// <returns></returns>
        public bool EditDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                // Every column except the key 编号 is overwritten. An id that matches no row updates
                // nothing and still returns true, because the result of ExecuteNonQuery is
                // ignored.
                string strSql = SqlUtil.GetUpdatesql("格式化合同草案模板编号规则表", "排序规则=@NumRule,编号前缀=@NumRuleLeft,编号后缀=@NumRuleRight,是否自增=@IsIncrease", "编号=@NumRuleID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@NumRule", NumRule);
                ParamList.Add("@NumRuleLeft", NumRuleLeft);
                ParamList.Add("@NumRuleRight", NumRuleRight);
                ParamList.Add("@IsIncrease", IsIncrease);
                DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Removes a rule only if no template's selection row references it. Otherwise it returns
        /// false with a usage message and leaves the rule in place.
        /// </summary>
        public bool DelDraftNumRule(string NumRuleID, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                // The delete statement is built first but runs only after the usage check below
                // finds no referencing rows.
                string strSql = SqlUtil.GetDelsql("格式化合同草案模板编号规则表", "编号=@NumRuleID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                //判断是否被使用
                string strCheckSql = SqlUtil.GetSelSql("*", "格式化合同草案选用编号规则表", "编号规则编号=@NumRuleID");
                // The check and the delete share the same ParamList, which is safe because both
                // statements use the single parameter @NumRuleID.
                DataSet ds = DaoService.GetDBDataSet(CommandType.Text, strCheckSql, ParamList);
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
                }
                else
                {
                    // This is a refusal, not an exception: errMsg holds a fixed message instead of
                    // exception text.
                    ret = false;
                    errMsg = "该编号规则已经被使用！无法删除！";
                }
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 得到合同范本的编号规则配置
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        public DataSet GetTemplateDraftNumRule(string TemplateID, out string errMsg)
        {
            errMsg = "";
            try
            {
                // This is the read-only form of the lookup in UpdataDraftChooseNumRule. It returns
                // the template's selection rows, which is an empty table when the template has not
                // chosen a rule.
                string strSql = SqlUtil.GetSelSql("合同模板编号,编号规则编号", "格式化合同草案选用编号规则表", "合同模板编号=@TemplateID");
                ParamList.Clear();
                ParamList.Add("@TemplateID", TemplateID);
                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return null;
            }
        }


    }
}
