/*
 * Shows a paged, searchable grid for function code 305 that starts on page 1, with column captions
 * and button and label text in the user's language. On the first request, Page_Load sizes the
 * layout from request parameters, gives the search panel its view schema, loads the language text
 * and calls BindData. BindData gets a search GUID through getNewGUID, fetches one page of grid XML
 * and converts it to a DataSet. SetGridViewCaption then relabels the columns before the DataSet is
 * handed to the grid control. Both share one EMClientDataCache backed by Application state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.CreateSearchDataXml;
using MinoLix.ZenroRelBargain;
using MinoLix.OperateDataSet;
using System.Data;
using EMDataCache;
using Mirono.DEO.Typed;
using MinoLix.EMData;

public partial class AlviNo_OtherModule_DraftBargain : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected EMSearchPanel EMSearchPanel1;
    protected WebPage_UserControls_WebEMGrid DraftBargainEmgPage1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    public string PageCount;
    public string NewGuid = "";
    public string Dtitle;
    /// <summary>
    /// Also used as scratch storage: InitializationLanguage passes it by ref twice, once for each
    /// label caption.
    /// </summary>
    public string caption = "编号";
    public string funCode;
    public string DtitleText; 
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



    /// <summary>
    /// These sizes are set only in Page_Load on the first request, and BindData reads EMWidth and
    /// EMHeigth from them.
    /// </summary>
    public int PageHeigth;
    public int EMWidth;
    public int EMHeigth;
    public int TwoDivHeigth;
    /// <summary>
    /// Hides the inherited member and casts Context.Profile, so a profile of any other type throws
    /// InvalidCastException.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {        
        base.Page_Load(sender, e);        
        if (!this.Page.IsPostBack)
        {
            this.GUID = this.GUID;

            // A null parameter value converts to 0, and non-numeric text throws FormatException.
            this.PageWidth = Convert.ToInt32(XmlParam.GetParamValue("PageWidth"));
            this.PageHeigth = Convert.ToInt32(XmlParam.GetParamValue("PageHeigth"));
            this.PageWidth = this.PageWidth - 10;
            this.PageHeigth = this.PageHeigth - 20;

            // Example: PageWidth 1000 and PageHeigth 700 become 990 and 680, which gives EMWidth
            // 990, EMHeigth 550 and TwoDivHeigth 480.
            this.EMWidth = this.PageWidth;
            this.EMHeigth = this.PageHeigth - 130;
            this.TwoDivHeigth = this.PageHeigth - 200;
            EMSearchPanel1.FunCode = 305;
            EMSearchPanel1.ViewName = "合同模板视图";
            EMSearchPanel1.Language = this.Language;
            MinoLix.CommonService.CalnoTro EMCommongFunc = new MinoLix.CommonService.CalnoTro();
            string ViewSchemaXml = ""; string MenuXml;
            // The schema XML is converted to a DataSet for the panel, and the menu XML is ignored.
            EMCommongFunc.GetViewSchemaXml(305, out ViewSchemaXml, out MenuXml);
            EMSearchPanel1.ViewSchemaXml = OperateDataSet.ToDataSet(ViewSchemaXml);
            InitializationLanguage();
            int CurrentPage = 1;
            BindData(CurrentPage);
        }
    }
    private string getNewGUID(EMClientDataCache clientDataCache)
    {
        EMGetSearchDataXml MyGetSearchDataXml = new EMGetSearchDataXml();
        string newguid = MyGetSearchDataXml.GetSearchXmlGuid(clientDataCache, "", this.Language, this.GUID, 305, "");
        return newguid;
    }
    /// <summary>
    /// Each call passes a text field and a title field by ref for one language entry id.
    /// </summary>
    protected void InitializationLanguage()
    {
        GetEMLanguageRef(526, ref DtitleText, ref Dtitle); 
        GetEMLanguageRef(386, ref shangYiBuText, ref shangYiBuTitle);
        GetEMLanguageRef(387, ref xiaYiBuText, ref xiaYiBuTitle);
        GetEMLanguageRef(124, ref closeText, ref closeTitle);
        GetEMLanguageRef(532, ref completeText, ref completeTitle);
        GetEMLanguageRef(535, ref daKaiMoBanText, ref daKaiMoBanTitle);
        // Label1 must be set before the next call, because that call reuses caption and Dtitle by
        // ref.
        GetEMLanguageRef(536, ref caption, ref Dtitle); Label1.Text = caption;
        GetEMLanguageRef(537, ref caption, ref Dtitle); Label2.Text = caption; 
    }
    private void BindData(int CurrentPage)
    {

        ZenroRelBargainServer MyPaymentServer = new ZenroRelBargainServer();
        // Because the container is Application, the cached configuration is shared across all
        // sessions.
        EMClientDataCache clientDataCache = new EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        NewGuid = getNewGUID(clientDataCache);
        int PageCount; string FieldsString; string GroupString;
        string GridXMLView;
        // The returned group string is not used. FieldsString becomes the grid's key field.
        MyPaymentServer.getGridData(NewGuid, CurrentPage, out PageCount,out FieldsString,out GridXMLView, out GroupString);
        DataSet SourceEmGridDs = OperateDataSet.ToDataSet(GridXMLView);   
        // Runs before the DataSet reaches the grid, so the grid receives the localized captions.
        SetGridViewCaption(SourceEmGridDs,clientDataCache,this.Language);
        DraftBargainEmgPage1.PageCount = PageCount;
        DraftBargainEmgPage1.EMGridID = "DraftEMGrid";
        DraftBargainEmgPage1.ClientInstanceName = "DraftEMGrid";
        DraftBargainEmgPage1.GridWidth = EMWidth;
        DraftBargainEmgPage1.GridHeight = EMHeigth;
        DraftBargainEmgPage1.EMGridDataSet = SourceEmGridDs;
        DraftBargainEmgPage1.ClientScript = ClientScript;
        DraftBargainEmgPage1.KeyFieldName = FieldsString;
      
    }
    /// <summary>
    /// Expects the DataSet to hold at least one table. Only the first table's columns are
    /// relabeled.
    /// </summary>
    private void SetGridViewCaption(DataSet ds, EMClientDataCache clientDataCache, string language)
    {
        foreach (DataColumn d in ds.Tables[0].Columns)
        {         
            EntitySet<SysBaseViewFindConfig> FindConfig = clientDataCache.SysBaseViewFindConfig;
            string[] Name = new string[2] { "GNID", "FieleName" };
            // Looks for the first config row whose GNID is 305 and whose FieleName matches the
            // column name. A column with no matching row keeps its caption.
            SysBaseViewFindConfig FindConfigRow = FindConfig.FindFirst(Name, new object[] { 305 , d.ColumnName.ToString() });
            if (FindConfigRow == null)
                continue;

                // Any language other than these three leaves the caption unchanged.
                switch (language)
                {
                    case "Chinese":

                        d.Caption = FindConfigRow.Chinese.ToString();
                        break;

                    case "FanTi":

                        d.Caption = FindConfigRow.FanTi.ToString();
                        break;

                    case "English":

                        d.Caption = FindConfigRow.English.ToString();
                        break;
                }
            
            
        }
    }
}
