/*
 * Code-behind for the system reminder page. On the first request it reads the height and width,
 * works out the grid height and fills translated tab and command captions into public fields for
 * the markup. It copies the app ID, GUID and language into hidden fields. Load_GridViewDataInfo
 * then builds a search for the current user's reminders and binds the first page of results to
 * FormalWebEMGrid1.
 */
using System;
using System.Data;
using MinoLix.EMData;
using MinoLix.Javascript;

public partial class AlviNo_OtherModule_SysRemind_SystemRemind : EMSessionPage
{
    private MinoLix.Javascript.JavaScriptAdapter js;
    public string strGUID;
    public string strColligateRemind;
    public string strXTRemind;
    public string strRefcmdName;
    public string strRefcmdTitle;
    public string strDelcmdTitle;
    public string strDelcmdName;
    public int trgrid;
    public int iW, iH;
    public AlviNo_OtherModule_SysRemind_SystemRemind()
	{
        strGUID = "";
        strColligateRemind = "";
        strXTRemind = "";
        strRefcmdName = "";
        strRefcmdTitle = "";
        strDelcmdTitle = "";
        strDelcmdName = "";
        this.js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
	}
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!this.Page.IsPostBack)
        {
            // int.Parse throws when Height or Width is not an integer, and these values are read
            // only on the first request.
            iH = int.Parse(XmlParam.GetParamValue("Height"));
            iW = int.Parse(XmlParam.GetParamValue("Width"));
            strGUID = this.GUID;
            this.txtUserID.Value = this.UserID;
            // 250 pixels are held back from the page height for the grid; for example, a height of
            // 700 gives a grid of 450.
            trgrid = iH - 250;
            tabcontent.Style.Add("height", iH + "px");
            this.GetEMLanguageRef(305, ref strColligateRemind, ref strColligateRemind);
            this.GetEMLanguageRef(306, ref strXTRemind, ref strXTRemind);
            // Unlike the single-field calls above, this one fills two separate fields, a name and
            // a title, from language ID 109.
            this.GetEMLanguageRef(109, ref strRefcmdName, ref strRefcmdTitle);
            this.GetEMLanguageRef(106, ref strDelcmdName, ref strDelcmdTitle);
            this.txtAppID.Value = EMSessionBaseInfo.AppID;
            this.txtGUID.Value = GUID;
            this.txtLanguage.Value = EMSessionBaseInfo.Language;
            string userId = EMSessionBaseInfo.CurrentUserID;
            Load_GridViewDataInfo(iW, trgrid);
        }
    }
    protected void Load_GridViewDataInfo(int Width, int Height)
    {

        DataSet ds = new DataSet();
        // The condition keeps only reminders whose recipient-number field equals the current user
        // ID, and that value is inserted as it is into the XML.
        string strConditionXml = "<SearchXml><XFieldName>被提醒人编号</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>" + EMSessionBaseInfo.CurrentUserID + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
        EMSessionNotFunId SearchGuid = new EMSessionNotFunId();
        SearchGuid.FindCondition = strConditionXml;
        SearchGuid.DataViewName = "提醒信息视图";
        // The search is registered against the page's GUID as OldGUID. Results are sorted by the
        // registration-date field in descending order, with 30 records loaded per fetch.
        SearchGuid.LoadRecordNumber = 30;
        SearchGuid.OldGUID = GUID;
        SearchGuid.KeyFieldName = "编号";
        SearchGuid.OrderByFieldList = "<root><XFieldName>登记日期</XFieldName><XOrder>desc</XOrder></root>";
        SearchGuid.OutSearchFieldList = "*";
        // This local strGUID hides the public field of the same name, which keeps the page GUID.
        // The new search GUID goes to hidGridGuid so client script can request further pages.
        string strGUID = SearchGuid.GetSearchGUID();
        hidGridGuid.Value = strGUID;
        int PageCount = 1;
        WebControlEMGridOp op = new WebControlEMGridOp();
        string strErrMsg = "";
        // Only page 1 is read here, and PageCount tells the grid how many pages exist.
        ds = op.GetEMGridData(strGUID, 1, out PageCount, out strErrMsg);
        FormalWebEMGrid1.PageCount = PageCount;
        FormalWebEMGrid1.ClientInstanceName = "MainGrid";
        FormalWebEMGrid1.GridWidth = Width;
        FormalWebEMGrid1.GridHeight = Height;
        FormalWebEMGrid1.GUID = strGUID;
        FormalWebEMGrid1.ClientScript = this.ClientScript;
        FormalWebEMGrid1.KeyFieldName = "编号";
        // These columns stay in the data for client use but are not shown in the grid.
        FormalWebEMGrid1.FieldNotVisable = "来源编号,编号,被提醒人编号,可以手动删除,发邮件提醒,功能编号,发短信提醒,是否已发邮件,是否已发短信,发起记录编号,责任人";
        FormalWebEMGrid1.EMGridDataSet = ds;
        FormalWebEMGrid1.PageSize = 5;
    }

}
