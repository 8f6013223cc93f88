/*
 * Builds the HTML for a data maintenance page: a row of tab buttons with matching content divs for
 * the master form, iframes that hold detail grids, a hidden editor panel for detail rows and a
 * toolbar for each detail grid. Master tabs come from tab-sheet rows fetched through the
 * EMDataVindicatorSer client. Their content comes from a control XML document made by the same
 * client, or by DesignPageServer in design mode, and each TabPage node in it holds Base64 text
 * that is decoded for its tab. Callers must set the properties before calling a builder, because
 * the builders read them directly. Each builder returns its body markup and hands back the tab
 * table and comma-separated id lists through out parameters, which the generated onclick handlers
 * such as DVTabClick and DetailTabClick rely on.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using MinoLix.DesignPage;
using Mirono.DEO.Typed;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using EMDataCache;
using MinoLix.EMData;
using System.Xml;
using ContractMgrService.ROService.Logic.Data.Calculate;
using MinoLix.Util.Str;
using MinoLix.DataVindicationServer;

/// <summary>
/// Keeps per-page settings in plain fields, and keeps one service client that every call on the
/// instance uses.
/// </summary>
public class DataVindicatorTab
{
    /// <summary>
    /// Top puts every tab cell in one table row. Left wraps each cell in its own row, so the tabs
    /// stack vertically. The default is Top.
    /// </summary>
    public enum AlignMode
    {
        Left,
        Top
    }
    /// <summary>
    /// Chooses the service call LoadModuleControls makes in data mode: Main asks for main form
    /// controls and Detail asks for detail form controls. An unset field is Main.
    /// </summary>
    public enum CreateType
    {
        Main,
        Detail
    }
    /// <summary>
    /// DataVindication sends control generation through the data service; Design uses
    /// DesignPageServer instead. An unset field is DataVindication.
    /// </summary>
    public enum User_ChangHe
    {
        DataVindication,
        Design
    }
    /// <summary>
    /// Module function code. It is sent with every service call and is matched against
    /// MasterTableGNID when detail configuration is selected.
    /// </summary>
    int funcode;

    public int FunCode
    {
        get { return funcode; }
        set { funcode = value; }
    }
    /// <summary>
    /// Compared with "Browse" (exact, case-sensitive) to ask for read-only controls, and also sent
    /// to the main form service call.
    /// </summary>
    string openType;

    public string OpenType
    {
        get { return openType; }
        set { openType = value; }
    }
    /// <summary>
    /// Language code. It is sent to the services, added to detail iframe URLs and given to
    /// EMLanguageManage.
    /// </summary>
    string _language;

    public string Language
    {
        get { return _language; }
        set { _language = value; }
    }

    /// <summary>
    /// Only its Version is read, as a string for control generation, so it must be set when
    /// CreateControls is true.
    /// </summary>
    HttpBrowserCapabilities msIE;

    public HttpBrowserCapabilities MsIE
    {
        get { return msIE; }
        set { msIE = value; }
    }

    /// <summary>
    /// When false, LoadModuleControls returns null without calling any service, and every master
    /// tab div is emitted empty.
    /// </summary>
    bool _IsCreateControl = true;

    public bool CreateControls
    {
        get { return _IsCreateControl; }
        set { _IsCreateControl = value; }
    }

    AlignMode _alignMode = AlignMode.Top;

    public AlignMode align
    {
        get { return _alignMode; }
        set { _alignMode = value; }
    }

    CreateType _CreateType;

    public CreateType CreatePageControlType
    {
        get { return _CreateType; }
        set { _CreateType = value; }
    }

    /// <summary>
    /// Serialized to XML and sent with the control request. An empty data set is sent as "".
    /// </summary>
    DataSet _DVindicatorDataSet;

    public DataSet DVindicatorDataSet
    {
        get { return _DVindicatorDataSet; }
        set { _DVindicatorDataSet = value; }
    }

    /// <summary>
    /// Localization entries. While this is null, every caption keeps the Chinese default written in
    /// the code.
    /// </summary>
    EntitySet<EMUILanguage> _UILanguageEntity;

    public EntitySet<EMUILanguage> UILanguageEntity
    {
        get { return _UILanguageEntity; }
        set { _UILanguageEntity = value; }
    }

    User_ChangHe _UserType;

    public User_ChangHe UserType
    {
        get { return _UserType; }
        set { _UserType = value; }
    }

    /// <summary>
    /// Sent only to the data-mode control calls, not to the design call.
    /// </summary>
    string _postId;

    public string PostId
    {
        get { return _postId; }
        set { _postId = value; }
    }

    /// <summary>
    /// Created with the instance and shared by GetTabSheetData, LoadModuleControls and
    /// CreateDetailButton.
    /// </summary>
    EMDataVindicatorSer clientUi = new EMDataVindicatorSer();

    public DataVindicatorTab()
    {
    }

    /// <summary>
    /// Returns the content divs for the master tabs, one per tab-sheet row. TabXml receives the
    /// button table, and ButtonList and DivList receive ids based on position. For three tabs,
    /// ButtonList is "TabButton0,TabButton1,TabButton2" and DivList is
    /// "TabControlls0,TabControlls1,TabControlls2". Any failed service call throws.
    /// </summary>
    public string CreateTabSheetAndControls(int iHeight, out string TabXml, out string ButtonList, out string DivList)
    {
        string str = string.Empty;
        string str1 = string.Empty;
        ButtonList = "";
        DivList = "";
        TabXml = "";
        // The control XML is fetched once before the loop and then searched again for each tab, so
        // a call makes one control request whatever the tab count.
        XmlNodeList NodePageList = this.LoadModuleControls();
        DataRow[] tempDataRow = this.GetTabSheetData();
        int i = 0;
        foreach (DataRow dr in tempDataRow)
        {
            string strPageContent = "";
            if (_IsCreateControl)
            {
                // TabSheetID must parse as an int; a non-numeric value throws FormatException.
                strPageContent = GetCurrentTabPageControls(NodePageList, int.Parse(dr["TabSheetID"].ToString()));
            }

            string strTabButtonId = "TabButton" + i;
            string strTabControlsID = "TabControlls" + i;

            ButtonList = ButtonList + strTabButtonId + ",";
            DivList = DivList + strTabControlsID + ",";

            string strStyle = "display:none;";
            string stride = "TopjQTab";
            // Only the first tab starts visible and uses the active class. The others stay hidden
            // until DVTabClick switches them.
            if (i == 0)
            {
                strStyle = "display:block;";
                stride = "TopjQTabAtive";
            }
            // In Left mode each cell is wrapped in its own row here. In Top mode the cells are
            // wrapped in one shared row after the loop.
            if (align == AlignMode.Left)
            {
                str += "<tr>";
            }
            str += "<td id=\"" + strTabButtonId + "\"  onclick=\"DVTabClick(event)\" class='" + stride + "' style=' height:22px;' align='center' >" + dr["TabSheetCaption"].ToString() + "</td>";
            if (align == AlignMode.Left)
            {
                str += "</tr>";
            }

            // TabPageIndex holds the tab caption, not its number. The div height comes from
            // iHeight.
            str1 += "<div name='DivControls' class='dv_EditDiv' id=\"" + strTabControlsID + "\" TabPageIndex='" + dr["TabSheetCaption"].ToString() + "' style='" + strStyle + "HEIGHT:" +
                            iHeight + "px;'>" + strPageContent + "</div>";
            i++;
        }
        string str2 = "";
        if (_alignMode == AlignMode.Top)
        {
            str2 = str2 + "<tr>" + str + "</tr>";
        }
        else
        {
            str2 = str;
        }
        TabXml = @"<table id='fcpagesubtable' border='0'cellpadding=""0"" cellspacing=""0""  bgcolor='white'><tbody>" + str2 + "</tbody></table>";
        // The trailing comma is removed only when at least one tab exists. With no rows, both
        // lists stay "" and TabXml is a table with an empty row.
        if (!string.IsNullOrEmpty(ButtonList))
        {
            ButtonList = ButtonList.Substring(0, ButtonList.Length - 1);
            DivList = DivList.Substring(0, DivList.Length - 1);
        }

        return str1;
    }

    /// <summary>
    /// Emits one tab button and one iframe per row of rowList, and each iframe loads
    /// DetailVindicator/DevDetailDevGrid.aspx for one detail module. The detail modules are the
    /// cached EMSysModuleDetailConfig rows whose MasterTableGNID equals FunCode, sorted by EMSort.
    /// They are paired with rowList by position, so the caption of the i-th row labels the i-th
    /// sorted config. FristDetailFuncode returns the code of the first detail, or 0 when rowList is
    /// empty. The OpenType parameter, not the property, goes into the URLs.
    /// </summary>
    public string CreateDetailTabSheet(string sGUID, int iHeight, int iwidth, int itempifrH, string strKeyFieldVal,
        string strKeyField, string OpenType, DataRow[] rowList, EMClientDataCache clientCache, string sExecMode, string RelationCopyDataConfigKeyVal, out string TabXml, out string ButtonList, out string DivList, out int FristDetailFuncode)
    {
        string str = string.Empty;
        string str1 = string.Empty;
        ButtonList = "";
        DivList = "";
        TabXml = "";
        EntitySet<EMSysModuleDetailConfig> entitySet = clientCache.EMSysModuleDetailConfig;

        var EMSysModuleDetailConfig = entitySet.FindAllToDataSet("MasterTableGNID", this.funcode);
        var EMSysModuleDetailConfigDataView = EMSysModuleDetailConfig.Tables[0].DefaultView;
        EMSysModuleDetailConfigDataView.Sort = "EMSort asc";

        DataSet EMSysModuleDetailConfigDataSet = new DataSet();
        DataTable table = new DataTable();

        // ToTable copies the rows in view order, so index i follows EMSort. For example, configs
        // with EMSort 20 and 10 end up with the 10 row at index 0, which pairs it with rowList[0].
        table = EMSysModuleDetailConfigDataView.ToTable();
        EMSysModuleDetailConfigDataSet.Tables.Add(table);

        int i = 0;
        FristDetailFuncode = 0;
        foreach (DataRow dr in rowList)
        {
            int iDetailGNID = 0;
            string DetailTableName = "";
            // When rowList has more rows than there are configs, each extra tab gets code 0 and an
            // empty table name, giving the ids DetailTabButton0 and DetailTabControlls0.
            if (EMSysModuleDetailConfigDataSet.Tables[0].Rows.Count > i)
            {
                iDetailGNID = int.Parse(EMSysModuleDetailConfigDataSet.Tables[0].Rows[i]["DetailTableGNID"].ToString());
                DetailTableName = EMSysModuleDetailConfigDataSet.Tables[0].Rows[i]["DetailTableName"].ToString();
            }

            // Button and div ids use the detail code, not the position (code 12 gives
            // DetailTabButton12), while the iframe ids below use the position (iframe0, iframe1).
            string strDetailTabButtonId = "DetailTabButton" + iDetailGNID;
            string strDetailTabControlsID = "DetailTabControlls" + iDetailGNID;

            ButtonList = ButtonList + strDetailTabButtonId + ",";
            DivList = DivList + strDetailTabControlsID + ",";

            string strStyle = "display:none;";
            string stride = "TopjQTab";
            if (i == 0)
            {
                // The first detail's code is returned so the caller knows which grid starts
                // visible.
                FristDetailFuncode = iDetailGNID;
                strStyle = "display:block;";
                stride = "TopjQTabAtive";
            }

            string strDetailVisible = "display:block;";
            //隐藏 设备校验标准参数
            if (iDetailGNID == 551)
            {
                // Only the button cell is hidden. The iframe is still emitted, and if it is first
                // it is still the visible frame.
                strDetailVisible = "display:none;";
            }
            if (align == AlignMode.Left)
            {
                str += "<tr>";
            }

            // DetailTabClick receives the event and the detail code, so the script can find the
            // matching iframe by its name.
            str += "<td id=\"" + strDetailTabButtonId + "\" onclick=\"DetailTabClick(event,'" + iDetailGNID + "')\" class='" +
                stride + "' style='height:25px; " + strDetailVisible + ";' align='center' >" + dr["TabSheetCaption"].ToString() + "</td>";

            if (align == AlignMode.Left)
            {
                str += "</tr>";
            }

            // Attribute values are HTML-attribute-encoded and query values are URL-encoded. Temp
            // gets a new Guid each time, so every render makes a different URL. The frame height
            // is itempifrH and the width parameter is iwidth. The frame's visibility follows the
            // tab, so only the first frame shows.
            str1 += "<iframe name='detailIfr' id=\"iframe" + i +
                  "\"  scrolling='no' frameborder=\"0\" DetailTableName=\"" + System.Web.HttpUtility.HtmlAttributeEncode(DetailTableName) + "\" DetailFunCode=\"" + iDetailGNID + "\" DetailConditionName=\"" + System.Web.HttpUtility.HtmlAttributeEncode(strKeyField)
                + "\" DetailConditionValue=\"" + System.Web.HttpUtility.HtmlAttributeEncode(strKeyFieldVal) + "\" name=\"" + iDetailGNID + "\" style=\"width:100%;height:" + itempifrH + "px;" + strStyle + "\"" +
                " src=\"DetailVindicator/DevDetailDevGrid.aspx?Temp=" + Guid.NewGuid().ToString() + "&GUID=" + System.Web.HttpUtility.UrlEncode(sGUID) + "&Height=" + itempifrH + "&Width=" + iwidth + "&FunCode=" + iDetailGNID +
                "&ConditionName=" + System.Web.HttpUtility.UrlEncode(strKeyField) + "&ConditionValue=" + System.Web.HttpUtility.UrlEncode(strKeyFieldVal) + "&Language=" + System.Web.HttpUtility.UrlEncode(_language) +
                "&OpenType=" + System.Web.HttpUtility.UrlEncode(OpenType) + "&GridEditMode=&ExecMode=" + System.Web.HttpUtility.UrlEncode(sExecMode) + "&RelationCopyDataKeyVal=" + System.Web.HttpUtility.UrlEncode(RelationCopyDataConfigKeyVal) + "\"></iframe>";
            i++;
        }
        string str2 = "";
        if (_alignMode == AlignMode.Top)
        {
            str2 = str2 + "<tr>" + str + "</tr>";
        }
        else
        {
            str2 = str;
        }
        // Same layout as the master tab table, but this table has id detailtable and a border of
        // 1.
        TabXml = @"<table id='detailtable' border='1'cellpadding=""0"" cellspacing=""0""  bgcolor='white'><tbody>" + str2 + "</tbody></table>";
        if (!string.IsNullOrEmpty(ButtonList))
        {
            ButtonList = ButtonList.Substring(0, ButtonList.Length - 1);
            DivList = DivList.Substring(0, DivList.Length - 1);
        }
        return str1;
    }

    /// <summary>
    /// Returns a hidden, absolutely positioned editor panel whose element ids end with iDetailInt,
    /// so several panels can sit on one page. For example, 2 gives DivControl2, DivControlPage2,
    /// txtDetailFunCode2 and txtCurrentRow2. The hidden input keeps FunCode and the
    /// attribute-encoded tab name for script. The panel height is fixed at 300px.
    /// </summary>
    public string CreateDetailDiv(string strLanguage, int iDetailInt, int iHeight, int FunCode
        , string strDetailTabName)
    {
        string strSaveCaption = "保存", strSaveTitle = "保存";
        // The defaults are passed by ref and stay unchanged unless localization data is set; the
        // EM_BTN_OK entry supplies the Save text.
        GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_OK), ref strSaveCaption, ref strSaveTitle);
        string strCancelCaption = "关闭", strCancelTitle = "关闭";
        GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Cancel), ref strCancelCaption, ref strCancelTitle);
        StringBuilder strDetailDiv = new StringBuilder();
        strDetailDiv.Append("<div id=\"DivControl" + iDetailInt + "\" style=\"display:none; BACKGROUND: #ffffff; overflow: no;" +
            "HEIGHT: 300px; width:100%;POSITION: absolute; Left:0px; top:0px;\">");
        strDetailDiv.Append("<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%; height:100%;\">");
        strDetailDiv.Append("<tr style='height:30px;font-size:12pt; font-weight:bold;BACKGROUND: #558CDA;'><td style='background-image:url(../images/buttonbg.gif);'>&nbsp;&nbsp;&nbsp;&nbsp;明细数据</td></tr>");
        strDetailDiv.Append("<tr style='height:60px;'bgcolor='#7C9FE9'><td align='center' height='50px'>");
        strDetailDiv.Append("</td></tr>");
        strDetailDiv.Append("<tr><td><div  id=\"DivControlPage" + iDetailInt + "\" style=\"POSITION:absolute; top:50px; left:0px; BACKGROUND: #E2E5F9; overflow: hidden; HEIGHT: 100%; width:100%;\">");
        strDetailDiv.Append("</div><input type='hidden' id='txtDetailFunCode" + iDetailInt + "' value='" + FunCode + "' TabName='" + System.Web.HttpUtility.HtmlAttributeEncode(strDetailTabName) +
            "'><input type='hidden' id='txtCurrentRow" + iDetailInt + "'></td></tr>");
        strDetailDiv.Append("<tr style='height:60px;'bgcolor='#7C9FE9'><td align='center' colspan='2' height='50px'>");
        // This save-and-add button always calls cmd_SaveDataRow(2) and has a fixed Chinese
        // caption. The plain save button below passes iDetailInt instead.
        strDetailDiv.Append("<button id='div_cmdSaveRow1' type='button' onclick='cmd_SaveDataRow(2)' style='width:116px; '>" +
            "<table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='保存并新增'><tbody><tr><td align='right' class='addRow'></td><td align='left'>保存并新增</td></tr></tbody></table></button>");
        strDetailDiv.Append("<button id='div_cmdSaveRow' type='button' onclick='cmd_SaveDataRow(" + iDetailInt + ")' style='width:76px; '>" +
           "<table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strSaveTitle + "'><tbody><tr><td align='right' class='addRow'></td><td align='left'>" + strSaveCaption + "</td></tr></tbody></table></button>");
        strDetailDiv.Append("<button id='div_cmdCancelRow' type='button' onclick='cmd_CancelEditRowData(" + iDetailInt + ")' style='width:76px; '>" +
           "<table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + strCancelTitle + "'><tbody><tr><td align='right' class='Cancel'></td><td align='left'>" + strCancelCaption + "</td></tr></tbody></table></button>");
        strDetailDiv.Append("</td></tr>");

        strDetailDiv.Append("</table>");
        strDetailDiv.Append("</div>");

        return strDetailDiv.ToString();
    }

    /// <summary>
    /// Builds a one-row toolbar table for a detail grid; the order of the appends is the
    /// left-to-right order of the buttons. Code 541 gets four fixed buttons that call the
    /// cmd_TestPager handlers and cmd_BrowsePager, and nothing else. Every other code may get a
    /// generate button, a multi-add button, configured buttons, add/edit/delete buttons, and
    /// save/cancel buttons in RowEdit mode. It always gets the two freeze buttons and any
    /// year/month buttons.
    /// </summary>
    public string CreateDetailButton(int iDetailInt, int OpenFunCode, string editMode)
    {
        StringBuilder strDetailButton = new StringBuilder();
        strDetailButton.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style='height:30px;'>");
        strDetailButton.Append("<tr>");
        if (iDetailInt == 541)
        {
            string strCaption = "增加行", strTitle = "增加行";
            // Each caption starts from its Chinese default and is localized by its LanguageEnum
            // entry when UILanguageEntity is set.
            GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Add), ref strCaption, ref strTitle);
            string strEditCaption = "修改行", strEditTitle = "修改行";
            GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Edit), ref strEditCaption, ref strEditTitle);
            string strDelCaption = "删除行", strDelTitle = "删除行";
            GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Delete), ref strDelCaption, ref strDelTitle);
            string strBrowCaption = "浏览评测执行卷", strBrowTitle = "浏览评测执行卷";
            GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_EvalExecVolume), ref strBrowCaption, ref strBrowTitle);
            strDetailButton.Append("<td>");
            strDetailButton.Append("<button id='div_cmdAddRow' name='cmdRow' type='button'" +
          " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_TestPager()' style='height:25px;width:85px; '>" + strCaption + "</button>");
            strDetailButton.Append("</td>");
            strDetailButton.Append("<td>");
            strDetailButton.Append("<button id='div_cmdEditRow' name='cmdRow' type='button' class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_TestPagerEdit()' style='height:25px;width:85px; '>" + strEditCaption + "</button>");
            strDetailButton.Append("</td>");
            strDetailButton.Append("<td>");
            strDetailButton.Append("<button id='div_cmdDelRow' name='cmdRow' type='button' class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
               "  onclick='cmd_TestPagerDel()' style='height:25px;width:85px; '>" + strDelCaption + "</button>");
            strDetailButton.Append("</td>");
            strDetailButton.Append("<td>");
            strDetailButton.Append("<button id='cmd_Browse'  type='button' class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
                " onclick='cmd_BrowsePager()' style='height:25px;width:135px; '>" + strBrowCaption + "</button>");
            strDetailButton.Append("</td>");
        }
        else
        {
            // Codes 353, 2632, 2634, 2641 and 2657 each add one "生成明细" button. 353 calls
            // cmd_CreateMonthDetailData, 2632 and 2634 call cmd_CreateDetailData, 2641 calls
            // cmd_CreateDetailBudgetData and 2657 calls cmd_CreateDetailJudgeData, each passing
            // the code as a quoted string.
            if (iDetailInt == 353)
            {
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button id='div_cmdAddRows' name='cmdRow' type='button'" +
              " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_CreateMonthDetailData(\"" + iDetailInt + "\")' style='height:25px;width:85px; '>生成明细</button>");
                strDetailButton.Append("</td>");
            }
            else if (iDetailInt == 2632)
            {
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button id='div_cmdAddRows' name='cmdRow' type='button'" +
              " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_CreateDetailData(\"" + iDetailInt + "\")' style='height:25px;width:85px; '>生成明细</button>");
                strDetailButton.Append("</td>");
            }
            else if (iDetailInt == 2634)
            {
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button id='div_cmdAddRows' name='cmdRow' type='button'" +
              " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
              "  onclick='cmd_CreateDetailData(\"" + iDetailInt + "\")' style='height:25px;width:85px; '>生成明细</button>");
                strDetailButton.Append("</td>");
            }
            else if (iDetailInt == 2641)
            {
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button name='cmdRow' type='button'" +
              " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_CreateDetailBudgetData(\"" + iDetailInt + "\")' style='height:25px;width:85px; '>生成明细</button>");
                strDetailButton.Append("</td>");
            }
            else if (iDetailInt == 2657)
            {
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button name='cmdRow' type='button'" +
            " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"  onclick='cmd_CreateDetailJudgeData(\"" + iDetailInt + "\")' style='height:25px;width:85px; '>生成明细</button>");
                strDetailButton.Append("</td>");
            }

            // rGNData stays null when GetMultiRefConfig returns false. The error text is dropped
            // here instead of thrown.
            DataSet rGNData = null;
            string strReturnData = "", strErrInfo = "";
            if (this.clientUi.GetMultiRefConfig(OpenFunCode, iDetailInt, out strReturnData, out strErrInfo))
            {
                DataSet resultDs = DSXmlConvertor.GetDSFromXml(strReturnData);
                rGNData = resultDs;
                if (!DataSetUtil.IsEmptyRows(resultDs))
                {
                    // A DBNull IsMultiRef counts as false. Any other value is unboxed as bool, so
                    // the column must hold booleans.
                    bool IsMultiRef = resultDs.Tables[0].Rows[0]["IsMultiRef"] is DBNull ? false : (bool)resultDs.Tables[0].Rows[0]["IsMultiRef"];

                    // An empty RefGNID becomes 0. Any other value is unboxed directly as int, so a
                    // column of another numeric type would throw InvalidCastException.
                    int RefGNID = string.IsNullOrEmpty(resultDs.Tables[0].Rows[0]["RefGNID"].ToString()) ? 0 : (int)resultDs.Tables[0].Rows[0]["RefGNID"];
                    string RefTableKeyFieldName = resultDs.Tables[0].Rows[0]["RefTableKeyFieldName"].ToString();

                    if (IsMultiRef)
                    {
                        string strCaption = "增加多行", strTitle = "增加多行";
                        GetEMLanguageRef(Convert.ToInt32(LanguageEnum.MutureAddRowBtn), ref strCaption, ref strTitle);

                        strDetailButton.Append("<td>");
                        // The key field name is quoted into the call, giving for example
                        // cmd_MulteityRowAdd(12,"KeyId",7).
                        strDetailButton.Append("<button id='div_Multeity' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_MulteityRowAdd(" + iDetailInt + ",\"" + RefTableKeyFieldName + "\"," + RefGNID + ")'" +
                        " style='height:25px;width:105px; '>" + strCaption + "</button>");
                        strDetailButton.Append("</td>");
                    }
                }
            }

            #region EMSysModuleDetailBtn按钮配置表

            // Adds one button per configured row for this detail code. Each takes its caption from
            // ButtonCaption, and all of them call cmd_AddRowList().
            EMDetailBtnBLL EMDetailBtnBLL = new EMDetailBtnBLL();
            DataSet DetailBtnDs = EMDetailBtnBLL.getDetailBtnConfig(iDetailInt);
            foreach (DataRow tempDataRow in DetailBtnDs.Tables[0].Rows)
            {
                string strCaption = tempDataRow["ButtonCaption"].ToString();
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button id='div_Multeity' type='button'" +
                    " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_AddRowList()' style='height:25px;width:105px; '>" + strCaption + "</button>");
                strDetailButton.Append("</td>");
            }

            #endregion


            // Both flags start false. When there are no config rows the add and edit buttons are
            // not emitted, yet the RowEdit check below still treats them as allowed.
            bool bIsForbidAddRowBtn = false;
            bool bIsForbidEidtRowBtn = false;
            if (!DataSetUtil.IsEmptyRows(rGNData))
            {
                // A true result means the flag column forbids the button, so the button is left
                // out.
                bIsForbidAddRowBtn = IsShowOperatorBtn(rGNData, "ForbidAddRowBtn");
                if (!bIsForbidAddRowBtn)
                {
                    string strCaption = "增加行", strTitle = "增加行";
                    GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Add), ref strCaption, ref strTitle);
                    strDetailButton.Append("<td>");
                    strDetailButton.Append("<button id='div_cmdAddRow' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
                        " onclick='cmd_AddRow(" + iDetailInt + ")' style='height:25px;width:85px; '>" + strCaption + "</button>");
                    strDetailButton.Append("</td>");
                }
                bIsForbidEidtRowBtn = IsShowOperatorBtn(rGNData, "ForbidEidtRowBtn");
                if (!bIsForbidEidtRowBtn)
                {
                    strDetailButton.Append("<td>");
                    string strEditCaption = "修改行", strEditTitle = "修改行";
                    GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Edit), ref strEditCaption, ref strEditTitle);
                    strDetailButton.Append("<button id='div_cmdModifyRow' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
                        "  onclick='cmd_EditRow(" + iDetailInt + ")' style='height:25px;width:85px; '>" + strEditCaption + "</button>");
                    strDetailButton.Append("</td>");

                }

                if (!IsShowOperatorBtn(rGNData, "ForbidDeleteRowBtn"))
                {
                    strDetailButton.Append("<td>");
                    string strDelCaption = "删除行", strDelTitle = "删除行";
                    GetEMLanguageRef(Convert.ToInt32(LanguageEnum.EM_BTN_Delete), ref strDelCaption, ref strDelTitle);
                    strDetailButton.Append("<button id='div_cmdDelRow' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
                        "  onclick='cmd_DeleteRows(" + iDetailInt + ")' style='height:25px;width:85px; '>" + strDelCaption + "</button>");
                    strDetailButton.Append("</td>");
                }
            }

            // In RowEdit mode, save-row and cancel are added when add or edit is allowed. For
            // example, add forbidden but edit allowed still adds both.
            if (editMode == "RowEdit")
            {
                if (!bIsForbidAddRowBtn || !bIsForbidEidtRowBtn)
                {
                    strDetailButton.Append("<td>");
                    strDetailButton.Append("<button id='div_cmdSaveRow' name='cmdRow' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\"" +
                        "  onclick='cmd_SubmitRowData()' style='height:25px;width:85px; '>保存行</button>");
                    strDetailButton.Append("</td>");

                    strDetailButton.Append("<td>");
                    strDetailButton.Append("<button id='div_cmdCancelRow' name='cmdRow' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_CancelRowData()' style='height:25px;width:85px; '>取消</button>");
                    strDetailButton.Append("</td>");
                }
            }


            {
                #region 定格、自定义按钮

                //定格
                string strsavedgCaption = "定格";
                string strsavedgTitle = "定格";
                // Both freeze buttons call cmd_gridOutLoay, passing "save" or "Del" to choose the
                // action.
                GetEMLanguageRef(Convert.ToInt32(LanguageEnum.Savegrid), ref strsavedgCaption, ref strsavedgTitle);
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button id='div_cmdsavedg' type='button'" +
                    " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_gridOutLoay(\"save\")' style='height:25px;width:65px; '>" + strsavedgCaption + "</button>");
                strDetailButton.Append("</td>");

                //取消定格
                string strDelgCaption = "取消定格";
                string strDelgTitle = "取消定格";
                GetEMLanguageRef(Convert.ToInt32(LanguageEnum.Delgrid), ref strDelgCaption, ref strDelgTitle);
                strDetailButton.Append("<td>");
                strDetailButton.Append("<button id='div_Deldg' type='button'" +
                    " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_gridOutLoay(\"Del\")' style='height:25px;width:85px; '>" + strDelgCaption + "</button>");
                strDetailButton.Append("</td>");

                //文件实验抽检专家
                if (iDetailInt == 1433)
                {
                    strDetailButton.Append("<td>");
                    // This button calls RandomChooseEmp() and has a fixed Chinese caption that is
                    // not localized.
                    strDetailButton.Append("<button id='btnAddSelEmp' type='button'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" " +
                        " onclick='RandomChooseEmp()' style='height:25px;width:105px; '>选择专家</button>");
                    strDetailButton.Append("</td>");
                }

                //编制检查计划依据配置界面 添加年份、月份
                CalculateOperatorBll CalculateBll = new CalculateOperatorBll();
                // The year/month buttons are looked up by the master FunCode, not by iDetailInt,
                // so every toolbar under the same master gets the same set (code 541 excepted).
                DataSet YeayAndModuleRelationDs = CalculateBll.GetYearMonthCalculateData(this.funcode);
                foreach (DataRow sr in YeayAndModuleRelationDs.Tables[0].Rows)
                {
                    strDetailButton.Append("<td>");
                    string strAddYearMonthCaption = sr["BtnCaption"].ToString();
                    // The width is the caption length times 16 px, so a four-character caption
                    // gives 64px. The four field names are passed to cmd_CreateRowYeay as quoted
                    // arguments.
                    strDetailButton.Append("<button id='div_YearMonth' type='button' style='height:25px;width:" + (strAddYearMonthCaption.Length * 16) + "px'" +
                        " class=\"em-btn em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only btnwidth\" " +
                        " onclick='cmd_CreateRowYeay(this,\"" + sr["BeginDateFieldName"].ToString() + "\",\"" + sr["EndDateFieldName"].ToString() + "\",\"" + sr["EMYearFieldName"].ToString() + "\",\"" + sr["EMMonthFieldName"].ToString() + "\")'>" + strAddYearMonthCaption + "</button>");
                    strDetailButton.Append("</td>");
                }

                #endregion

            }
        }

        strDetailButton.Append("</tr>");
        strDetailButton.Append("</table>");
        return strDetailButton.ToString();
    }

    /// <summary> 检测是否显示操作按钮</summary>
    private bool IsShowOperatorBtn(DataSet EMSysModuleDetailDs, string s_OperatorFieldName)
    {
        // Reads only the first row, so the table must have at least one; callers check this first.
        // It returns false when the column is missing or DBNull. Otherwise it applies bool.Parse
        // to the text, which throws for anything other than True or False, ignoring case.
        DataRow dr = EMSysModuleDetailDs.Tables[0].Rows[0];
        bool bIsForbiEditRowBtn = false;
        if (EMSysModuleDetailDs.Tables[0].Columns.Contains(s_OperatorFieldName) && dr[s_OperatorFieldName] != DBNull.Value)
        {
            bIsForbiEditRowBtn = bool.Parse(dr[s_OperatorFieldName].ToString());
        }
        return bIsForbiEditRowBtn;
    }

    /// <summary>
    /// Leaves both strings unchanged when UILanguageEntity is null. Otherwise it creates a new
    /// EMLanguageManage for Language on each call and lets it fill the pair for the given id.
    /// </summary>
    private void GetEMLanguageRef(int iID, ref string strCaption, ref string strTitle)
    {
        if (this.UILanguageEntity != null)
        {
            EMLanguageManage languageMgr = new EMLanguageManage(Language, UILanguageEntity);
            languageMgr.getLanguageref(iID, ref strCaption, ref strTitle);
        }
    }

    /// <summary>
    /// Asks for the "MasterPC" tab-sheet list for FunCode and Language, then keeps only the rows
    /// whose TabeSheetType is 'MasterPC'. A failed call throws with the service's error text. On
    /// success the array may be empty, and the caller then emits no tabs.
    /// </summary>
    public DataRow[] GetTabSheetData()
    {
        DataSet ds = new DataSet();
        DataRow[] dr = null;

        string strDataSetXml = "";
        string strErrInfo = "";

        if (clientUi.GetTabSheetList(funcode, "MasterPC", _language, out strDataSetXml, out strErrInfo))
        {
            ds = DSXmlConvertor.GetDSFromXml(strDataSetXml);
            dr = ds.Tables[0].Select("TabeSheetType='MasterPC'");
        }
        else
        {
            throw new Exception(strErrInfo);
        }

        return dr;
    }

    /// <summary>
    /// Returns null without calling any service when CreateControls is false. Otherwise it picks
    /// one of three calls: data mode with Main uses CreateFormControlXml, data mode with Detail
    /// uses CreateDetailFormControls, and design mode uses DesignPageServer.CreateDesignController.
    /// A false return throws with the error text. The XML is then parsed and all TabPage elements
    /// are returned, at any depth.
    /// </summary>
    public XmlNodeList LoadModuleControls()
    {
        DataSet ds = _DVindicatorDataSet;
        string _xml = "";
        XmlNodeList NodePageList = null;

        if (_IsCreateControl)
        {
            // Only the exact value "Browse" gives read-only controls.
            bool readOnly = (openType == "Browse") ? true : false;
            string _DataXml = DataSetUtil.IsEmpty(ds) ? "" : DSXmlConvertor.GetXmlFromDS(ds);

            string strErrInfo;
            if (_UserType == User_ChangHe.DataVindication)
            {
                if (_CreateType == CreateType.Main)
                {
                    if (!clientUi.CreateFormControlXml(funcode, _postId, openType, _language, MsIE.Version.ToString(), "Main", _DataXml, readOnly, out _xml, out strErrInfo))
                    {
                        throw new Exception(strErrInfo);
                    }
                }
                else if (!clientUi.CreateDetailFormControls(funcode, _postId, _language, MsIE.Version.ToString(), _DataXml,
                    readOnly, out _xml, out strErrInfo))
                {
                    throw new Exception(strErrInfo);
                }
            }
            else
            {
                DesignPageServer clientSer = new DesignPageServer();
                if (!clientSer.CreateDesignController(funcode, _language, MsIE.Version.ToString(), "Main", _DataXml, readOnly, out _xml, out strErrInfo))
                {
                    throw new Exception(strErrInfo);
                }
            }

            XmlDocument doc = XmlOperator.Load(_xml);
            NodePageList = doc.GetElementsByTagName("TabPage");
        }
        return NodePageList;
    }

    /// <summary>
    /// Compares the first attribute of each TabPage node, parsed as an int, with tabpageid; the
    /// attribute's position matters, not its name. A match has its inner XML Base64-decoded into
    /// the tab's HTML. The loop does not stop at a match, so if several nodes match the last one
    /// wins, and with no match the result is "". A node with no attributes or a non-numeric first
    /// attribute throws. The list must not be null, so call this only when CreateControls is true.
    /// </summary>
    public string GetCurrentTabPageControls(XmlNodeList NodePageList, int tabpageid)
    {
        string pagecontent = "";
        foreach (XmlNode node in NodePageList)
        {
            if (int.Parse(node.Attributes[0].Value) == tabpageid)
            {
                pagecontent = Encryptor.Base64deCode(node.InnerXml);
            }
        }
        return pagecontent;
    }


}
