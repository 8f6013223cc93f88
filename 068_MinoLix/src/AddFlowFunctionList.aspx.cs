/*
 * Builds a read-only grid from the rows returned by GetEMFlowView, but only on the first,
 * non-postback request. Page_Load points the shared script adapter at this response.
 * LoadRemindInfo then registers the client-side message variables. BindGrid fetches the data as
 * XML, converts it to a DataSet, applies column captions from the server and shows columns by
 * language, then builds the grid and attaches it to the page. BindGrid calls Translate only after
 * the grid is built, so a failed data fetch leaves the action labels in their markup text.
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
using MinoLix.Javascript;
using MinoLix.Util.Xml;

public partial class ContractSoftWare_Config_AddFlowFunctionList : EMSessionPage
{
    /// <summary>
    /// Shared adapter instance. Page_Load sets its Initiator to the current Response before
    /// anything else, so alerts and close commands go to this request.
    /// </summary>
    MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
    protected void Page_Load(object sender, EventArgs e)
    {
        js.Initiator = Response;
        base.Page_Load(sender, e);
        // On a postback neither method runs, so this page does not recreate the dynamically added
        // grid or its scripts.
        if (!this.Page.IsPostBack)
        {
            LoadRemindInfo();
            BindGrid();
        }
    }

    /// <summary>
    /// 正在使用的语言 返回 true,否则返回 false
    /// </summary>
    /// <param name="slanguage"></param>
    /// <returns></returns>
    private bool VisibleModule(string slanguage)
    {
        bool bResult = false;
        // Exact, case-sensitive match against the session language, used to show only the column
        // pair for that language.
        if (slanguage == EMSessionBaseInfo.Language)
        {
            bResult = true;
        }
        return bResult;
    }

    private void BindGrid() //绑定表
    {
        //动态DataSet
        DataSet dsData = null;
        Navigation_Ser getData = new Navigation_Ser();
        string strDS, strError;
        // On failure the error text is alerted, the window is told to close, and the method
        // returns before any grid or label work.
        if (getData.GetEMFlowView(out strDS, out strError) == true)
        {
            dsData = DSXmlConvertor.GetDSFromXml(strDS);
        }
        else
        {
            js.Alert(strError);//"获取数据出错！"
            js.Close();
            return;
        }

        #region 绑定EMGrid成员
        //获取字段显示名Start
        string strGFCfromServer = "";
        EMAssistanceServer esGFCfromServer = new EMAssistanceServer();
        string GErrorReturn;
        // Captions are looked up under the name EMFlowView for the session language. If this call
        // fails, the columns keep their default captions, which are their column names.
        bool bGFCfromServerResult = esGFCfromServer.GetGridFieldCaption("EMFlowView", EMSessionBaseInfo.Language,
                                                                        out strGFCfromServer, out GErrorReturn);
        if (bGFCfromServerResult)
        {
            DataSet dsGFCfromServer;
            dsGFCfromServer = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strGFCfromServer);

            foreach (DataColumn dc in dsData.Tables[0].Columns)
            {
                // Each data column is matched by name to a FieldName row. Only the first match is
                // used, and unmatched columns are left unchanged.
                DataRow[] drCap = dsGFCfromServer.Tables[0].Select("FieldName='" + dc.ColumnName + "'");
                if (drCap.Length > 0)
                {
                    dc.Caption = drCap[0]["FieldCaption"].ToString();
                }
            }
        }

        //设置显示列
        MilaVan.EMGrid m_NavGrid;
        m_NavGrid = new MilaVan.EMGrid();
        m_NavGrid.ClientScript = ClientScript;
        //设置当前用户的网格的宽高等信息
        m_NavGrid.ID = "NavGrid";
        m_NavGrid.ClientInstanceName = "NavGrid";
        m_NavGrid.SourceData = dsData;
        m_NavGrid.Width = 600;
        m_NavGrid.ContentHeight = 410;

        //单元格的一些属性及表头列的显示等控制
        m_NavGrid.IsEditGrid = false;//禁止编辑
        m_NavGrid.ZebraCrossing = true;//是否设置斑马线
        m_NavGrid.IsAppendDbClick = true;
        m_NavGrid.KeyFieldName = "ID";
        //临时隐藏的列，动态创建EMGrid表头后，表头列隐藏方便些

        m_NavGrid.ControlHeadStyleSet["ID"].Visible = false;
        m_NavGrid.ControlHeadStyleSet["TabId"].Visible = false;
        // Only the Tab/Module pair whose suffix equals the session language stays visible. For
        // example, with language "FanTi", TabFanTi and ModuleFanTi are shown and the English and
        // Chinese pairs are hidden. A language matching none of the three hides all six.
        m_NavGrid.ControlHeadStyleSet["TabEnglish"].Visible = VisibleModule("English");
        m_NavGrid.ControlHeadStyleSet["TabChinese"].Visible = VisibleModule("Chinese");
        m_NavGrid.ControlHeadStyleSet["TabFanTi"].Visible = VisibleModule("FanTi");
        m_NavGrid.ControlHeadStyleSet["ModuleEnglish"].Visible = VisibleModule("English");
        m_NavGrid.ControlHeadStyleSet["ModuleChinese"].Visible = VisibleModule("Chinese");
        m_NavGrid.ControlHeadStyleSet["ModuleFanTi"].Visible = VisibleModule("FanTi");
        m_NavGrid.ControlHeadStyleSet["EMGNID"].CellAlign = "center";
        m_NavGrid.ControlHeadStyleSet["ControlLeft"].CellAlign = "center";
        m_NavGrid.ControlHeadStyleSet["ControlTop"].CellAlign = "center";
        m_NavGrid.ControlHeadStyleSet["ControlHeight"].CellAlign = "center";
        m_NavGrid.ControlHeadStyleSet["ControlWidth"].CellAlign = "center";

        //重新设置网格列的顺序和宽度的信息,如果服务器有保存信息时
        EMWebGridLayoutConfig m_EMAssitantServer = new EMWebGridLayoutConfig();
        // Saved column order and widths for the current user under the key NavColumnConfig,
        // assigned before Create() is called.
        m_NavGrid.WidthInfo = m_EMAssitantServer.GetWebGridLayout(EMSessionBaseInfo.CurrentUserID, "NavColumnConfig",
                                                                  WebGridType.EMGrid);

        m_NavGrid.Create();//开始创建Grid表
        m_NavGrid.RegScrollJs();

        Translate();

        // A new GUID key per call keeps this block distinct from other registrations, and the
        // final true wraps the grid script in script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), m_NavGrid.GetEMGridJs(),
                                               true);

        div_EMWebNavGrid.Controls.Add(m_NavGrid.FatherDiv);
        #endregion
    }
    private void Translate()
    {
        //国际化通用变量的转换 (json方式注册变量)
        EMLanguageManage EMLanguageM = new EMLanguageManage(EMSessionBaseInfo.Language, UILanguageEntity);
        string strRefDefValue;
        string strRefOutValue;

        // Each lookup starts from the Chinese default. The label takes strRefDefValue after the
        // call, so whatever comes back through that ref argument is what is shown.
        strRefDefValue = "增加功能";
        strRefOutValue = "";
        EMLanguageM.getLanguageref(1005604, ref strRefDefValue, ref strRefOutValue);
        this.td_AddFCaption.InnerText = strRefDefValue;

        strRefDefValue = "增加附图";
        strRefOutValue = "";
        EMLanguageM.getLanguageref(1005605, ref strRefDefValue, ref strRefOutValue);
        this.td_AddPCaption.InnerText = strRefDefValue;

        strRefDefValue = "修改";
        strRefOutValue = "";
        EMLanguageM.getLanguageref(104, ref strRefDefValue, ref strRefOutValue); //修改
        this.td_EditCaption.InnerText = strRefDefValue;

        strRefDefValue = "删除";
        strRefOutValue = "";
        EMLanguageM.getLanguageref(106, ref strRefDefValue, ref strRefOutValue); //删除
        this.td_DelCaption.InnerText = strRefDefValue;

    }
    /// <summary>
    /// 动态注册国际化常量
    /// </summary>
    private void LoadRemindInfo()
    {
        MinoLix.Language.LanguageBase languageBase = new LanguageBase();

        // These ids become client-side variables in one script block keyed remind_Info. 140014 and
        // 262 are the prompts shown when no row is selected for edit or delete.
        languageBase.Add(1005604, "增加功能");
        languageBase.Add(1005605, "修改附图");
        languageBase.Add(140014, "请选择要修改的数据！");
        languageBase.Add(104, "修改");
        languageBase.Add(262, "请选择要删除数据行！");

        RegisterLanguageVariableOperator registerLanguage =
            new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, this.Language);
        this.ClientScriptBlockRegister("remind_Info", registerLanguage.GetJsVarList());
    }
}
