/*
 * Lists the saved history versions of one record. FunCode and keyFieldVal are read from XmlParam.
 * The two column captions are then translated. bindData loads every version ("All") and renders a
 * read-only EMGrid into div_list, with the id and RevisorID columns hidden.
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

public partial class WebPage_history_HistoryContentList : EMSessionPage
{
    public string keyFieldVal = "";
    public string FunCode;

    //======变量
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
        bindData();
    }

    /// <summary>
    /// FunCode must parse as an integer or int.Parse throws. When Load reports failure, the method
    /// returns and div_list stays empty.
    /// </summary>
    private void bindData()
    {
        DataSet dataSet = new DataSet();
        string resultStr;
        string mainXml;

        if (link.GetHistoryVerMangerService().Load(int.Parse(FunCode), keyFieldVal, "All", out resultStr, out mainXml))
        {
            dataSet = OperateDataSet.ToDataSet(resultStr);
            // Captions are set by position, so the result must have its user name in column 2 and
            // its save time in column 3.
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
        grid.Width = 270;
        grid.ContentHeight = 245;
        grid.IsEditGrid = false;
        grid.ClientInstanceName = "em_list";
        // Rows are keyed by the id column, which stays in the data even though its style hides it.
        grid.KeyFieldName = "id";
        grid.IsAppendDbClick = true;

        // Styles are matched by column name. Setting Visible false hides that column in the
        // rendered grid.
        ControlStyle styleid = new ControlStyle();
        styleid.Visible = false;
        grid.AddControlStyleSet("id", styleid);

        ControlStyle styleRevisorID = new ControlStyle();
        styleRevisorID.Visible = false;
        grid.AddControlStyleSet("RevisorID", styleRevisorID);

        // Create builds the grid first, and then its scroll script and grid script are registered.
        // The true argument adds script tags.
        grid.Create();
        grid.ClientScript = ClientScript;
        grid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        div_list.Controls.Add(grid.FatherDiv);
    }

     private void Translate()
     {
        GetEMLanguageRef(602, ref strUserName, ref strUserName);
        GetEMLanguageRef(187010, ref strLastTime, ref strLastTime);
      }
     
}
