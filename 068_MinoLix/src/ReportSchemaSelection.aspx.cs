/*
 * Shows the report schemas set up for one function in a read-only grid. Page_Load reads the
 * function id, grid size and type from the XML parameters and asks the service for the function's
 * "report" schemas. It applies translated captions to the returned data set and then builds the
 * grid into GridContainer. If the schema call fails, no grid is added.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MilaVan;
using MinoLix.Util;

public partial class WebPage_OutPutReport_ReportSchemaSelection : EMSessionPage
{
    /// <summary>
    /// Height and Width are parsed with int.Parse from the request, so a missing value throws
    /// during the load.
    /// </summary>
    public int Height;
    public int Width;
    public string type = ""; //设置方案和选择方案标识
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string schemaXml = "";
        string outErr = "";
        int funID = int.Parse(this.XmlParam.GetParamValue("FunID"));
        this.hidFunID.Value = funID.ToString();
        this.hidGUID.Value = this.GUID;
        this.Height = int.Parse(this.XmlParam.GetParamValue("Height"));
        this.Width = int.Parse(this.XmlParam.GetParamValue("Width"));
        this.type = XmlParam.GetParamValue("Type");
        AccessROServer link = new AccessROServer();
        // This runs on every request, postbacks included, so the grid is rebuilt each time.
        if (link.GetBrasaVelService().GetSchemas(funID, "report", out schemaXml, out outErr))
        {
            DataSet schemaDS = DSXmlConvertor.GetDSFromXml(schemaXml);
            // Captions must be set before GetGridControl builds the grid from the same data set.
            this.SetGridLang(schemaDS);
            this.GetGridControl(schemaDS);
        }
    }
    private void GetGridControl(DataSet ds)
    {
        EMGrid grid = this.GetEMGrid(ds, "SchemaID", "SchemaGrid");
        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();
        // A fresh Guid key keeps this block from being skipped as a duplicate of one registered
        // earlier.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        this.GridContainer.Controls.Add(grid.FatherDiv); 
    }
    private EMGrid GetEMGrid(DataSet ds, string kryID, string id)
    {
        EMGrid gridE = new EMGrid();
        gridE.ID = id;
        gridE.SourceData = ds;
        gridE.Width = this.Width;
        // Leaves 120 pixels for the rest of the page; for example, Height 600 gives a content
        // height of 480.
        gridE.ContentHeight = this.Height - 120;
        gridE.IsEditGrid = false;
        gridE.ClientInstanceName = id;
        gridE.KeyFieldName = kryID;
        // The columns are hidden before Create, and this expects the style set to hold entries for
        // SchemaID and GNID.
        gridE.ControlHeadStyleSet["SchemaID"].Visible = false;
        gridE.ControlHeadStyleSet["GNID"].Visible = false;
        gridE.Create();
        return gridE;
    }
    private void SetGridLang(DataSet ds)
    {
        // Returns early on an empty data set; a failed translation call also leaves the captions
        // unchanged.
        if (DataSetUtil.IsEmptyRows(ds))
        {
            return;
        }
        string xmlResult = string.Empty;
        string xmlErrMsg = string.Empty;
        DataSet dsLang = new DataSet();
        AccessROServer accessServer = new AccessROServer();
        if (accessServer.GetPublicService().TranslateFieldName(Language, "EMReportSchema", out xmlResult, out xmlErrMsg))
        {
            dsLang = DSXmlConvertor.GetDSFromXml(xmlResult);
            if (DataSetUtil.IsEmptyRows(dsLang))
            {
                return;
            }
            // Only names that exist as columns in the first table get a caption; for example, a
            // FieldName "SchemaName" with FieldCaption "Name" relabels that column.
            foreach (DataRow drLang in dsLang.Tables[0].Rows)
            {
                string fieldNameLang = drLang.EMGet<string>("FieldName");
                string fieldCaptionLang = drLang.EMGet<string>("FieldCaption");
                if (ds.Tables[0].Columns.Contains(fieldNameLang))
                {
                    ds.Tables[0].Columns[fieldNameLang].Caption = fieldCaptionLang;
                }
            }
        }
    }
}
