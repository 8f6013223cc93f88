/*
 * Lists the projects available to a user in a read-only grid. Page_Load reads the record id and
 * user from the query string, translates the button texts and error message, and fetches the
 * project view through the work supply service. It masks the content column, then places the grid
 * built by GetContractEMGrid into divProject along with its client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.Language;
using MilaVan;

public partial class WebPage_WorkSupply_Project : EMSessionPage
{
    public string wokid="";
    //消息提示
    public string ErrorMessage = "系统错误，请与管理员联系!";


    //按钮定义
    public string Ok = "确定";
    public string Cannel = "取消";
    public string Ok_Title = "确定";
    public string Cannel_Title = "取消";


    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
        wokid = Request.QueryString["id"];
        string User = Request.QueryString["user"];

        AccessROServer access = new AccessROServer();
        Translate();

        //获得方案列表
        string keyValue;
        string dataViewXml;
        access.WorkSupplyService().GetProject(User, out keyValue, out dataViewXml);
        DataSet ds = DSXmlConvertor.GetDSFromXml(dataViewXml);
        // Every row's content column is overwritten with the fixed text (MEMO), so the grid shows
        // that marker rather than the stored text.
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            row["方案内容"] = "(MEMO)";
        }
        WorkDetailEMGrid(ds);
    }
    private void WorkDetailEMGrid(DataSet ds)
    {
        MilaVan.EMGrid emGrid = GetContractEMGrid(ds);
        emGrid.ClientScript = ClientScript;
        emGrid.RegScrollJs();
        // The grid's own script is registered after RegScrollJs. Passing true makes ASP.NET add
        // the script tags around it.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        divProject.Controls.Add(emGrid.FatherDiv);
    }


    public MilaVan.EMGrid GetContractEMGrid(System.Data.DataSet ds)
    {
        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();

        emGrid.ID = "Test";

        emGrid.SourceData = ds;

        emGrid.Width = 480;

        emGrid.ContentHeight = 260;

        emGrid.IsEditGrid = false;

        emGrid.ClientInstanceName = "Test";

        emGrid.KeyFieldName = "方案编号";

        emGrid.IsAppendDbClick = true;

        // The grid is created with fixed settings: 480 wide, 260 high, read-only and keyed on the
        // project number column, with double click appended.
        emGrid.Create();
        return emGrid;
    }
    private void Translate()
    {

        GetEMLanguageRef(100, ref Ok, ref Ok_Title);
        GetEMLanguageRef(124, ref Cannel, ref Cannel_Title);

        LanguageBase dictionary = new LanguageBase();
        dictionary.Add(103, ErrorMessage);

        RegisterLanguageVariableOperator variableOperator = new RegisterLanguageVariableOperator(dictionary, UILanguageEntity, Language);

        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), variableOperator.GetJsVarList());
    }
}
