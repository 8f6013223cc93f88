/*
 * Builds the import-template page. On the first load it reads the page size and function IDs from
 * the XML parameters and looks up which source fields feed the destination field. It then
 * configures a search panel for the source module, loads localized button texts and binds the
 * first page of grid data for the session GUID. The service link and the data cache are created
 * only in that first-load branch, and the later steps depend on them, so the call order in
 * Page_Load matters. Grid column captions come from the cached view configuration in the current
 * language.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using DevExpress.Web;
using DevExpress.Web.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;

public partial class WebPage_ImportTemplate_ImportTemplate : EMSessionPage
{
    public string PageCount;
    public string NewGuid = "";
    public string Dtitle;
    public string caption = "编号";
    public string funCode;
    public string DtitleText;

    /// <summary>
    /// Each text/title pair below starts with a default and is overwritten by
    /// InitializationLanguage through GetEMLanguageRef.
    /// </summary>
    public string shangYiBuText = "上一步";
    public string shangYiBuTitle;

    public string xiaYiBuText = "上一步";
    public string xiaYiBuTitle;

    public string closeTitle = "关闭";
    public string closeText;

    public string completeText = "完成";
    public string completeTitle;

    public string daKaiMoBanText = "打开模板";
    public string daKaiMoBanTitle;

    public int PageHeigth;

    public int EMWidth;
    public int EMHeigth;
    public int TwoDivHeigth;

    /// <summary>
    /// The destination function and field come from the FunID and FieldName parameters, and the
    /// source function comes from SourceFunCode.
    /// </summary>
    public int DestFunID;
    public int SourceFunID;
    public string DestField;
    /// <summary>
    /// These are filled from the first row of the import configuration and stay null when that
    /// configuration has no rows.
    /// </summary>
    public string SourceField;
    public string SourceKeyField;
    public string SourceExtraField;
    public string TemplateDetailField;
    public string SourceFileNameField;
    public string DestFileNameField;

    /// <summary>
    /// Created only on the first, non-postback load, so on postbacks this field and clientDataCache
    /// are null.
    /// </summary>
    private MinoLix.ZenroRelBargain.ZenroRelBargainServer link;
    private EMDataCache.EMClientDataCache clientDataCache;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
        if (!IsPostBack)
        {
            clientDataCache = new EMDataCache.EMClientDataCache();
            clientDataCache.DataCacheContainer = this.Application;

            PageWidth = Convert.ToInt32(XmlParam.GetParamValue("PageWidth"));
            PageHeigth = Convert.ToInt32(XmlParam.GetParamValue("PageHeigth"));
            DestFunID = Convert.ToInt32(XmlParam.GetParamValue("FunID"));
            DestField = XmlParam.GetParamValue("FieldName");
            SourceFunID = Convert.ToInt32(XmlParam.GetParamValue("SourceFunCode"));
            // The sizes are trimmed, then derived: e.g. PageWidth 800 and PageHeigth 600 give
            // EMWidth 790, EMHeigth 450 and TwoDivHeigth 380.
            PageWidth = PageWidth - 10;
            PageHeigth = PageHeigth - 20;
            EMWidth = PageWidth;
            EMHeigth = PageHeigth - 130;
            TwoDivHeigth = PageHeigth - 200;
            // The link must exist before GetImportTemplateConfig and BindData, and SourceFunID
            // must already be set for the config and search-pane lookups.
            link = new MinoLix.ZenroRelBargain.ZenroRelBargainServer();
            GetImportTemplateConfig(DestFunID, DestField);
            InitializateSearchPane();
            InitializationLanguage();
            // The grid always starts at page 1 on the first load.
            int i = 1;
            BindData(i);
        }
       
    }
    /// <summary>
    /// 获取创建模板依据的表的方案
    /// </summary>
    private void GetImportTemplateConfig(int destFunID, string destFieldName)
    {
        string info, msg;
        // A failed service call surfaces as an exception carrying the service message; an empty
        // result keeps the source fields unchanged, and only the first row is read.
        bool bSuc = link.ImportTemplateService().GetImportConfig(destFunID, destFieldName, SourceFunID, out info, out msg);
        if (bSuc == false) { throw new Exception(msg); }
        DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(info);
        if (DataSetUtil.IsEmptyRows(ds))
        {
            return;
        }
        SourceField = ds.Tables[0].Rows[0]["SourceField"].ToString();
        TemplateDetailField = ds.Tables[0].Rows[0]["SourceDetailField"].ToString();
        DestFileNameField = ds.Tables[0].Rows[0]["DestFileNameField"].ToString();
        SourceFileNameField = ds.Tables[0].Rows[0]["SourceFileNameField"].ToString();
    }
    /// <summary>
    /// 初始化查询区
    /// </summary>
    private void InitializateSearchPane()
    {
        // When no cached module has this function ID, the panel is left unconfigured and
        // SourceKeyField keeps its previous value.
        MinoLix.EMData.SysModuleList source = clientDataCache.SysModuleList.FindFirst("FunctionID", SourceFunID);
        if (source != null)
        {
            this.EMSearchPanel1.FunCode = SourceFunID;
            this.EMSearchPanel1.ViewName = source.DataViewName;
            this.EMSearchPanel1.Language = Language;
            string viewSchemalDSXml = "";
            MinoLix.CommonService.CalnoTro commonService = new MinoLix.CommonService.CalnoTro();
            string msgErr;
            // The view schema is fetched as XML and converted into the DataSet the search panel
            // takes.
            commonService.GetViewSchemaXml(SourceFunID, out viewSchemalDSXml, out msgErr);
            this.EMSearchPanel1.ViewSchemaXml = OperateDataSet.ToDataSet(viewSchemalDSXml);
            SourceKeyField = source.KeyFieldName;
        }
        
    }
    /// <summary>
    /// 获取一个新的GUID
    /// </summary>
    /// <param name="clientDataCache"></param>
    /// <returns></returns>
    private string getNewGUID(EMDataCache.EMClientDataCache clientDataCache)
    {
        // Copies the current session's search XML under a fresh GUID, replacing its first
        // SearchFieldItem with the key field, plus the extra field when one is set (key "ID" and
        // extra "Name" give "ID,Name"). It returns that GUID or throws with the service message.
        string extraField;
        
        if (SourceExtraField == "")
        {
            extraField = SourceKeyField;
        }
        else
        {
            extraField = SourceKeyField + "," + SourceExtraField;
        }
        
        MinoLix.CreateSearchDataXml.EMGetSearchDataXml SearchXmlDataConvertor = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
        string guid = GetSessionXml(GUID);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(guid);
        // Only the first SearchFieldItem element is replaced; if the XML has none, the indexer
        // yields null and this line throws.
        xmlDoc.DocumentElement.GetElementsByTagName("SearchFieldItem")[0].InnerXml = extraField;
        Guid newGuid = new Guid();
        newGuid = Guid.NewGuid();
        string guid_Des = newGuid.ToString();
        string msgErr;
        bool creatSuc = new AccessROServer().GetGeneralService().WriteEMSessionXML(guid_Des, xmlDoc.InnerXml, MinoLix.GeneralService.EMSessionManagerType.AddSessionXML, out msgErr);
        if (creatSuc)
        {
            return guid_Des;
        }
        else
        {
            throw new Exception(msgErr);
        }

    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    protected void InitializationLanguage()
    {
        
        GetEMLanguageRef(526, ref DtitleText, ref Dtitle);
        GetEMLanguageRef(386, ref shangYiBuText, ref shangYiBuTitle);
        GetEMLanguageRef(387, ref xiaYiBuText, ref xiaYiBuTitle);
        GetEMLanguageRef(124, ref closeText, ref closeTitle);
        GetEMLanguageRef(532, ref completeText, ref completeTitle);
        GetEMLanguageRef(535, ref daKaiMoBanText, ref daKaiMoBanTitle);
        // caption is reused for both labels, so Label1 must be assigned before the 537 lookup
        // overwrites it.
        GetEMLanguageRef(536, ref caption, ref Dtitle);
        Label1.Text = caption;
        GetEMLanguageRef(537, ref caption, ref Dtitle);
        Label2.Text = caption;
    }
    /// <summary>
    /// 获取绑定的数据，并且绑定到前台
    /// </summary>
    /// <param name="CurrentPage"></param>
    private void BindData(int CurrentPage)
    {
        // Grid data is read page by page from the service for the current session GUID; the same
        // call returns the total page count and the key field name.
        NewGuid = GUID;
        int totalPage;
        string msg, AllFieldInfo, keyfieldName;
        
        link.getGridData(NewGuid, CurrentPage, out totalPage, out keyfieldName, out AllFieldInfo, out msg);
        DataSet dsCurrentPageInfo = OperateDataSet.ToDataSet(AllFieldInfo);
        // Captions are set on the DataSet before it is handed to the paging grid control, which
        // also receives the page count and sizes.
        SetGridViewCaption(dsCurrentPageInfo, clientDataCache, Language);
        
        DraftBargainEmgPage1.PageCount = totalPage;
        DraftBargainEmgPage1.EMGridID = "TemplateGrid";
        DraftBargainEmgPage1.ClientInstanceName = "TemplateGrid";
        DraftBargainEmgPage1.GridWidth = EMWidth;
        DraftBargainEmgPage1.GridHeight = EMHeigth;
        DraftBargainEmgPage1.EMGridDataSet = dsCurrentPageInfo;
        DraftBargainEmgPage1.ClientScript = ClientScript;
        DraftBargainEmgPage1.KeyFieldName = keyfieldName;
        
    }
    private string GetSessionXml(string guid)
    {
        // Returns the session XML stored under the given GUID, as written by the service into its
        // result output.
        string result = "";
        string msg = "";
        MinoLix.EMGeneral.EMGeneralSer generalSerClient = new MinoLix.EMGeneral.EMGeneralSer();
        generalSerClient.ReadEMSessionXML(guid, out msg, out result);
        return result;
    }

    /// <summary>
    /// 设置字段中文信息
    /// </summary>
    /// <param name="ds"></param>
    private void SetGridViewCaption(DataSet ds, EMDataCache.EMClientDataCache clientDataCache, string language)
    {
        if (DataSetUtil.IsEmptyRows(ds)) { return; }

        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            // A column without a config entry for the source function keeps its column name as the
            // caption.
            MinoLix.EMData.SysBaseViewFindConfig column = clientDataCache.SysBaseViewFindConfig.FindFirst(new string[] { "GNID", "FieleName" }, new object[] { this.SourceFunID, dc.ColumnName.ToString() });
            if (column == null) { continue; }

            // Only Chinese, FanTi and English pick a configured caption; any other language leaves
            // the default caption, which is the column name.
            switch (language)
            {
                case "Chinese":
                    dc.Caption = column.Chinese.ToString();
                    break;
                case "FanTi":
                    dc.Caption = column.FanTi.ToString();
                    break;
                case "English":
                    dc.Caption = column.English.ToString();
                    break;
            }

        }

    }

}
