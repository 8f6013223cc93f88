/*
 * Fills the searchFieldList control with the names of the DateTime columns of the view named by
 * ViewName, which must be set before the first load.
 */
using System;
using System.Collections.Generic;
using System.Data;

public partial class TMDSearchPanel : System.Web.UI.UserControl
{
    #region 属性

    private string viewName;
    public string ViewName
    {
        get
        { return viewName; }
        set { viewName = value; }
    }

    private int functionID;
    public int FunCode
    {
        get { return functionID; }
        set { functionID = value; }
    }

    #endregion 属性

    #region 控件 回传变量 定义
    private string guid;
    public string OlderGUID
    {
        set { this.guid = value; }
        get { return this.guid; }
    }
    public string strGUID;
    public string strGNID;
    #endregion

    #region 页面加载控制过程
    /// <summary>
    /// Runs on every request; the list is bound only on the first load, not on postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            AppendFieldToSelect();
        }
    }

    #endregion

    #region 创建查询字段的功能
    /// <summary>
    /// 创建查询字段的功能
    /// </summary>
    public void AppendFieldToSelect()
    {
        string strDataType = "";
        DBTableSchema schema = new DBTableSchema();
        // Only the first table of the returned schema is examined, and the bound list keeps that
        // table's column order.
        DataSet ds = schema.GetTableDataSchemaXml(viewName, "1", "2",out strDataType);
        List<string> FieldList = new List<string>();
        foreach (DataColumn col in ds.Tables[0].Columns)
        {
            // Compared by CLR type name, so only System.DateTime columns qualify; a view with none
            // binds an empty list.
            if (col.DataType.Name == "DateTime")
            {
                FieldList.Add(col.ColumnName);
            }
        }
        this.searchFieldList.DataSource = FieldList;
        this.searchFieldList.DataBind();
    }
    #endregion
}
