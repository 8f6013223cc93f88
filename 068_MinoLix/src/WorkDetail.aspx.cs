/*
 * Shows the current user's business proxy records in a master grid and the detail rows of the
 * first record in a second grid. Page_Load seeds hidden fields with the user ID, page GUID and
 * view type, derives both grid sizes from the query string, and asks the work supply service for
 * the proxy records of that view type. When that call succeeds, the first record's code selects
 * the detail view. Both data sets are translated with the module function code and language, and
 * each grid is rendered into its own div with its client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.Util.Xml;
using MilaVan;
using MinoLix;

public partial class WebPage_WorkSupply_WorkDetail : EMSessionPage
{
    public string Surrogate = "业务代理信息";
    public string Add = "增加";
    public string Edit = "修改";
    public string Browse = "浏览";
    public string Refresh = "刷新";
    public string Close = "关闭";
    public string DetailDate = "明细数据";
    public string Error = "系统出现错误，请联系系统管理员！";
    public string Add_Title = "增加";
    public string edit_Title = "修改";
    public string browse_Title = "浏览";
    public string Refresh_Title = "刷新";
    public string Close_Title = "关闭";
    #region 字段名
    public string Code = "业务代理编号";
    public string ResponsiblePerson = "责任人";
    public string StartDate = "代理开始日期";
    public string EndDate = "代理结束日期";
    public string RegisterDate = "登记日期";
    public string CheckedMark = "审核标志";
    public string Remark = "备注";
    #endregion
    //业务代理远程服务调用
    private AccessROServer RoServer = new AccessROServer();
    public int width = 0;
    public int hight = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // This is the default responsible person; it is replaced below by the first record's value
        // when any rows come back.
        zrPerson.Value = UserID.ToString();
      
        Translate();
        guid.Value = GUID.ToString();
        // Convert.ToInt32 returns 0 for a missing parameter. With width=800 and hight=700, the
        // master grid is 795 wide and 300 high, and the detail grid is 270 high.
        width = Convert.ToInt32(Request.QueryString["width"]) - 5;
        hight = Convert.ToInt32(Request.QueryString["hight"]) / 2 - 50;

        int type = Convert.ToInt32(Request.QueryString["viewType"]);

        viewType.Value = type.ToString();

        string MasterKeyValue;
        string MasterDataViewXml;


        if (RoServer.WorkSupplyService().GetWorkPerson(UserID, type, out MasterKeyValue, out MasterDataViewXml))
        {

            DataSet ds = DSXmlConvertor.GetDSFromXml(MasterDataViewXml);

            TranslateDataSet tds = new TranslateDataSet(ds, EMModuleInfo.FunCode, Language, Application);

            UseEMGrid(tds.TranslateBaseView(), width, hight);

            // With no master rows the code stays empty, and the detail view is still requested
            // with it.
            string code = "";
            if (ds.Tables[0].Rows.Count > 0)
            {
                code = ds.Tables[0].Rows[0]["业务代理编号"].ToString();

                zrPerson.Value = ds.Tables[0].Rows[0]["责任人"].ToString(); ;
            }
            string PreDetailKeyValue = "";
            string DetailDataViewXml;
            RoServer.WorkSupplyService().GetWorkDetailView(code, out PreDetailKeyValue, out DetailDataViewXml);

            DataSet dsDetail = DSXmlConvertor.GetDSFromXml(DetailDataViewXml);

            TranslateDataSet tdsdetail = new TranslateDataSet(dsDetail, EMModuleInfo.FunCode, Language, Application);

            WorkDetailEMGrid(tdsdetail.TranslateBaseView(), width, hight - 30);
        }
    }


    private void UseEMGrid(DataSet ds, int width, int hight)
    {
        MilaVan.EMGrid emGrid = GetContractEMGrid(ds, width, hight);

        emGrid.ClientScript = ClientScript;

        emGrid.RegScrollJs();

        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);

        div_FatherControl.Controls.Add(emGrid.FatherDiv);
    }
    private void WorkDetailEMGrid(DataSet ds, int width, int hight)
    {
        // The detail grid is built by EMGridDisply instead of GetContractEMGrid, but it is
        // registered and placed the same way, in div_detail.
        EMGridDisply detilDisplay = new EMGridDisply();

        MilaVan.EMGrid emGrid = detilDisplay.GetDetailEMGrid(ds, width, hight);

        emGrid.ClientScript = ClientScript;

        emGrid.RegScrollJs();

        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);

        div_detail.Controls.Add(emGrid.FatherDiv);
    }

    public MilaVan.EMGrid GetContractEMGrid(DataSet ds, int width, int hight)
    {
        MilaVan.EMGrid emGrid = new MilaVan.EMGrid();
        emGrid.ID = "Test";
        emGrid.SourceData = ds;
        emGrid.Width = width;

        emGrid.ContentHeight = hight;

        emGrid.IsEditGrid = false;

        emGrid.ClientInstanceName = "Test";

        emGrid.KeyFieldName = "业务代理编号";
        // These two columns are indexed without a check, so they must exist in the data. The
        // effective flag column is hidden only when it is present.
        emGrid.ControlHeadStyleSet["业务代理编号"].Visible = false;
        emGrid.ControlHeadStyleSet["审核标志"].Visible = false;
        if (ds.Tables[0].Columns.Contains("生效标志"))
        {
            emGrid.ControlHeadStyleSet["生效标志"].Visible = false;
        }
        emGrid.AddControlStyleSet("业务代理", new ControlStyle() { Width = 300 });

        emGrid.Create();
        return emGrid;
    }
    private void Translate()
    {

        GetEMLanguageRef(630, ref Surrogate, ref Surrogate);
        GetEMLanguageRef(102, ref Add, ref Add_Title);
        GetEMLanguageRef(104, ref Edit, ref edit_Title);
        GetEMLanguageRef(105, ref Browse, ref browse_Title);
        GetEMLanguageRef(109, ref Refresh, ref Refresh_Title);
        GetEMLanguageRef(124, ref Close, ref Close_Title);
        GetEMLanguageRef(206, ref DetailDate, ref DetailDate);

        // This translated error text is also passed to client script below under the same number.
        GetEMLanguageRef(103, ref Error, ref Error);

        GetEMLanguageRef(549, ref ResponsiblePerson, ref ResponsiblePerson);
        GetEMLanguageRef(627, ref StartDate, ref StartDate);
        GetEMLanguageRef(628, ref EndDate, ref EndDate);

        // The two fixed messages and the translated Error text become JavaScript variables in the
        // session language.
        LanguageBase dictionary = new LanguageBase();

        dictionary.Add(170001, "您有代理业务存在，必须先将别人代理自己的业务代理出去才能添加新的业务代理！");
        dictionary.Add(103, Error);
        dictionary.Add(170002, "业务代理信息管理");

        RegisterLanguageVariableOperator variableOperator = new RegisterLanguageVariableOperator(dictionary, UILanguageEntity, Language);

        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), variableOperator.GetJsVarList());
    }
}
