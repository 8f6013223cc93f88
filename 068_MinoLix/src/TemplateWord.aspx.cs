/*
 * Lists bookmark templates in a DevExpress grid for a destination function and field. Every
 * request, postbacks included, rereads the parameters, the source key field and the import
 * configuration, then reloads the full template list and rebinds the grid. Only the title and
 * toolbar are built on the first load. The search button then rebinds the grid with the list
 * filtered by the typed name.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using System.Drawing;
public partial class WebPage_ImportTemplate_TemplateWord : EMSessionPage
{
    public string PageCount;
    public string NewGuid = "";
    public int DestFunID;
    public int SourceFunID;
    public string DestField;
    public string SourceField;
    public string SourceKeyField;
    public string SourceExtraField;
    public string TemplateDetailField;
    public string SourceFileNameField;
    public string DestFileNameField;
    /// <summary>
    /// Holds the unfiltered template list, reloaded on every request.
    /// </summary>
    public DataSet templateListDS;
    public string FieldVal;
    public string onlyBrowseThisDoc;
    private EMDataCache.EMClientDataCache clientDataCache;
    private MinoLix.ZenroRelBargain.ZenroRelBargainServer link;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        clientDataCache = new EMDataCache.EMClientDataCache();
        clientDataCache.DataCacheContainer = this.Application;
        DestFunID = Convert.ToInt32(XmlParam.GetParamValue("FunID"));
        DestField = XmlParam.GetParamValue("FieldName");
        FieldVal = XmlParam.GetParamValue("FieldVal");
        SourceFunID = Convert.ToInt32(XmlParam.GetParamValue("SourceFunCode"));
        // The source module's key field is looked up in the cached module list using the
        // SourceFunCode parameter.
        MinoLix.EMData.SysModuleList source = clientDataCache.SysModuleList.FindFirst("FunctionID", SourceFunID);
        SourceKeyField = source.KeyFieldName;
        // Example: PageWidth 800 and PageHeight 600 leave 790 by 535 for the template area, and
        // the grid's scroll height then becomes 485.
        PageWidth = PageWidth - 10;//设置模板选择部分的宽
        PageHeight = PageHeight - 60 - 5;//设置模板选择部分的高
        GetImportTemplateConfig(DestFunID, DestField);
        NewGuid = GUID;
        templateListDS = GetTemplateList();
        UseEMGrid(templateListDS, PageWidth, PageHeight);
        if (!this.IsPostBack)
        {
            InitUI();
        }
    }
    /// <summary>
    /// 获取创建模板依据的表的方案
    /// </summary>
    private void GetImportTemplateConfig(int destFunID, string destFieldName)
    {
        // The link is recreated on every call, so no service object carries over between requests.
        link = new MinoLix.ZenroRelBargain.ZenroRelBargainServer();
        string info, msg;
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

    private DataSet GetTemplateList()
    {
        BMTemplateBLL bll = new BMTemplateBLL();
        string msg = "";
        // An empty name filter is passed here, whereas selBtn_Click passes the typed name.
        DataSet ds = bll.GetTemplateList("", out msg);
        return ds;
    }

    private void UseEMGrid(DataSet ds, int width, int height)
    {
        // The list must contain these five columns, because a missing name yields null and
        // SetOrdinal then throws. Each SetOrdinal shifts the columns between the old and new
        // positions, so later moves can push earlier ones right.
        ds.Tables[0].Columns["文件名称"].SetOrdinal(1);
        ds.Tables[0].Columns["编号"].SetOrdinal(2);
        ds.Tables[0].Columns["审核标志"].SetOrdinal(3);
        ds.Tables[0].Columns["公开标志"].SetOrdinal(0);
        ds.Tables[0].Columns["分类编号"].SetOrdinal(4);

        this.grid.DataSource = ds;
        // The scroll area is 50 pixels shorter than the given height.
        grid.Settings.VerticalScrollableHeight = height - 50;
        string hintChinese = "拖放列标题到这个区域以进行分组显示与统计";
        GetEMLanguageRef(323, ref hintChinese, ref hintChinese);
        grid.SettingsText.GroupPanel = hintChinese;
        grid.KeyFieldName = "编号";
        grid.DataBind();
        // The first grid column is hidden after DataBind, once the bound columns are present.
        grid.Columns[0].Visible = false;
        // Visible columns get a width by data type: 60 pixels for boolean columns and 200 for all
        // others.
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            if (grid.Columns[dc.ColumnName].Visible)
            {
                if (dc.DataType.Name.ToLower() == "boolean")
                {
                    grid.Columns[dc.ColumnName].Width = 60;

                }
                else
                {
                    grid.Columns[dc.ColumnName].Width = 200;
                }
            }
        }
        

    }
    protected void selBtn_Click(object sender, EventArgs e)
    {
        // Page_Load has already bound the full list before this handler runs, so the click rebinds
        // the grid with the filtered list.
        string tmpName = this.tmpName.Text;
        BMTemplateBLL bll = new BMTemplateBLL();
        string msg = "";
        UseEMGrid(bll.GetTemplateList(tmpName, out msg), PageWidth, PageHeight);
    }
    public void InitUI() //初始化客户端标题和工具栏显示
    {
        //取名称
        string Chinese = "";
        string FanTi = "";

        // GetEMLanguage returns two texts per numeric id: the first becomes the visible text, the
        // second the title attribute or tooltip.
        GetEMLanguage(9810157, out Chinese, out FanTi);
        templateTitle.InnerText = Chinese;
        templateTitle.Attributes.Add("title", FanTi);

        GetEMLanguage(9810073, out Chinese, out FanTi);//打开模板预览<br>(shift-->新窗口)
        DevExpress.Web.MenuItem item = new DevExpress.Web.MenuItem();
        item.Text = Chinese;
        item.ToolTip = FanTi;
        item.Name = "browser";
        item.Image.Url = "../images/DVImg/Browse.gif";
        ASPxMenu1.Items.Add(item);

        //选择模板
        GetEMLanguage(9810154, out Chinese, out FanTi);
        // Each menu item is built the same way, with a Name, the looked-up text and tooltip, and
        // an image URL relative to this page.
        item = new DevExpress.Web.MenuItem();
        item.Text = Chinese;
        item.ToolTip = FanTi;
        item.Name = "choose";
        item.Image.Url = "../images/select.gif";
        ASPxMenu1.Items.Add(item);

        //取消
        GetEMLanguage(124, out Chinese, out FanTi);
        item = new DevExpress.Web.MenuItem();
        item.Text = Chinese;
        item.ToolTip = FanTi;
        item.Name = "close";
        item.Image.Url = "../images/closePage.gif";
        ASPxMenu1.Items.Add(item);
    }
}
