/*
 * Saves approval and countersign result summaries into 审批会签结果摘要表, keyed by function number and
 * source record number. The InsertTable overloads read any existing row for that key, then either
 * add a new row or overwrite the summary on the found one, and write the DataSet back through
 * DataSetStorage without a transaction. InsertTableWithTra always adds a new row and can run
 * inside a transaction passed in by the caller. A separate method updates one column of 合同草案表 by
 * its number.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;

namespace MinoLix.DA.WorkFlow
{
    public class AppMootResultSummaryDAO : DAOBase
    {
        public void InsertTable(int gnid, string fieldKeyValue, string WorkFlowTemplateID,string xmlResult)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@gnid", gnid);
            this.ParamList.Add("@keyValue", fieldKeyValue);
            // Loading the current row for this source and function number decides between insert
            // and update, so a repeated call replaces the stored summary instead of adding a
            // second row.
            string strSql = SqlUtil.GetSelSql("*", "审批会签结果摘要表", "来源编号=@keyValue AND 功能编号=@gnid");
            DataSet ds = this.DaoService.GetDBDataSet(strSql, this.ParamList);
            ds.DataSetName = "审批会签结果摘要表";
            if (ds.Tables[0].Rows.Count == 0)
            {
                DataRow dr = ds.Tables[0].NewRow();
                dr["功能编号"] = gnid;
                dr["来源编号"] = fieldKeyValue;
                dr["流程编号"] = WorkFlowTemplateID;
                dr["审签结果摘要"] = xmlResult;
                ds.Tables[0].Rows.Add(dr);
            }
            else
            {
                // Only the first matching row is changed, and only its summary; 流程编号 keeps the
                // value written when the row was created.
                DataRow dr = ds.Tables[0].Rows[0];
                dr.BeginEdit();
                dr["审签结果摘要"] = xmlResult;
                dr.EndEdit();
            }
            DataSetStorage dss = new DataSetStorage();
            dss.UpdateDataSetToDBNonTra(ds);
        }
        public void InsertTable(int gnid, string fieldKeyValue, string WorkFlowTemplateID,string xmlResult,string xmlResultThen)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@gnid", gnid);
            this.ParamList.Add("@keyValue", fieldKeyValue);
            string strSql = SqlUtil.GetSelSql("*", "审批会签结果摘要表", "来源编号=@keyValue AND 功能编号=@gnid");
            DataSet ds = this.DaoService.GetDBDataSet(strSql, this.ParamList);
            ds.DataSetName = "审批会签结果摘要表";
            if (ds.Tables[0].Rows.Count == 0)
            {
                DataRow dr = ds.Tables[0].NewRow();
                dr["功能编号"] = gnid;
                dr["来源编号"] = fieldKeyValue;
                dr["流程编号"] = WorkFlowTemplateID;
                dr["审签结果摘要"] = xmlResult;
                // This overload also stores the merged result, 审签结果归并, next to the summary, both
                // on insert and on update.
                dr["审签结果归并"] = xmlResultThen;
                ds.Tables[0].Rows.Add(dr);
            }
            else
            {
                DataRow dr = ds.Tables[0].Rows[0];
                dr.BeginEdit();
                dr["审签结果摘要"] = xmlResult;
                dr["审签结果归并"] = xmlResultThen;
                dr.EndEdit();
            }
            new DataSetStorage().UpdateDataSetToDBNonTra(ds);
        }
        public void InsertTable(int gnid, string fieldKeyValue,  string xmlResult)
        {
            // Delegates with a null WorkFlowTemplateID; when a row for the key already exists that
            // value is not used at all.
            this.InsertTable(gnid, fieldKeyValue, null, xmlResult);
        }

        public void InsertTableWithTra(int gnid, string fieldKeyValue, string xmlResult,System.Data.Common.DbTransaction transaction)
        {
            // The condition 1=2 returns no rows, only the table's columns, so the DataSet serves
            // as an empty template and the row added below is always a new insert.
            string strSql = SqlUtil.GetSelSql("*", "审批会签结果摘要表", "1=2");
            this.ParamList.Add("@gnid", gnid);
            this.ParamList.Add("@keyValue", fieldKeyValue);
            this.ParamList.Add("@xmlResult", xmlResult);
            DataSet ds = this.DaoService.GetDBDataSet(strSql, null);
            ds.DataSetName = "审批会签结果摘要表";
            DataRow dr = ds.Tables[0].NewRow();
            dr["功能编号"] = gnid;
            dr["来源编号"] = fieldKeyValue;
            dr["审签结果摘要"] = xmlResult;
            ds.Tables[0].Rows.Add(dr);

            // With no transaction the save runs on its own; otherwise the given transaction is
            // handed to DataSetStorage together with the DataSet.
            if (transaction == null)
            {
                new DataSetStorage().UpdateDataSetToDBNonTra(ds);
            }
            else
            {
                new DataSetStorage().UpdateDataSetToDBTraAtOut(ds, transaction);
            }
        }

        /// <summary>
        /// test
        /// </summary>
        /// <param name="testMemo"></param>
        public void UpdateDemoTest(string testMemo, string id)
        {
            // Writes testMemo into the 合同草案表自定玖 column of the draft contract whose 合同草案编号 equals
            // id.
            String sql = SqlUtil.GetUpdatesql("合同草案表", "合同草案表自定玖=@TestMemo", "合同草案编号=@ID");

            ParamList.Clear();

            ParamList.Add("@TestMemo", testMemo);
            ParamList.Add("@ID", id);
            this.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, ParamList);
        }
    }
}
