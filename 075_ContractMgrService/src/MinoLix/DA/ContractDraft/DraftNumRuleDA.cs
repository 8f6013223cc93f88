/*
 * Data access for contract draft numbering rules, working against two tables: the rule table and
 * the table that links each contract template to its chosen rule. Each method fills the shared
 * ParamList from DAOBase, builds SQL through SqlUtil and runs it through DaoService. No method
 * lets an exception escape: methods that return bool give false and put the full exception text in
 * errMsg, and query methods give null instead. The link-table methods and the rule-table methods
 * are tied together only by DelDraftNumRule, which refuses to delete a rule that any template
 * still links to.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.Util.DS;

namespace MinoLix.DA.ContractDraft
{
    public class DraftNumRuleDA : DAOBase
    {
        //编辑合同模板使用的编号规则
        public bool UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {
            bool result = true;
            errMsg = "";
            try
            {
                String strSql = SqlUtil.GetSelSql("合同模板编号,编号规则编号", "格式化合同草案选用编号规则表", "合同模板编号=@DraftID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@DraftID", DraftID);
                DbDataAdapter adapter = DaoService.GetDBDataAdapter();
                DbCommand command = DaoService.GetDbCommand(strSql, ParamList);
                adapter.SelectCommand = command;
                // The command builder made from this adapter is what supplies the insert and
                // update commands that adapter.Update needs at the end; without this step the
                // write-back has no commands to run.
                DaoService.GetDBCommandBuilder(adapter);
                DataSet tempData = new DataSet();
                adapter.Fill(tempData);
                DataTable dataTable = tempData.Tables[0];
                // Example: with no row for DraftID "D1", a new row (D1, R2) is added; calling
                // again with R3 finds that row and changes its rule to R3. If several rows share
                // the template number, only the first one read is changed.
                if (dataTable.Rows.Count == 0)
                {
                    //没有此记录就添加
                    DataRow newRow = dataTable.NewRow();
                    newRow["合同模板编号"] = DraftID;
                    newRow["编号规则编号"] = NumRuleID;
                    dataTable.Rows.Add(newRow);
                }
                else
                {
                    //有记录就修改
                    DataRow currentRow = dataTable.Rows[0];
                    currentRow.BeginEdit();
                    currentRow["合同模板编号"] = DraftID;
                    currentRow["编号规则编号"] = NumRuleID;
                    currentRow.EndEdit();

                }
                // Update sends only the rows marked as added or modified, so exactly one INSERT or
                // one UPDATE reaches the database here.
                adapter.Update(tempData);

            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                result = false;
            }
            return result;
        }

        //为合同草案挑选合同模板编号规则
        public bool AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
        {
            bool result = true;
            errMsg = "";
            try
            {
                String strSql = SqlUtil.GetInsertsql("格式化合同草案选用编号规则表",
                                                     "编号规则编号,合同模板编号",
                                                     "@NumRuleID,@DraftID");

                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@DraftID", DraftID);

                DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);

            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                result = false;
            }
            return result;
        }

        //删除合同草案挑选的合同模板编号规则
        public bool DelDraftChooseNumRule(string DraftID, out string errMsg)
        {
            bool result = true;
            errMsg = "";
            try
            {
                String strSql = SqlUtil.GetDelsql("格式化合同草案选用编号规则表",
                                                  "合同模板编号=@DraftID");

                ParamList.Clear();
                ParamList.Add("@DraftID", DraftID);

                DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);

            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                result = false;
            }
            return result;
        }

        //获取合同模板使用的编号规则
        public DataSet GetDraftNumRuleList(out string errMsg)
        {
            errMsg = "";
            try
            {
                String strSql = SqlUtil.GetSelSql("*", "格式化合同草案模板编号规则表");


                // Returns every rule row in one table; on failure the caller gets null and must
                // check errMsg instead.
                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                return null;
            }
        }

        //GetDraftNumRuleListByNumRuleID  获取指定编号的编号规则
        public DataSet GetDraftNumRuleListByNumRuleID(string NumRuleID,out string errMsg)
        {
            errMsg = "";
            try
            {
                String strSql = SqlUtil.GetSelSql("*", "格式化合同草案模板编号规则表", "编号=@NumRuleID");
                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);

                // Filters on the rule's 编号 column; an unknown NumRuleID gives a DataSet with an
                // empty table rather than null.
                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                return null;
            }
        }

        //AddDraftNumRule添加一条规则
        public bool AddDraftNumRule(string NumRuleID,
                                        string NumRule,
                                        string NumRuleLeft,
                                        string NumRuleRight,
                                        bool IsIncrease,
                                        out string errMsg)
        {
            bool result = true;
            errMsg = "";
            try
            {
                // IsIncrease is passed as a bool parameter, so the provider converts it to
                // whatever type the 是否自增 column uses.
                String strSql = SqlUtil.GetInsertsql("格式化合同草案模板编号规则表",
                                                     "编号,排序规则,编号前缀,编号后缀,是否自增",
                                                     "@NumRuleID,@NumRule,@NumRuleLeft,@NumRuleRight,@IsIncrease");

                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@NumRule", NumRule);
                ParamList.Add("@NumRuleLeft", NumRuleLeft);
                ParamList.Add("@NumRuleRight", NumRuleRight);
                ParamList.Add("@IsIncrease", IsIncrease);

                DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);

            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                result = false;
            }
            return result;

        }

        //EditDraftNumRule修改一条规则
        public bool EditDraftNumRule(string NumRuleID,
                                        string NumRule,
                                        string NumRuleLeft,
                                        string NumRuleRight,
                                        bool IsIncrease,
                                        out string errMsg)
        {
            bool result = true;
            errMsg = "";
            try
            {
                // The rule number is used only in the WHERE clause and is never changed; if no row
                // matches, the statement changes nothing and the method still returns true,
                // because the affected row count is not checked.
                String strSql = SqlUtil.GetUpdatesql("格式化合同草案模板编号规则表",
                                                     "排序规则=@NumRule,编号前缀=@NumRuleLeft,编号后缀=@NumRuleRight,是否自增=@IsIncrease",
                                                     "编号=@NumRuleID");

                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                ParamList.Add("@NumRule", NumRule);
                ParamList.Add("@NumRuleLeft", NumRuleLeft);
                ParamList.Add("@NumRuleRight", NumRuleRight);
                ParamList.Add("@IsIncrease", IsIncrease);


                DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);

            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                result = false;
            }
            return result;

        }

        //DelDraftNumRule删除一条编号规则
        public bool DelDraftNumRule(string NumRuleID, out string errMsg)
        {
            bool result = true;
            errMsg = "";
            try
            {
                String strSql = SqlUtil.GetDelsql("格式化合同草案模板编号规则表",
                                                  "编号=@NumRuleID");

                ParamList.Clear();
                ParamList.Add("@NumRuleID", NumRuleID);
                //查看是否已经被使用
                string strSqlExit = SqlUtil.GetSelSql("*", "格式化合同草案选用编号规则表", "编号规则编号=@NumRuleID");
                // The usage check reuses ParamList, which holds only @NumRuleID at this point, so
                // the same parameter serves both this query and the delete that may follow.
                DataSet tempDataSet  = DaoService.GetDBDataSet(CommandType.Text, strSqlExit, ParamList);
                // The delete runs only when no template links to the rule; otherwise the method
                // returns false with a fixed message saying the rule is in use, and nothing is
                // deleted.
                if (DataSetUtil.IsEmptyRows(tempDataSet))
                {
                    DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, ParamList);
                }
                else
                {
                    result = false;
                    errMsg = "该编号规则已经被使用！无法删除！";
                }


            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                result = false;
            }
            return result;

        }

        //GetTemplateDraftNumRule获取一个合同模板使用的编号规则信息
        public DataSet GetTemplateDraftNumRule(string TemplateID, out string errMsg)
        {
            errMsg = "";
            try
            {
                // Reads the same link-table columns as the upsert above, so callers see the rule
                // number a template currently uses; an empty table means no rule has been chosen.
                String strSql = SqlUtil.GetSelSql("合同模板编号,编号规则编号", "格式化合同草案选用编号规则表","合同模板编号=@TemplateID");
                ParamList.Clear();
                ParamList.Add("@TemplateID", TemplateID);

                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (System.Exception ex)
            {
                errMsg = ex.ToString();
                return null;
            }
        }
    }
}
