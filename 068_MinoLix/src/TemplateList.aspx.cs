/*
 * Lists bookmark templates in a DevExpress grid, with a menu for browsing, choosing or maintaining
 * them. When WordTemType is template, Page_Load first binds data from ZenroRelBargainServer. It
 * then always loads templates through BMTemplateBLL and binds that result: by department when
 * OpenType is edit, otherwise by GNID. If a data set is null, its error text goes into
 * div_FatherControl instead. Page_Load then fills the hidden inputs and registers script messages,
 * and builds the menu on the first request only. selBtn_Click runs after Page_Load on a postback
 * and rebinds the grid with templates filtered by the name in tmpName.
 */
#region

using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.Data;
using MinoLix;
using MinoLix.ZenroRelBargain;
using MinoLix.Language;
using MenuItem = DevExpress.Web.MenuItem;

#endregion

public partial class WebPage_FormatBookmark_TemplateList : EMSessionPage
{
    protected HtmlInputHidden txtImgFieldName;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden hidSourceID;
    protected HtmlInputHidden hidGNID;
    protected HtmlInputHidden txtFunCode;
    protected HtmlGenericControl templateTitle;
    protected HtmlInputHidden hidUser;
    protected HtmlInputHidden hidOpenType;

    protected TextBox tmpName;
    protected Button selBtn;
    /// <summary>
    /// Read from the request in Page_Load, and copied into both hidGNID and txtFunCode.
    /// </summary>
    private int GNID;
    private string openType;
    protected ASPxMenu ASPxMenu1;
    /// <summary>
    /// Empty when the request has no WordTemType. The value template switches on both the extra
    /// data load and the 编号 key field.
    /// </summary>
    public string WordTemType;
    public string disposeType;
    protected ASPxGridView grid;
    private int PageCount1;
    private string KeyField;
    private string DataSetXml;
    private string ErrorInfo;
    public int pageWidth;
    public ZenroRelBargainServer link;
    protected HtmlGenericControl div_FatherControl;

    protected HtmlInputHidden txtCategoryId;
    protected HtmlForm form1;

    /// <summary>
    /// 预加载处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Request searches the query string, the form and the other request collections. int.Parse
        // throws if GNID is missing or not numeric.
        GNID = int.Parse(Request["GNID"]);
        WordTemType = Request["WordTemType"] == null ? "" : Request["WordTemType"].ToString();
        string fieldName = XmlParam.GetParamValue("FieldName");
        txtImgFieldName.Value = fieldName;
        // Adjusts the base page's size values. For example, a width of 800 becomes 790, and the
        // height is then set to 725.
        PageWidth -= 10;
        PageHeight = PageWidth - 65;
        string dep_id = EMSessionBaseInfo.DepartmentID;
        if (WordTemType == "template")
        {
            link = new ZenroRelBargainServer();
            // The -100 argument is passed as it stands. The out values return the page count, the
            // key field, the data as XML and any error text.
            link.getGridData(GUID, -100, out PageCount1, out KeyField, out DataSetXml, out ErrorInfo);
            DataSet templateDs = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(DataSetXml);

            if (templateDs != null)
            {
                // Fixed height 380, so the grid's scrollable height becomes 330.
                UseEMGrid(templateDs, 440, 380);
            }
            else
            {
                div_FatherControl.InnerHtml = ErrorInfo;
            }
            hidSourceID.Value = XmlParam.GetParamValue("SourceFunCode");
        }

        string errMsg = "";

        DataSet ds = null;

        // ToString is called on the value directly, so the request must carry disposeType.
        disposeType = Request["disposeType"].ToString();
        // The value is lower-cased, so EDIT or Edit also select the department query and the
        // maintenance menu.
        openType = XmlParam.GetParamValue("OpenType").ToLower();
        hidOpenType.Value = openType;
        if (openType == "edit")
        {
            BMTemplateBLL bll = new BMTemplateBLL();
            // Edit mode loads templates by department and user. Any other mode loads the templates
            // tied to GNID.
            bll.GetTemplateBydept(dep_id, Language, EMSessionBaseInfo.CurrentUserID, "", out ds, out errMsg);
        }
        else
        {
            BMTemplateBLL bll = new BMTemplateBLL();

            bll.GetTemplateByGNID(GNID, Language, dep_id, EMSessionBaseInfo.CurrentUserID, out ds, out errMsg);
        }

        if (ds != null)
        {
            // This runs after the template branch, so when both branches bind, this data set is
            // the one left on the grid. A height of 500 gives 420, then a scrollable height of
            // 370.
            UseEMGrid(ds, int.Parse(Request["width"]) - 10, int.Parse(Request["height"]) - 80);
        }
        else
        {
            div_FatherControl.InnerHtml = errMsg;
        }

        // This writes the same parameter again, and an empty value falls back to the sourceID
        // request value below.
        hidSourceID.Value = XmlParam.GetParamValue("SourceFunCode");
        hidGNID.Value = GNID.ToString();
        txtFunCode.Value = GNID.ToString();
        txtGUID.Value = GUID;
        hidUser.Value = EMSessionBaseInfo.CurrentUserID;
        if (hidSourceID.Value == "")
            hidSourceID.Value = Request["sourceID"];
        // Script blocks have to be registered on every request to be rendered, so this call sits
        // outside the IsPostBack check. InitUI runs only on the first request.
        InitJsVar();
        if (!IsPostBack)
        {
            InitUI();
        }
    }

    /// <summary>
    /// 使用EMGrid
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    private void UseEMGrid(DataSet ds, int width, int height)
    {
        grid.DataSource = ds;;
        // Only the height argument is read. Fifty pixels are taken off for the scrollable area, so
        // 420 gives 370.
        grid.Settings.VerticalScrollableHeight = height - 50;
        string strDrapToGroup1 = "拖放列标题到这个区域以进行分组显示与统计";
        // Both ref arguments point to the same variable, and only that variable is then used as
        // the group panel text.
        GetEMLanguageRef(323, ref strDrapToGroup1, ref strDrapToGroup1);
        grid.SettingsText.GroupPanel = strDrapToGroup1;
        if (WordTemType == "template")
        {
            // The key column depends on the data source: 编号 for the template data and TemplateID
            // for the BLL data.
            grid.KeyFieldName = "编号";
        }
        else
        {
            grid.KeyFieldName = "TemplateID";
        }
	        // Columns are looked up by data column name right after DataBind, so a grid column for
	        // every data column must exist by then.
	        grid.DataBind();
        // Hides the first column. The loop below skips hidden columns, so this column keeps its
        // width.
        grid.Columns[0].Visible = false;
        foreach (DataColumn dataCol in ds.Tables[0].Columns)
        {
            if (grid.Columns[dataCol.ColumnName].Visible == false)
            {
                continue;
            }
            // Boolean columns get 60 px and every other visible column gets 200 px. For example,
            // three visible columns with one boolean total 460 px.
            if (dataCol.DataType.Name.ToLower() == "boolean")
            {
                grid.Columns[dataCol.ColumnName].Width = Unit.Pixel(60); ;
                continue;
            }

            grid.Columns[dataCol.ColumnName].Width = Unit.Pixel(200);
        }
    }

    public void InitUI()
    {
        string name = "";
        string tooltips = "";

        GetEMLanguage(9810157, out name, out tooltips);
        templateTitle.InnerText = name;
        templateTitle.Attributes.Add("title", tooltips);

        GetEMLanguage(9810073, out name, out tooltips);
        MenuItem menuItem1 = new MenuItem();
        menuItem1.Text = name;
        menuItem1.ToolTip = tooltips;
        menuItem1.Name = "browse";
        menuItem1.Image.Url = "../images/DVImg/Browse.gif";
        ASPxMenu1.Items.Add(menuItem1);
        // Browse is always the first item. The choose item follows unless OpenType and disposeType
        // are both edit. In that case the menu gets add, a maintain drop-down and refresh instead.
        if (openType != "edit" || (openType == "edit" && Request["disposeType"].ToString() != "edit"))
        {
            GetEMLanguage(9810154, out name, out tooltips);
            menuItem1 = new MenuItem();
            menuItem1.Text = name;
            menuItem1.ToolTip = tooltips;
            menuItem1.Name = "choose";
            menuItem1.Image.Url = "../images/select.gif";
            ASPxMenu1.Items.Add(menuItem1);
        }
        else
        {
            if (Request["disposeType"] != null && Request["disposeType"].ToString() == "edit")
            {
                GetEMLanguage(9810155, out name, out tooltips);
                menuItem1 = new MenuItem();
                menuItem1.Text = name;
                menuItem1.ToolTip = tooltips;
                menuItem1.Name = "add";
                menuItem1.Image.Url = "../images/itemAdd.gif";
                ASPxMenu1.Items.Add(menuItem1);

                GetEMLanguage(9810156, out name, out tooltips);
                menuItem1 = new MenuItem();
                menuItem1.Text = name;
                menuItem1.ToolTip = tooltips;
                menuItem1.Name = "edit";
                menuItem1.Image.Url = "../images/maintain.gif";
                // The delete, copy and drop sub-items are attached before this item is added to
                // the menu.
                menuItem1.DropDownMode = true;

                MenuItem submenu1 = new MenuItem();

                GetEMLanguage(106, out name, out tooltips);
                submenu1.Text = name;
                submenu1.ToolTip = tooltips;
                submenu1.Name = "delete";
                submenu1.Image.Url = "../images/itemDel.gif";
                menuItem1.Items.Add(submenu1);



                GetEMLanguage(9810168, out name, out tooltips);
                submenu1 = new MenuItem();
                submenu1.Text = name;
                submenu1.ToolTip = tooltips;
                submenu1.Name = "copy";
                submenu1.Image.Url = "../images/05375378.gif";
                menuItem1.Items.Add(submenu1);



                GetEMLanguage(9810169, out name, out tooltips);
                submenu1 = new MenuItem();
                submenu1.Text = name;
                submenu1.ToolTip = tooltips;
                submenu1.Name = "drop";
                submenu1.Image.Url = "../images/053753128.gif";
                menuItem1.Items.Add(submenu1);

                ASPxMenu1.Items.Add(menuItem1);

                GetEMLanguage(109, out name, out tooltips);
                menuItem1 = new MenuItem();
                menuItem1.Text = name;
                menuItem1.ToolTip = tooltips;
                menuItem1.Name = "refresh";
                menuItem1.Image.Url = "../images/dvimg/sx.gif";
                ASPxMenu1.Items.Add(menuItem1);
            }
        }
    }

    public void InitJsVar()
    {
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        lb.Add(1592, "请选择模板");
        lb.Add(9810036, "执行成功！");
        lb.Add(9810156, "维护模板");
        lb.Add(106005, "你确定要删除吗");
        RegisterLanguageVariableOperator rl_op = new RegisterLanguageVariableOperator(lb, UILanguageEntity, Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rl_op.GetJsVarList());
    }

    /// <summary>
    /// Reloads the templates for GNID, with the tmpName text as an extra filter, and rebinds the
    /// grid. If the result is null, the grid keeps the data bound in Page_Load and errMsg is not
    /// shown.
    /// </summary>
    protected void selBtn_Click(object sender, EventArgs e)
    {
        string errMsg = "";
        DataSet ds = null;

        string tempName = tmpName.Text;

        string dep_id = EMSessionBaseInfo.DepartmentID;
        BMTemplateBLL bll = new BMTemplateBLL();

        bll.GetTemplateByGNID(GNID, Language, dep_id, EMSessionBaseInfo.CurrentUserID, out ds, out errMsg, tempName);

        if (ds != null)
        {
            // Same sizing as Page_Load: the request's height less 80, then less 50 for scrolling.
            UseEMGrid(ds, int.Parse(Request["width"]) - 10, int.Parse(Request["height"]) - 80);
        }
    }
}
