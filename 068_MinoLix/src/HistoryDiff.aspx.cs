/*
 * Shows a record's modification history as two grids. The first lists the "Modify" versions in
 * div_list. The second shows the field-level differences for the first listed version in
 * div_content. Captions are translated before either grid is built, because both grids use them as
 * column captions. If the version list fails to load or is empty, the difference grid is never
 * built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.OperateDataSet;
using MilaVan;
using MinoLix.Util.Xml;
using FastReport.Web;
using MinoLix.Javascript;
using MinoLix.Language;

public partial class WebPage_history_HistoryDiff : EMSessionPage
{
    public string keyFieldVal = "";
    public string FunCode;

    //======变量
    public string strFieldName = "字段名称";
    public string strFieldOldVal = "字段旧值";
    public string strFieldNewVal = "字段新值";
    public string strUserName = "用户名称";
    public string strLastTime = "最后保存时间";

    //默认页面大小
    public int width;
    public int height;

    private AccessROServer link = new AccessROServer();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        FunCode = XmlParam.GetParamValue("FunCode");
        keyFieldVal = XmlParam.GetParamValue("keyFieldVal");
        Translate();
        UseEMGrid();
    }

    private void UseEMGrid()
    {
        DataSet dataSet = new DataSet();
        string resultStr;
        string mainXml;

        // The "Modify" filter limits the list to modification versions. Columns 2 and 3 must hold
        // the user name and the save time.
        if (link.GetHistoryVerMangerService().Load(int.Parse(FunCode), keyFieldVal, "Modify", out resultStr, out mainXml))
        {
            dataSet = OperateDataSet.ToDataSet(resultStr);
            dataSet.Tables[0].Columns[2].Caption = strUserName;
            dataSet.Tables[0].Columns[3].Caption = strLastTime;
        }
        else
        {
            return;
        }

        EMGrid grid = new EMGrid();

        grid.SourceData = dataSet;
        grid.ID = "em_list";
        grid.SourceData = dataSet;
        grid.Width = 261;
        grid.ContentHeight = 270;
        grid.IsEditGrid = false;
        grid.ClientInstanceName = "em_list";
        grid.KeyFieldName = "id";

        ControlStyle styleid = new ControlStyle();
        styleid.Visible = false;
        grid.AddControlStyleSet("id", styleid);

        ControlStyle styleRevisorID = new ControlStyle();
        styleRevisorID.Visible = false;
        grid.AddControlStyleSet("RevisorID", styleRevisorID);

        // These style keys are literal column names. They do not depend on the translated captions
        // set above.
        ControlStyle styleSName = new ControlStyle();
        styleSName.Width = 90;
        grid.AddControlStyleSet("用户名称", styleSName);

        ControlStyle styleTime = new ControlStyle();
        styleTime.Width = 150;
        grid.AddControlStyleSet("最后保存时间", styleTime);

        grid.Create();
        grid.ClientScript = ClientScript;
        grid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        div_list.Controls.Add(grid.FatherDiv);
        // The first row's id picks the version to show. For example, if row 0 has id "15",
        // UseEMGridDiff("15") fills div_content. With no rows, div_content stays empty.
        if (dataSet.Tables[0].Rows.Count > 0)
        {
            string id = dataSet.Tables[0].Rows[0]["id"].ToString();
            UseEMGridDiff(id);
        }
    }

    /// <summary>
    /// Loads the changed fields of one version by its id. Columns 0, 1 and 2 are captioned as field
    /// name, old value and new value.
    /// </summary>
    private void UseEMGridDiff(string DiffID)
    {
        DataSet dataSet = new DataSet();
        string mainXml;
        string resultStr;

        if (link.GetHistoryVerMangerService().LoadModifyData(DiffID, int.Parse(FunCode), out resultStr, out mainXml))
        {
            dataSet = OperateDataSet.ToDataSet(resultStr);
            dataSet.Tables[0].Columns[0].Caption = strFieldName;
            dataSet.Tables[0].Columns[1].Caption = strFieldOldVal;
            dataSet.Tables[0].Columns[2].Caption = strFieldNewVal;
        }
        else
        {
            return;
        }

        EMGrid grid = new EMGrid();
        grid.SourceData = dataSet;
        grid.ID = "em_content";
        grid.SourceData = dataSet;
        grid.Width = 323;
        grid.ContentHeight = 270;
        grid.IsEditGrid = false;
        grid.ClientInstanceName = "em_content";

        // Widths are keyed by the data's own column names: FieldName, FieldOldValue and
        // FieldNewValue.
        ControlStyle stylesName = new ControlStyle();
        stylesName.Width = 80;
        grid.AddControlStyleSet("FieldName", stylesName);

        ControlStyle styleOldVal = new ControlStyle();
        styleOldVal.Width = 110;
        grid.AddControlStyleSet("FieldOldValue", styleOldVal);

        ControlStyle styleNewVal = new ControlStyle();
        styleNewVal.Width = 110;
        grid.AddControlStyleSet("FieldNewValue", styleNewVal);

        grid.Create();
        grid.ClientScript = ClientScript;
        grid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        div_content.Controls.Add(grid.FatherDiv);
    }

     /// <summary>
     /// Fills the five caption fields from the language keys, keeping each default when a key has
     /// no text.
     /// </summary>
     private void Translate()
    {
        GetEMLanguageRef(195, ref strFieldName, ref strFieldName);
        GetEMLanguageRef(187011, ref strFieldOldVal, ref strFieldOldVal);
        GetEMLanguageRef(187012, ref strFieldNewVal, ref strFieldNewVal);
        GetEMLanguageRef(602, ref strUserName, ref strUserName);
        GetEMLanguageRef(187010, ref strLastTime, ref strLastTime);
     }

}
