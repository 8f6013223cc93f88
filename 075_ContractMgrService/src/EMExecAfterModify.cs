/*
 * Copies values from a saved record into its related tables. The constructor loads the update
 * rules for a function code. ExecAfterModify reads each rule's key field from the first row of
 * BizDataSet's first table and runs one parameterized UPDATE per rule on the associated table.
 * BizDataSet must be set before ExecAfterModify is called, and a rule whose key value is empty is
 * skipped.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using MinoLix.DataBaseClient;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.BL.AppendController;

/// <summary>
/// 功能说明：数据修改后自动更新到关联表，适用于1--N的情况
/// </summary>
public class EMExecAfterModify
{
    private DataSet execConfigDS;
    private EmExecAfterMofiyDAO dao;
    private DataSet bizDataSet;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="funCode"></param>
    public EMExecAfterModify(int funCode)
    {
        this.dao = new EmExecAfterMofiyDAO();
        // Table 0 of the config holds one row per related table to update.
        this.execConfigDS = this.dao.GetAfterModifyConfig(funCode);
    }

    /// <summary>
    /// 传入表单数据
    /// </summary>
    public DataSet BizDataSet
    {
        get { return bizDataSet; }
        set { bizDataSet = value; }
    }

    /// <summary>
    /// 执行
    /// </summary>
    public void ExecAfterModify()
    {

        if (this.execConfigDS.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow configRow in this.execConfigDS.Tables[0].Rows)
            {

                string mainFieldName=configRow["MainFieldName"].ToString();
                // Only the first row of the form data's first table is read, so that row supplies
                // the key value.
                string mainFieldValue = this.bizDataSet.Tables[0].Rows[0][mainFieldName].ToString();

                string assTableName = configRow["AssTableName"].ToString();//需要更新的表名

                string assFieldName =configRow["AssociateFieldName"].ToString();

                if (!string.IsNullOrEmpty(mainFieldValue))
                {
                    string strAppendCondition =configRow["AssociateAppendConditionConfig"].ToString();//附加条件
                    string modifyFieldValueConfig = configRow["ModifyFieldValueConfig"].ToString();//修改字段值XML
                    //处理修改条件值
                    GetAppendConditionToSqlWhere gAppendCondition = new GetAppendConditionToSqlWhere();
                    string appendCondition = gAppendCondition.GetCondition(strAppendCondition);

                    DataSet modifyFieldValueDS = DSXmlConvertor.GetDSFromXml(modifyFieldValueConfig);

                    // The DAO parameter list is shared across rules, so it is cleared before each
                    // rule's statement is built.
                    dao.ParamList.Clear();

                    StringBuilder modifyArgs = new StringBuilder();

                    foreach (DataRow modifyFieldValueRow in modifyFieldValueDS.Tables[0].Rows)
                    {
                        string modifyFieldName = modifyFieldValueRow["fieldName"].ToString();
                        string modifyFieldValue = modifyFieldValueRow["fieldValue"].ToString();
                        // Each configured field becomes "name=@name,". For example, fields Status
                        // and Note give "Status=@Status,Note=@Note,", and the trailing comma is
                        // trimmed later.
                        modifyArgs.Append(modifyFieldName+"=@"+modifyFieldName+ ",");

                        dao.ParamList.Add("@"+modifyFieldName, modifyFieldValue);
                    }

                    dao.ParamList.Add("@mainFieldValue", mainFieldValue);
                    if (appendCondition != "")
                    {
                        // The parentheses keep any OR inside the extra condition from escaping the
                        // key match.
                        appendCondition = " and (" + appendCondition + ")";
                        dao.ParamList.AddRange(gAppendCondition.EMParaList);
                    }
                    // The WHERE clause matches the associated field against @mainFieldValue, so
                    // every related row sharing that key is updated.
                    string updateSql = SqlUtil.GetUpdatesql(assTableName, modifyArgs.ToString().TrimEnd(','), assFieldName+"=@mainFieldValue " + appendCondition);

                    dao.DaoService.ExecuteNonQuery(CommandType.Text, updateSql, dao.ParamList);


                }


            }
        }
    
    }


}
