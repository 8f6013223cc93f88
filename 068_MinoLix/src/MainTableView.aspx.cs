/*
 * Shows the first page of main-table records that match a stored query condition, and adds detail
 * tabs when the source module uses master-detail input mode. On the first request, Page_Load sizes
 * the page, builds the detail tab script when needed, sets up the search panel and binds the main
 * grid. Translate runs on every request. AddDetailTab must run before BindMainData because it
 * writes HasSubHidd, which BindMainData reads to split the height between the main grid and the
 * detail area.
 */
using System;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix.EMPopedomQuery;
using MinoLix.Javascript;
using System.Data;
using Mirono.DEO;
using Mirono.DEO.Typed;

public partial class ContractSoftWare_OtherModule_ImportHistoryData_MainTableView : EMSessionPage
{
    public string key = "";
    public string sFunCode;
    public string oldFunCode;
    public string strAdvSearch = "高级查询";//国际化使用，静态化
    public int width;//表格宽度
    public int height;//表格高度
    public int subHeight;//明细窗口高度

    private AccessROServer link = new AccessROServer();//数据连接层
    private EMDataCache.EMClientDataCache cacheManager = new EMDataCache.EMClientDataCache();//缓存层

    protected void Page_Load(object sender, EventArgs e)
    {
        // base.Page_Load and all setup run only on the first request, so a postback only re-runs
        // Translate.
        if (!IsPostBack)
        {
            base.Page_Load(sender, e);

            sFunCode = this.EMModuleInfo.FunCode.ToString();
            width = this.PageWidth - 1;
            height = this.PageHeight - 6;
            key = this.EMModuleInfo.KeyField;
            // The cache reads its module lists from Application state.
            cacheManager.DataCacheContainer = Application;
            //源模块功能号
            oldFunCode = XmlParam.GetParamValue("oldFunCode");
            //判断是不是主从影响，是，添加明细展示窗口
            MinoLix.EMData.SysModuleList sysModule = cacheManager.SysModuleList.FindFirst("FunctionID", int.Parse(oldFunCode));
            if (sysModule.InputMode == "主从模式")
            {
                AddDetailTab();
            }
            //初始化用户控件
            InitUserCtrl();
            //绑定数据
            BindMainData();
        }
        //国际化转换
        Translate();
    }

    /// <summary>
    /// 绑定主单数据
    /// </summary>
    private void BindMainData()
    {
        DataSet ds = new DataSet();
        //获取查询条件
        string conditionGUID = ImportHistoryPublic.GetAddCondition(GUID, int.Parse(oldFunCode), int.Parse(sFunCode), false);
        EMPopedomSearchDataByGUID getData = new EMPopedomSearchDataByGUID();

        string strDS, strError;
        int nPageCount;
        // Only page 1 is fetched here, and the total page count goes to the grid. On failure the
        // error text is written and the response ends.
        if (getData.GetOnePageGridDataByGUID(conditionGUID, 1, out strDS, out nPageCount, out strError) == true)
        {
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strDS);
            txtGUID.Value = conditionGUID;
            WebEMGrid1.PageCount = nPageCount;
            WebEMGrid1.EMGridID = "MainGrid";
            WebEMGrid1.ClientInstanceName = "MainGrid";
            WebEMGrid1.GridWidth = width; //网格宽度
            WebEMGrid1.Language = Language; //语言版本

            WebEMGrid1.UILanguageEntity = this.UILanguageEntity;

            string strSub = this.HasSubHidd.Value;

            // With no detail tabs, the main grid gets the full height minus 60. With tabs, it gets
            // half of what remains after subtracting 145. For example, height 600 gives 540 alone
            // or (600 - 145) / 2 = 227 with details.
            if (string.IsNullOrEmpty(strSub) || strSub == "0")
            {
                height = height - 60;
                this.div_SubGrid.Style.Remove("height");
            }
            else
            {
                height = (height - 145) / 2;  //初始化主网格高度               
            }

            WebEMGrid1.GridHeight = height; //网格高度

            //国际化DataSet
            TranslateDataSet dataSet = new TranslateDataSet(ds, EMModuleInfo.FunCode, Language, Application);

            WebEMGrid1.EMGridDataSet = dataSet.TranslateBaseView();
            WebEMGrid1.ClientScript = ClientScript; //把当前JS绑定到网格上
            WebEMGrid1.KeyFieldName = this.EMModuleInfo.KeyField;
        }
        else
        {
            Response.Write(strError);
            Response.End();
        }
    }

    /// <summary>
    /// 加载明细标签页
    /// </summary>
    private void AddDetailTab()
    {
        //获取ViewName定义的视图字段
        MinoLix.EMData.EMSysModuleDetailConfig[] dataColl = cacheManager.EMSysModuleDetailConfig.FindAll("MasterTableGNID", this.EMModuleInfo.FunCode);

        // Details are found by the current module code, not by oldFunCode. The count is stored
        // even when it is zero.
        this.HasSubHidd.Value = dataColl.Length.ToString();

        // Uses the height set in Page_Load, before BindMainData changes it. For example, height
        // 600 gives subHeight 320, iframes of 290px and a tab panel of 330.
        subHeight = height / 2 + 20;

        this.div_SubGrid.Attributes.Add("height", subHeight + "px");

        if (dataColl.Length > 0)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < dataColl.Length; i++)
            {
                string sDetailFunCode = dataColl[i]["DetailTableGNID"].ToString();
                string sTitle = dataColl[i]["DetailTableName"].ToString();

                // Each detail becomes a tab literal holding an empty iframe whose id is "a" plus
                // the detail code, with handleActivate as its activation listener. Commas go only
                // between items.
                sb.Append("{");
                sb.Append("title: '" + sTitle + "',");
                sb.Append("handler: '" + sTitle + "',");
                sb.Append("FunCode: '" + sDetailFunCode + "',");
                sb.Append("listeners: {activate: handleActivate},");
                sb.Append("html: '<iframe id=\"a" + sDetailFunCode + "\" frameborder=\"0\" width=\"100%\" height=\"" + (subHeight - 30) + "px\" style=\"overflow:hidden\"></iframe>'");
                sb.Append("}");

                if (i < dataColl.Length - 1)
                {
                    sb.Append(",");
                }
            }

            ClientScriptBlockRegister("DetailTabJs", "<script type=\"text/javascript\">" + CreateDetailTab(sb.ToString(), subHeight) + ";</script>");
        }
    }

    /// <summary>
    /// 初始化用户控件
    /// </summary>
    private void InitUserCtrl()
    {
        //初始化扩展搜索面板(FindPanle)
        this.EMSearchPanel1.ViewName = EMModuleInfo.ViewName;//视图名
        this.EMSearchPanel1.Language = Language;

        //获取对应视图的Schema
        string strXml, strError;
        // If the schema call fails, the search panel gets no schema or find configuration and no
        // error is shown.
        if (this.link.CommonService().GetViewSchemaXml(this.EMModuleInfo.FunCode, out strXml, out strError))
        {
            this.EMSearchPanel1.ViewSchemaXml = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strXml);

            //获取多条件查询项配置
            EMDataCache.EMClientDataCache emclientcache = new EMDataCache.EMClientDataCache();
            emclientcache.DataCacheContainer = Application;
            EntitySet<MinoLix.EMData.SysBaseViewFindConfig> sysBaseViewFindConfigSet = emclientcache.SysBaseViewFindConfig;
            this.EMSearchPanel1.SysBaseViewFindConfigDataSet = sysBaseViewFindConfigSet.FindAllToDataSet("GNID", this.EMModuleInfo.FunCode);
        }
    }

    /// <summary>
    /// 数据翻译
    /// </summary>
    private void Translate()
    {
        // strAdvSearch is localized on every request, and id 107 is also registered as a
        // client-side variable.
        GetEMLanguageRef(107, ref strAdvSearch, ref strAdvSearch); //高级查询

        //国际化通用变量的转换 (json方式注册变量)
        MinoLix.Language.LanguageBase languageBase = new MinoLix.Language.LanguageBase();

        languageBase.Add(107, "高级查询");

        RegisterLanguageVariableOperator registerLanguage = new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, this.Language);
        this.ClientScriptBlockRegister("advserachjs", registerLanguage.GetJsVarList());
    }

    /// <summary>
    /// 动态重绘标签页
    /// </summary>
    /// <param name="strItems"></param>
    /// <param name="iHeight"></param>
    /// <returns></returns>
    public static string CreateDetailTab(string strItems, int iHeight)
    {
        // Returns script without script tags. On Ext.onReady it creates a TabPanel in div_SubGrid
        // of height iHeight + 10 with the first tab active, then focuses row 0 of the client grid
        // MainGrid.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append("Ext.onReady(function(){    ");
        sb.Append("    tabs = new Ext.TabPanel({");
        sb.Append("        renderTo:'div_SubGrid',");
        sb.Append("        minTabWidth: 100,");
        sb.Append("        margins:'0 0 0 0',");
        sb.Append("        enableTabScroll:true,");
        sb.Append("        width:document.body.offsetWidth,");
        sb.Append("        height:" + (iHeight + 10) + ",");
        sb.Append("        activeTab: 0,");
        sb.Append("        defaults: {autoScroll:true},");
        sb.Append("        items:[");
        sb.Append("            " + strItems);
        sb.Append("        ]");
        sb.Append("    });");

        sb.Append("MainGrid.FocusRow(0);});");

        return sb.ToString();
    }
}
