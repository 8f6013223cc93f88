/*
 * Supplies configuration for a multi-field search form. GetUIFieldName picks the search fields
 * saved for this user and function, falling back to the function's defaults. GetUIControl looks up
 * each field's table, field and input type in FormInputUIControl and merges the results into one
 * DataSet. GetComboBoxData builds dropdown options according to the field's input type. All
 * queries share the inherited ParamList, which each query clears before adding its own parameters.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;

/// <summary>
/// MoreSearchDBO 的摘要说明
/// </summary>
public class ManySearchDBO : MinoLix.DA.DAOBase
{
    /// <summary>
    /// 获取多查询用户界面控件
    /// </summary>
    /// <returns></returns>
    public DataSet GetUIControl(string funCode, string userId)
    {
       
        // Stays an empty DataSet with no tables if no search field is found.
        DataSet dsControl = new DataSet();
        DataSet dsUIFieldName = GetUIFieldName(funCode, userId);
        string strText = SqlUtil.GetSelSql("EMTableName,EMFieldName,EMImputType", "FormInputUIControl", "EMFieldName=@EMFieldName and EMGNID=@EMGNID");
        for (int i = 0; i < dsUIFieldName.Tables[0].Rows.Count; i++)
        {
            // The shared parameter list still holds the previous iteration's values, so it must be
            // cleared before each lookup.
            this.ParamList.Clear();
            this.ParamList.Add("@EMFieldName", dsUIFieldName.Tables[0].Rows[i]["SearchField"]);
            
            this.ParamList.Add("@EMGNID", funCode);
            // The first lookup's DataSet becomes the result and fixes its schema, even if it
            // returned no rows; later lookups only add rows to that table.
            if(i==0)
            {                
                dsControl = this.DataAccess.GetDBDataSet(strText, this.ParamList);
            }
            else
            {
                DataRow drControl = dsControl.Tables[0].NewRow();
                DataSet dsRow = DataAccess.GetDBDataSet(strText, this.ParamList);
                // A field with no FormInputUIControl entry is skipped, so the result can have
                // fewer rows than there are search fields.
                if (dsRow.Tables[0].Rows.Count > 0)
                {
                    foreach (DataColumn dc in dsRow.Tables[0].Columns)
                    {
                        // Values are copied as strings, so DBNull becomes an empty string in the
                        // merged row.
                        drControl.SetField(dc.ColumnName, dsRow.Tables[0].Rows[0][dc.ColumnName].ToString());
                    }
                    dsControl.Tables[0].Rows.Add(drControl);
                }
            }
        }
        return dsControl;
    }
    /// <summary>
    /// 获取UI字段名称
    /// </summary>
    /// <param name="funCode">功能号</param>
    /// <returns></returns>
    private DataSet GetUIFieldName(string funCode, string userId)
    {
        // A user's own saved search fields take priority.
        string strText = SqlUtil.GetSelSql("SearchField", "WebEM_MoreSearchConfig", "FunCode=@FunCode and UserID=@UserID");
        this.ParamList.Clear();
        this.ParamList.Add("@FunCode", funCode);
        this.ParamList.Add("@UserID", userId);
        DataSet dsSearchField = this.DataAccess.GetDBDataSet(strText, this.ParamList);
        // With no saved fields for this user, the function's default fields from
        // EMLoadMoreSearchConfig are used instead.
        if (dsSearchField.Tables[0].Rows.Count < 1)
        {
            string strText1 = SqlUtil.GetSelSql("SearchField", "EMLoadMoreSearchConfig", "FunCode=@FunCode");
            this.ParamList.Clear();
            this.ParamList.Add("@FunCode", funCode);
            dsSearchField = this.DataAccess.GetDBDataSet(strText1, this.ParamList);
        }
        return dsSearchField;
    }

    public DataSet GetComboBoxData(string strEMFieldName, string strEMGNID)
    {
        DataSet dsComboBoxData = new DataSet();
        int inum = 11;
        string strText = SqlUtil.GetSelSql("EMImputType", "FormInputUIControl", "EMFieldName=@EMFieldName and EMGNID=@EMGNID");
        this.ParamList.Clear();
        this.ParamList.Add("@EMFieldName", strEMFieldName);
        this.ParamList.Add("@EMGNID", strEMGNID);
        // Overwrites the initial 11; this throws if no FormInputUIControl row matches or the
        // column is not a boxed int.
        inum = (int)this.DataAccess.GetDBDataSet(strText, this.ParamList).Tables[0].Rows[0][0];

        if (inum == 11)
        {
            // The subquery resolves the field's dictionary ID to the name of the table that holds
            // its values.
            string strText1 = SqlUtil.GetSelSql("数据字典表名", "SysBaseDataDict", "ID=(select EMDictID from FormInputUIControl where EMFieldName=@EMFieldName and EMGNID=@EMGNID)");
            this.ParamList.Clear();
            this.ParamList.Add("@EMFieldName", strEMFieldName);
            this.ParamList.Add("@EMGNID", strEMGNID);
            // Selects the column named like the field itself from that dictionary table, with no
            // filter, so every row becomes an option.
            string strText2 = SqlUtil.GetSelSql(strEMFieldName, this.DataAccess.GetDBDataSet(strText1, this.ParamList).Tables[0].Rows[0]["数据字典表名"].ToString());
            this.ParamList.Clear();
            dsComboBoxData = this.DataAccess.GetDBDataSet(strText2, this.ParamList);
            // Renaming the first column gives callers the same column name, "comboBoxData", for
            // both input types.
            dsComboBoxData.Tables[0].Columns[0].ColumnName = "comboBoxData";
        }
        else if (inum == 18)
        {
            /// （1）新建datatable
            dsComboBoxData.Tables.Add("ComboBoxData");
            dsComboBoxData.Tables[0].Columns.Add("comboBoxData", typeof(string));
            /// （2）获取EMComBoItemsText字段的值
            string strText2 = SqlUtil.GetSelSql("EMComBoItemsText", "FormInputUIControl", "EMFieldName=@EMFieldName and EMGNID=@EMGNID");
            this.ParamList.Clear();
            this.ParamList.Add("@EMFieldName", strEMFieldName);
            this.ParamList.Add("@EMGNID", strEMGNID);
            string strEMComBoItemsText = this.DataAccess.GetDBDataSet(strText2, this.ParamList).Tables[0].Rows[0]["EMComBoItemsText"].ToString();
            /// （3）将EMComBoItemsText字段的值插入datatable
            if (!string.IsNullOrEmpty(strEMComBoItemsText))
            {
                // Split on commas without trimming: "A,B,C" gives three rows, and "A, B" gives "A"
                // and " B".
                string[] strArrays = strEMComBoItemsText.Split(',');
                foreach (string strArray in strArrays)
                    dsComboBoxData.Tables[0].Rows.Add(new object[] { strArray });
            }
        }
        // Input types other than 11 and 18 return an empty DataSet with no tables.
        return dsComboBoxData;
    }
}
