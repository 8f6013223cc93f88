/*
 * Shows the current user's reminders in a DevExpress grid. Page_Load reads height, width, function
 * id and a builder id from XmlParam, then calls Load_GridViewDataInfo on every request. That
 * method gets a search GUID, fetches the grid DataSet by it, adds a composed display column,
 * reorders and binds the columns, then sizes and hides them by name. On the first request only,
 * Page_Load also adds a select-checkbox column and a link column with a 详情 button. The value
 * Page_Load puts in hidGridGuid is later overwritten with the search GUID.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.BaseBusiness;
using System.Collections.Generic;
using DevExpress.Web;
using MinoLix.Common.Builder;
using MinoLix.Web.BLL.EMDataCommon;


public class WebPage_Remind_CoRemindPage : EMSessionPage
{
    protected HtmlInputHidden hidGridGuid;
    protected HtmlInputHidden txtAppID;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtUserID;
    protected HtmlInputHidden txtKeyFieldVal;
    protected HtmlInputHidden txtPageMode;
    protected HtmlGenericControl div_funName;
    protected ASPxButton btnSelectAll;
    protected ASPxButton btnUNSelectAll;
    protected ASPxButton btnDelMsg;
    protected ASPxButton btnRefMsg;
    protected ASPxGridView MainGridData;
    protected HtmlForm form1;

    /// <summary>
    /// Grid size set in Page_Load from XmlParam: page height minus 60 and page width minus 25.
    /// </summary>
    public int iH;
    public int iW;
    /// <summary>
    /// Function id used to look up the name of the view the reminders are read from.
    /// </summary>
    public int GNID;
    /// <summary>
    /// Id passed to InfoSequenceBuilder to compose each row's display text; the string "-1" skips
    /// the builder.
    /// </summary>
    public string EMInfoSequenceBuilderID;
    private List<string> StyleFieldList = new List<string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Base page handling runs before any field of this page is filled.
        base.Page_Load(sender, e);

        this.txtGUID.Value = GUID;
        this.hidGridGuid.Value = GUID;
        this.txtAppID.Value = EMSessionBaseInfo.AppID;
        this.txtUserID.Value = UserID;

        // int.Parse throws if a parameter is missing or not an integer; for Height 600 and Width
        // 1000, iH becomes 540 and iW becomes 975.
        this.iH = int.Parse(this.XmlParam.GetParamValue("Height")) - 60;
        this.iW = int.Parse(this.XmlParam.GetParamValue("Width")) - 25;
        this.GNID = int.Parse(this.XmlParam.GetParamValue("GNID"));
        this.EMInfoSequenceBuilderID = this.XmlParam.GetParamValue("EMInfoSequenceBuilderID"); ;
        // Runs on postbacks too, so the grid is queried and rebound on every request.
        Load_GridViewDataInfo(this.iW, this.iH);
        // The two command columns are added only when the page is not a postback, so repeated
        // loads do not append them again.
        if (!IsPostBack)
        {
            //创建一个复选框列  
            GridViewCommandColumn chk_newColumn = new GridViewCommandColumn();
            chk_newColumn.ShowSelectCheckbox = true;
            chk_newColumn.Caption = "选择";//多选框标题
            // Index 0 puts the checkbox column first; the detail column below takes index 1.
            chk_newColumn.VisibleIndex = 0; //当前位置  



            chk_newColumn.Width = 50;
            chk_newColumn.MinWidth = 50;

            MainGridData.Columns.Add(chk_newColumn);

            //创建一个查看列  
            GridViewCommandColumn Detail_newColumn = new GridViewCommandColumn();
            Detail_newColumn.ButtonType = DevExpress.Web.GridCommandButtonRenderMode.Link;
            // One custom button rendered as a link; its Text is the label each row shows.
            DevExpress.Web.GridViewCommandColumnCustomButton mybutton = new DevExpress.Web.GridViewCommandColumnCustomButton();

            mybutton.Text = "详情";
            Detail_newColumn.Caption = "查看";//查看标题
            Detail_newColumn.CustomButtons.Add(mybutton);
            Detail_newColumn.VisibleIndex = 1; //当前位置  
            Detail_newColumn.Width = 50;//宽度



            Detail_newColumn.MinWidth = 50;
            Detail_newColumn.ExportWidth = 50;



            MainGridData.Columns.Add(Detail_newColumn);
        }
    }
    #region 网格载入
    /// <summary>
    /// 网格数据初始化载入
    /// </summary>
    protected void Load_GridViewDataInfo(int Width, int Height)
    {

        DataSet gDataSet = new DataSet();
        // A single condition: 被提醒人编号 equals the current user's id, typed as string, with condition
        // type isvalue, wrapped in parentheses and linked with and.
        string strSearchXML = "<SearchXml>" + "<XFieldName>被提醒人编号</XFieldName>"
                                             + "<XOperator>Equal</XOperator>"
                                             + "<XDataType>string</XDataType>"
                                             + "<XConditionValue>" + EMSessionBaseInfo.CurrentUserID + "</XConditionValue>"
                                             + "<XLinkLogic>and</XLinkLogic>"
                                             + "<XLeftParenthesis>(</XLeftParenthesis>"
                                             + "<XConditionType>isvalue</XConditionType>"
                                             + "<XRightParenthesis>)</XRightParenthesis>" + "</SearchXml>";
        // Search settings: the view comes from GNID, LoadRecordNumber is 30, the key is 编号, rows
        // are ordered by 登记日期 descending and all fields are returned. GetSearchGUID turns these
        // settings into the GUID the grid service reads.
        EMSessionNotFunId SessionNotFunId = new EMSessionNotFunId();
        SessionNotFunId.FindCondition = strSearchXML;
        WebDALCommonService webDALService = new WebDALCommonService();
        string strViewName = webDALService.GetViewName(this.GNID);
        SessionNotFunId.DataViewName = strViewName;
        SessionNotFunId.LoadRecordNumber = 30;
        SessionNotFunId.OldGUID = GUID;
        SessionNotFunId.KeyFieldName = "编号";
        SessionNotFunId.OrderByFieldList = "<root><XFieldName>登记日期</XFieldName><XOrder>desc</XOrder></root>";
        SessionNotFunId.OutSearchFieldList = "*";

        string FromGUID = SessionNotFunId.GetSearchGUID();
        // Replaces the page GUID that Page_Load stored in hidGridGuid with the search GUID.
        this.hidGridGuid.Value = FromGUID;

        int iAllRecordCount = 1;
        WebControlEMGridOp gridOpServer = new WebControlEMGridOp();
        string strGridXmlInfo = "";
        // -100 is passed as given; the data comes back as the return value, with a record count
        // and grid XML returned through out parameters.
        gDataSet = gridOpServer.GetEMGridData(FromGUID, -100, out iAllRecordCount, out strGridXmlInfo);

        // The display column is added only when rows exist; an empty result keeps the columns as
        // returned.
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(gDataSet))
        {
            string bztext = "展示内容";
            // The default text is passed by ref under language id 9811007, and whatever it holds
            // afterwards becomes the new column's name.
            this.GetEMLanguageRef(9811007, ref bztext, ref bztext);
            gDataSet.Tables[0].Columns.Add(bztext);
            foreach (DataRow rown in gDataSet.Tables[0].Rows)
            {
                string outText = string.Empty;
                // The builder runs only when an id other than "-1" was given.
                if (this.EMInfoSequenceBuilderID != "-1")
                {
                     outText = new InfoSequenceBuilder(this.EMInfoSequenceBuilderID).BuildStringInfoDataRow(rown);
                }
                // Fallback when the builder yields nothing or returns the text "未定义模版！": 来自 +
                // 提供人姓名 + 提醒主题 + (功能名称). A row with values X, Y and Z gives "来自XY(Z)".
                if (string.IsNullOrEmpty(outText) || outText == "未定义模版！")
                {
                    outText = "来自" + rown["提供人姓名"].ToString() + rown["提醒主题"].ToString() + "(" + rown["功能名称"].ToString() + ")";

                }
                rown[bztext] = outText; 
            }

        }
        // The group panel and empty-row captions are set only on the first request.
        if (!this.Page.IsPostBack)
        {
            // 配置窗口和网格
            string strGroup = "拖放列标题到这个区域以进行分组显示与统计";
            this.GetEMLanguageRef(323, ref strGroup, ref strGroup);
            MainGridData.SettingsText.GroupPanel = strGroup;
            MainGridData.SettingsText.EmptyDataRow = "没有您要显示的数据";
            
        }

        // AppSetting ShowSourceID must exist and parse as a bool. When it is false, 来源编号 is added
        // to the hidden columns; when it is true, that column stays visible.
        string ShowSourceID = System.Configuration.ConfigurationManager.AppSettings["ShowSourceID"].ToString();
        string strDisplayFromFields = string.Empty;
        if (!bool.Parse(ShowSourceID))
        {
            strDisplayFromFields = "来源编号,编号,被提醒人编号,可以手动删除,发邮件提醒,功能编号,发短信提醒,是否已发邮件,是否已发短信,发起记录编号,责任人";

        }
        else
        {
            strDisplayFromFields = "编号,被提醒人编号,可以手动删除,发邮件提醒,功能编号,发短信提醒,是否已发邮件,是否已发短信,发起记录编号,责任人";
        }
        string FromHideFieldsNot = strDisplayFromFields;
        string[] FromHideFieldsNots = FromHideFieldsNot.Split(new char[] { ',' });
        // Only entries from index 2 onward are moved, each to the ordinal equal to its index: 提醒主题
        // goes to 2 and 提供人姓名 to 3, up to 登记日期 at 6. Tables[0] must contain each named column even
        // when no rows came back.
        string[] strOrderField = { "提醒类别", "提醒内容", "提醒主题", "提供人姓名", "功能名称", "是否已读", "登记日期" };

        for (int i = 2; i < strOrderField.Length; i++)
        {
            ModifyDSFieldOrder(gDataSet, strOrderField[i].ToString(), i);
        }
        MainGridData.DataSource = gDataSet;
        // 编号 as the grid key matches the KeyFieldName given to the search.
        MainGridData.KeyFieldName = "编号";
        MainGridData.DataBind();

        // Widths come from matching each column's text against field names, and unmatched columns
        // get 50. The 展示内容 case matches only when the language lookup left the default column
        // name.
        for (int j = 0; j < MainGridData.Columns.Count; j++)
        {
            switch (MainGridData.Columns[j].ToString())
            {
                case "提醒内容":
                    MainGridData.Columns[j].Width = 150;
                    break;
                case "提醒类别":
                    MainGridData.Columns[j].Width = 110;
                    break;
                case "提醒主题":
                    MainGridData.Columns[j].Width = 200;
                    break;
                case "提供人姓名":
                    MainGridData.Columns[j].Width = 175;
                    break;
                case "功能名称":
                    MainGridData.Columns[j].Width = 115;
                    break;
                case "是否已读":
                    MainGridData.Columns[j].Width = 75;
                    break;
                case "登记日期":                    
                    MainGridData.Columns[j].Width = 158;
                    break;
                case "展示内容":
                    MainGridData.Columns[j].Width = 158;
                    break;
                default:
                    MainGridData.Columns[j].Width = 50;
                    break;
            }

            // Columns whose text is in the hidden list stay in the grid but are not shown.
            if (FromHideFieldsNots.Contains(MainGridData.Columns[j].ToString()))
            {
                MainGridData.Columns[j].Visible = false;
            }

        }
    }
    #endregion

    protected void MainGridData_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {

    }

    /// <summary>
    /// Moves the named column of the first table to toIndex and shifts the other columns; ds is
    /// changed in place and returned.
    /// </summary>
    private DataSet ModifyDSFieldOrder(DataSet ds, string orderFieldName, int toIndex)
    {
        ds.Tables[0].Columns[orderFieldName].SetOrdinal(toIndex);
        return ds;
    }

    /// <summary>
    /// Profile of the current request, cast to DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Application instance that is handling the current request.
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance
    {
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
}
