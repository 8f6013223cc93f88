/*
 * Displays a budget statistics report inside the page. Page_Load reads size parameters, gets
 * statistics from the budget service in Master or Controlled mode, and converts the XML result
 * into dsBudgetStatInfo. The title, the master record section and an ASPxGridView are then filled
 * from that shared DataSet. Column totals become DevExpress sum summary items, and on IE8 the
 * column widths are spread evenly across Width. The Excel button posts to BudgetStatReport.aspx,
 * keeping the rest of the URL, and that page renders the same data as an .xls download.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using System.Web.Script.Serialization;
using DevExpress.Web;
using DevExpress.Data;

public partial class WebPage_Budget_ViewBudgetStastics : EMSessionPage
{
    public int Height = 0;
    public int Width = 0;
    public string TitleTxt;
    public System.Data.DataSet dsBudgetStatInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
        jsa.Initiator = Response;

        // autoAvgGridColumnsWidth divides Width among the columns, and both values must parse as
        // integers.
        Height = int.Parse(XmlParam.GetParamValue("Height"));
        Width = int.Parse(XmlParam.GetParamValue("Width"));

        AccessROServer serverRo = new AccessROServer();

        string outMsg = string.Empty;
        string outData = string.Empty;

        string paramExecMode = XmlParam.GetParamValue("ExecMode");
        System.Data.DataSet rtnDs = new System.Data.DataSet(); int schemaID = XmlParam.GetParamValue("SchemaID").EMTo<int>();
        string paramObjValueContainer = XmlParam.GetParamValue("ValueContainer");

        if (paramExecMode == "Master")
        {
            // Master mode needs exactly one entry in the ValueContainer JSON, and that entry's
            // value is the record key.
            Dictionary<string, string> dataKeyValueContainer = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(paramObjValueContainer);

            if (dataKeyValueContainer.Values.Count != 1)
            {
                jsa.Alert("传入了错误的主键值！");
                jsa.Close();
                return;
            }

            string paramObjValue = dataKeyValueContainer.Values.First().EMToString();
            if (serverRo.GetEMBudgetService().CalcStatFromMaster(schemaID, paramObjValue, out outData, out outMsg))
            {
                rtnDs = DSXmlConvertor.GetDSFromXml(outData);
            }
        }
        else if (paramExecMode == "Controlled")
        {
            int controlledGnid = XmlParam.GetParamValue("ControlledGNID").EMTo<int>();
            // In Controlled mode the whole ValueContainer string is passed unparsed together with
            // ControlledGNID, and a false return leaves rtnDs empty.
            if (serverRo.GetEMBudgetService().CalcStatFromControlled(schemaID, controlledGnid, paramObjValueContainer, out outData, out outMsg))
            {
                rtnDs = DSXmlConvertor.GetDSFromXml(outData);
            }
        }

        if (DataSetExtension.IsEmptyRows(rtnDs))
        {
            // Newlines are removed from the service message before it is alerted and the window
            // closed.
            jsa.Alert(outMsg.Replace("\n", "")); jsa.Close();
            return;
        }

        // The three binding methods read dsBudgetStatInfo and return early while it is null, so it
        // is assigned first.
        dsBudgetStatInfo = rtnDs;
        setTitle();
        bindMasterRecordForm();
        bindGrid();


         string url = Request.Url.AbsoluteUri;
         // Only the page name is swapped, so the rest of the URL, including its query string,
         // carries over to the export page.
         string url2 = url.Replace("ViewBudgetStastics.aspx", "BudgetStatReport.aspx");
         btnXlsExport.PostBackUrl = url2;
    }
    private void setTitle()
    {
        if (dsBudgetStatInfo == null || !dsBudgetStatInfo.Tables.Contains("MasterControlCfg") || dsBudgetStatInfo.Tables["MasterControlCfg"].Rows.Count <= 0)
        {
            return;
        }

        TitleTxt = dsBudgetStatInfo.Tables["MasterControlCfg"].Rows[0].EMGet<string>("schematitle");
    }
    private void bindMasterRecordForm()
    {
        if (dsBudgetStatInfo == null || !dsBudgetStatInfo.Tables.Contains("MasterControlCfg") || dsBudgetStatInfo.Tables["MasterControlCfg"].Rows.Count <= 0)
        {
            return;
        }

        System.Data.DataRow dtRow = dsBudgetStatInfo.Tables["MasterControlCfg"].Rows[0];
        string rawLayOut = dtRow.EMGet<string>("masterrecordlayout");
        this.masterRecordWrapper.InnerHtml = ReplaceLayOut(rawLayOut);
    }
    private string ReplaceLayOut(string rawLayOut)
    {
        if (dsBudgetStatInfo == null || !dsBudgetStatInfo.Tables.Contains("MCMasterRecord") || dsBudgetStatInfo.Tables["MCMasterRecord"].Rows.Count <= 0)
        {
            return null;
        }
        if (rawLayOut == null) return null;

        System.Data.DataRow dtRow = dsBudgetStatInfo.Tables["MCMasterRecord"].Rows[0];
        foreach (System.Data.DataColumn item in dtRow.Table.Columns)
        {
            string signKeyWord = "[@{0}]".EMFormat(item.ColumnName);
            rawLayOut = rawLayOut.Replace(signKeyWord, HttpUtility.HtmlEncode(dtRow.EMGet<string>(item.ColumnName)));
        }
        return rawLayOut;
    }
    private void bindGrid()
    {
        if (dsBudgetStatInfo == null || !dsBudgetStatInfo.Tables.Contains("BudgetStatInfo"))
        {
            return;
        }

        System.Data.DataSet rtnDs = dsBudgetStatInfo;
        // The grid is bound first, and autoAvgGridColumnsWidth below reads ASPxGridView1.Columns.
        ASPxGridView1.DataSource = rtnDs.Tables["BudgetStatInfo"];
        ASPxGridView1.DataBind();


        if (rtnDs.Tables.Count > 0)
        {
            // The width adjustment and the totals are set up only on the first request.
            if (!IsPostBack)
            {
                if (Request.Browser.Version.Contains("8.0"))//是IE8则自动调整垂直列宽
                {
                    autoAvgGridColumnsWidth();
                }


                if (rtnDs.Tables.Contains("TotalSummaryFields"))//添加合计
                {
                    generateTotalSummary(rtnDs);
                }//end 添加合计
            }
        }

        ASPxGridView1.Settings.ShowVerticalScrollBar = true;

    }

    private void autoAvgGridColumnsWidth()
    {
        int columnsCount = ASPxGridView1.Columns.Count;
        if (columnsCount == 0)
        {
            return;
        }

        // Columns are resized only when each would get at least 80 pixels: with Width 800, 12
        // columns (960) stay unchanged and 8 columns get 100 pixels each.
        if (columnsCount * 80 > Width)
            return;

        // Integer division drops the remainder, so Width 1000 over 6 columns gives 166 pixels
        // each, or 996 in total.
        Unit specialUnit = new Unit(Width / columnsCount, UnitType.Pixel);
        foreach (GridViewColumn col in ASPxGridView1.Columns)
        {
            col.Width = specialUnit;
        }
    }

    private void generateTotalSummary(System.Data.DataSet ds)
    {
        if (!ds.Tables.Contains("TotalSummaryFields"))
        {
            return;
        }

        System.Data.DataTable dtTotalSummaryInfo = ds.Tables["TotalSummaryFields"];
        foreach (System.Data.DataRow item in dtTotalSummaryInfo.Rows)
        {
            if (!item.EMGet<string>("TotalSummaryFieldName").EMIsNullOrEmpty())
            {
                string summaryName = item.EMGet<string>("TotalSummaryFieldName");
                ASPxSummaryItem aSummaryItem = new ASPxSummaryItem();
                // The caption and column are looked up in the first table of the DataSet, and
                // DisplayFormat puts the caption before the sum, for example Amount:350.5.
                aSummaryItem.DisplayFormat = ds.Tables[0].Columns[summaryName].Caption + ":{0}";
                aSummaryItem.FieldName = ds.Tables[0].Columns[summaryName].ColumnName;
                // The grid itself computes the sum over the bound rows and shows it in its total
                // summary.
                aSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                ASPxGridView1.TotalSummary.Add(aSummaryItem);
            }
        }
    }

    #region 前端事件
    /// <summary>
    /// This button posts to BudgetStatReport.aspx through the PostBackUrl set in Page_Load.
    /// </summary>
    protected void btnXlsExport_Click(object sender, EventArgs e)
    {
    }

    protected void btnXlsxExport_Click(object sender, EventArgs e)
    {
    }

    protected void ASPxGridView1_Load(object sender, EventArgs e)
    {

    }
    #endregion
}
