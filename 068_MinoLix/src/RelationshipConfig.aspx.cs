/*
 * Shows the module-association configuration grid for the current function code. Page_Load first
 * creates the service object and takes GUID from the query string, then calls base.Page_Load,
 * loads captions and registers client-side language variables. RelationshipMode "1" labels the two
 * sort buttons and the title for a grid (网格), while "2" labels them for a form (表单). Next it
 * caches the user's personality config in the Application-backed cache. Finally it fetches,
 * translates and renders the association rows as a read-only zebra-striped grid in div_function_.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DevExpress.Web.Data;
using MinoLix.Language;
using MinoLix;
using MinoLix.EMData;
using MilaVan;

public partial class ContractSoftWare_OtherModule_RelationshipConfig_RelationshipConfig : EMSessionPage
{
    public string relationshipMode;
    public string funCode;
    public string FunName = "";
    public string FieldName = "";

    /// <summary>
    /// Created at the start of each Page_Load; GetSysModuleListEntity and GetRelatriogshipDs both
    /// use it, so they can only run after that point.
    /// </summary>
    private RemSysModuleAssociateConfigServiceOp RSACS;



    public string LinkFuncConfig;
    public string Add;
    public string AddTitle;
    public string DeleteTitle;
    public string Delete;
    public string LinkAddSort;
    public string LinkDetailSort;
    public string FuncName;
    public string LinkFieldName;
    public string LinkContentSort;
    public string SortTypeString = "";
    public  string LinkFunSort;

    /// <summary>
    /// Fetches captions by numeric language code. Codes 102 and 106 fill separate text and title
    /// fields; only Add and Delete are put on buttons here. Page_Load applies the sort captions
    /// later, according to the relationship mode.
    /// </summary>
    public void InitalTitlteMsg()
    {




        GetEMLanguage(265, out LinkFuncConfig, out LinkFuncConfig);

        GetEMLanguage(102, out Add, out AddTitle);
        GetEMLanguage(106, out Delete, out DeleteTitle);

        GetEMLanguage(107016, out LinkAddSort,out LinkAddSort);
        GetEMLanguage(107018, out LinkDetailSort, out LinkDetailSort);
        GetEMLanguage(107017, out LinkContentSort, out LinkContentSort);
        GetEMLanguage(2000001, out LinkFunSort, out LinkFunSort);
        GetEMLanguage(266, out FuncName, out FuncName);
        GetEMLanguage(267, out LinkFieldName, out LinkFieldName);

        this.addCmd.Attributes["title"] = Add;
        this.deleteCmd.Attributes["title"] = Delete;

    }

    /// <summary>
    /// Collects code-and-text pairs and lets RegisterLanguageVariableOperator combine them with
    /// UILanguageEntity and Language into a JavaScript variable list for the client.
    /// </summary>
    public void InitalJsVar()
    {
        MinoLix.Language.LanguageBase llb = new MinoLix.Language.LanguageBase();
        llb.Add(107016, "关联增加排序");
        llb.Add(107018, "明细关联排序");
        llb.Add(102, "增加");
        llb.Add(107019, "您确认删除该条关联配置吗?");
        llb.Add(213, "删除成功！");
        llb.Add(268, "排序");
        llb.Add(1557, "请选择要删除的行！");


        RegisterLanguageVariableOperator rlo = new RegisterLanguageVariableOperator(llb, this.UILanguageEntity, this.Language);
        // This three-argument overload does not add script tags, so the string from GetJsVarList
        // has to carry its own.
        ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), rlo.GetJsVarList());
    }




    protected void Page_Load(object sender, EventArgs e)
    {
         RSACS = new RemSysModuleAssociateConfigServiceOp(Application);
        // Assigned before base.Page_Load is called, so GUID is already set when the base runs. A
        // missing GUID parameter makes ToString throw NullReferenceException.
        this.GUID = Request.QueryString["GUID"].ToString();
        base.Page_Load(sender, e);

        int pageWidth = PageWidth;
        int pageHight = PageHeight;
        InitalTitlteMsg();
        InitalJsVar();
        
        this.funCode = EMModuleInfo.FunCode.ToString();

        //获取关联关系
        relationshipMode = GetrelationshipMode();

        SysModuleList sysModuleListEntity = GetSysModuleListEntity(EMModuleInfo.FunCode);
        this.FunName = sysModuleListEntity.FunctionName;
        FieldName = sysModuleListEntity.KeyFieldName;

        // A mode other than "1" or "2" leaves the sort buttons and the title as they are in the
        // markup.
        if (relationshipMode == "1")
        {
            sortCmdSpa.InnerHtml = this.LinkContentSort;
            sortCmd.Attributes["title"] = this.LinkContentSort;

            sort1CmdSpa.InnerHtml = this.LinkDetailSort;
            sort1Cmd.Attributes["title"] = this.LinkDetailSort;

            cfglinktitle.InnerText = "[" + FunName + "]网格" + this.LinkFuncConfig;

        }
        else if (relationshipMode == "2")
        {
            sortCmdSpa.InnerHtml = this.LinkFunSort;
            sortCmd.Attributes["title"] = this.LinkFunSort;

            sort1CmdSpa.InnerHtml = this.LinkAddSort;
            sort1Cmd.Attributes["title"] = this.LinkAddSort;

            cfglinktitle.InnerText = "[" + FunName + "]表单" + this.LinkFuncConfig;

        }

        //保存用户缓存
        EMCacheManage EMCacheManage = new EMCacheManage();

        EMDataCache.EMClientDataCache Cache = new EMDataCache.EMClientDataCache();
        Cache.DataCacheContainer = Application;
        string guid;
        // Stores the current user's SysEMPersonalityConfig under the key "SysEMPersonalityConfig"
        // followed by the session ID, so each session gets its own entry in the Application
        // container.
        Cache.SavePersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + EMSessionBaseInfo.SessionID, EMCacheManage.LoadSysEMPersonalityConfig(EMSessionBaseInfo.CurrentUserID), out guid);



        DataSet ds = GetRelatriogshipDs(EMModuleInfo.FunCode ,relationshipMode);

        // Rows are translated for this function code and the page language before they reach the
        // grid.
        TranslateDataSet TranslateContractDs = new TranslateDataSet(ds, EMModuleInfo.FunCode, Language, Application);
        FunctionEMGrid(TranslateContractDs.TranslateBaseView(), pageWidth, pageHight);
    }
    public SysModuleList GetSysModuleListEntity(int FuncCode)
    {
        return RSACS.GetSysModuleListEntity(Application,FuncCode);
    }


    public string GetrelationshipMode()
    {
        return XmlParam.GetParamValue("RelationshipMode");
    }
    private void FunctionEMGrid(DataSet ds,int width,int hight)
    {


        EMGrid contractEMGrid = GetContractEMGrid(ds, "编号", "fun", width, hight);
        contractEMGrid.ClientScript = ClientScript;

        contractEMGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), contractEMGrid.GetEMGridJs(), true);
        div_function_.Controls.Add(contractEMGrid.FatherDiv);
    }


    /// <summary>
    /// Configures and creates the grid. kryID becomes the key field and id serves as both control
    /// ID and client instance name. Column styles are looked up by column name, so 编号, 主功能编号,
    /// 关联功能编号, 主页面模式, 关联操作 and 序号 are expected among the translated columns.
    /// </summary>
    public EMGrid GetContractEMGrid(DataSet ds, string kryID, string id,int width,int hight)
    {
        EMGrid contractEMGrid = new EMGrid();

        contractEMGrid.ID = id;
        contractEMGrid.SourceData = ds;
        // Sizes are derived from the page size: for example, width 800 and hight 600 give a grid
        // 788 wide with a content height of 453.
        contractEMGrid.Width = width - 12 ;
        contractEMGrid.ContentHeight = hight - 147;
        contractEMGrid.IsEditGrid = false;
        contractEMGrid.ClientInstanceName = id;
        contractEMGrid.KeyFieldName = kryID;
        // 编号 serves as the row key but is hidden from view.
        contractEMGrid.ControlHeadStyleSet["编号"].Visible = false;
        contractEMGrid.ControlHeadStyleSet["主功能编号"].CellAlign = "center";
        contractEMGrid.ControlHeadStyleSet["关联功能编号"].CellAlign = "center";
        contractEMGrid.ControlHeadStyleSet["主页面模式"].CellAlign = "center";
        contractEMGrid.ControlHeadStyleSet["关联操作"].CellAlign = "center";
        contractEMGrid.ControlHeadStyleSet["序号"].CellAlign = "center";
        
        contractEMGrid.ZebraCrossing = true;
        // Create runs last, after every property and column style has been set.
        contractEMGrid.Create();
        return contractEMGrid;
    }

    public DataSet GetRelatriogshipDs(int FuncCode,string relationshipMode)
    {
        return RSACS.GetRelationshipContent(FuncCode, relationshipMode);
    }

    public string GetHeight()
    {
        return XmlParam.GetParamValue("Height");
    }
}
