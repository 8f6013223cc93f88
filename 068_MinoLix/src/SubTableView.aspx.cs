/*
 * Shows the detail rows for the page's condition GUID in a read-only grid and records the loaded
 * row count in dataCount. BindData fetches the data and translates it for the current module and
 * language. It gives every column a width of 150, sizes the grid from the Width and Height page
 * parameters, and attaches it to div_Sub.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.OperateDataSet;
using System.Data;

public partial class ContractSoftWare_OtherModule_ImportHistoryData_SubTableView : EMSessionPage
{
    public string dataCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Set before BindData so it stays "0" when the fetch fails.
        dataCount = "0";
        BindData();
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void BindData()
    {
        AccessROServer acServer = new AccessROServer();
        DataSet ds = new DataSet();

        int rowCount;
        string errCode;
        string error;
        string conditionSql;

        // The -100 argument's meaning is not shown. The dataset is read from the "error" out
        // parameter, and on failure no grid is bound.
        if (acServer.GetGridData().GetGridData(GUID, -100, out rowCount,
            out errCode, out error, out conditionSql))
        {
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(error);
        }
        else
        {
            return;
        }
        dataCount = ds.Tables[0].Rows.Count.ToString();

        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();

        emGrid.SourceData = new TranslateDataSet(ds, EMModuleInfo.FunCode, Language, Application).TranslateBaseView();
        // int.Parse throws on a missing Width, while Convert.ToInt32 turns a missing Height into
        // 0.
        emGrid.Width = int.Parse(XmlParam.GetParamValue("Width"));
        emGrid.ContentHeight = Convert.ToInt32(XmlParam.GetParamValue("Height"));
        // One style instance is shared by every column.
        MilaVan.ControlStyle cs = new MilaVan.ControlStyle();
        cs.Width = 150;
        MilaVan.ControlStyleSet css = new MilaVan.ControlStyleSet();
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            css.Add(dc.ColumnName, cs);
        }
        emGrid.ControlHeadStyleSet = css;
        emGrid.IsEditGrid = false;
        emGrid.ZebraCrossing = true;
        //设置支持多记录类型
        emGrid.EMGridSupportMultiRow = true;
        emGrid.ID = "SubGrid";
        emGrid.ClientInstanceName = "SubGrid";
        emGrid.KeyFieldName = this.EMModuleInfo.KeyField;
        emGrid.ClientScript = ClientScript;
        emGrid.Create();
        emGrid.RegScrollJs();
        emGrid.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);

        div_Sub.Controls.Add(emGrid.FatherDiv);
    }
}
