/*
 * Loads one workflow record named by the ID query value into the edit form's inputs, and in view
 * mode locks those inputs afterwards. Page_Load fills dsQuote with the function list, localizes
 * labels through InitTranslate, and reads the record. It then resolves the function name from
 * dsQuote and asks the service for the function's constraint fields, the post names and the
 * responsible user's name. The constraint fields fill numRestrict and strRestrict, which
 * GetNumRestrict and GetStrRestrict turn into option markup. FuncationDataToHtmlTable reads
 * dsQuote too, so it relies on Page_Load having run first. Complex constraints stored as XML are
 * rewritten by GetHidConditionArray into an array literal for the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Text;
using System.Data;
using System.Web.SessionState;

using System.Web.Configuration;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;


/// <summary>
/// Derives from EMSOABasePage, whose Page_Load, UserEntity, GetEMLanguageRef and
/// ClientScriptBlockRegister members this page uses; IRequiresSessionState gives the request
/// read/write session access.
/// </summary>
public class WorkFlow_WorkFlowConfig_EditWorkFlow : EMSOABasePage, IRequiresSessionState
{
    protected HtmlHead Head1;
    protected HtmlInputHidden HidRepressContent;
    protected HtmlInputHidden HIdrestrinType;
    protected HtmlInputHidden HidOperateType;
    protected HtmlInputText ChargeManName;
    protected HtmlInputText CMText;
    protected HtmlInputText DText;
    protected HtmlInputText WFIDText;
    protected HtmlInputText WFNIText;
    protected HtmlInputText FIText;
    protected HtmlInputText FNText;
    protected HtmlInputText PText;
    protected HtmlInputText VText;
    protected HtmlInputText EText;
    protected HtmlInputRadioButton chkEasyRestrain;
    protected HtmlInputRadioButton chkRepress;
    protected HtmlInputRadioButton chkCannelrestrain;
    protected HtmlInputText MinVText;
    protected HtmlInputText MaxVText;
    protected HtmlInputText SRCTextarea;
    protected HtmlForm form1;

    /// <summary>
    /// Label texts start with built-in defaults and are passed by ref in InitTranslate, so the
    /// language lookup can replace them with the user's language.
    /// </summary>
    public string EditWorkFlow = "编辑工作流";
    public string WorkFlowIDInfo = "流程编号";
    public string WorkFlowNameInfo = "流程名称";
    public string StartInfo = "启用";
    public string FunctionIDInfo = "功能编号";
    public string FunctionNameInfo = "功能名称";
    public string NumRestrict = "数值型约束";
    public string MaxValue = "上限值";
    public string MinValue = "下限值";
    public string StrRestrict = "字符型约束";
    public string SRContent = "字符型约束内容";
    public string ChargeMan = "责任人";
    public string RecordDate = "登记日期";
    public string PermitUPost = "允许使用岗位";
    public string InvolvePost = "流程涉及岗位";
    public string Explanation = "说明";
    public string ExplanationD = "详细说明";
    public string StartCR = "启用复杂约束";
    public string WorkType = "类型";
    public string CompRName = "复杂约束名称";
    public string CompRContent = "复杂约束内容";
    public string Save_Title = "保存";
    public string close_Title = "退出";
    public string Save = "保存";
    public string close = "退出";

    public string quote = "";
    public string quote1 = "";
    public string quote2 = "";
    /// <summary>
    /// Hold the option markup built from the function's constraint field lists, and the field name
    /// stored on the record for each kind; all are set in Page_Load.
    /// </summary>
    public string numRestrictName = "";
    public string strRestrictName = "";
    public string numRestrictSelectValue = "";
    public string strRestrictSelectValue = "";

    /// <summary>
    /// Holds the Name query value; "viewDetails" switches the page to read-only, and the value is
    /// copied into HidOperateType for the client.
    /// </summary>
    public string pageName = "";
    /// <summary>
    /// Post IDs returned by RetrieveUsePost for the allowed and involved posts, kept beside the
    /// names shown in PText and VText.
    /// </summary>
    public string postUseID = "";
    public string postInvID = "";

    /// <summary>
    /// Every service call goes through WorkFlowConService() on this instance, and each reports
    /// success as a bool with its results in out parameters.
    /// </summary>
    private WFAccessROServer RoServer = new WFAccessROServer();
    /// <summary>
    /// Function ID and name list loaded in Page_Load; it stays an empty DataSet if RetrieveFIDAndFN
    /// returns false.
    /// </summary>
    private DataSet dsQuote = new DataSet();
    /// <summary>
    /// Restrict is the raw constraint string from GetRestric; numRestrict and strRestrict are its
    /// two '|'-separated parts, each split on commas.
    /// </summary>
    private string Restrict;
    private string[] numRestrict;
    private string[] strRestrict;
    public string ZerenPerson = "";
    public int restrinType = 3;
    public string CheckContent = "约束内容";
    public string CheckContenttitle = "约束内容";
    public string CheckType = "";
    public string EasyCheck = "";
    public string ComplexCheck = "";
    public string NoCheck = "";

    public string FunList = "功能列表";
    public string Choose = "选择";
    public string GNID = "功能编号";
    public string GNName = "功能名称";
    public string PostList = "";
    public string PostID = "";
    public string PostName = "";
    public string Confirm = "";
    public string Search = "";
    public string All = "";
    public string PleaseInputPostName = "请输入岗位名称查询";
    public string BrowseWF = "";
    /// <summary>
    /// Fetches the user's language entity from the AppDomain slot keyed by the user ID, runs most
    /// labels through GetEMLanguageRef, and pushes the reminder messages to the client as a script
    /// block.
    /// </summary>
    private void InitTranslate(string userID)
    {
        // A direct cast: an empty slot gives a null UserEntity, while an object of another type
        // throws InvalidCastException.
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(userID);  //特定应用程序域中定义的常数值
        GetEMLanguageRef(241, ref EditWorkFlow, ref EditWorkFlow);
        GetEMLanguageRef(151, ref ChargeMan, ref ChargeMan);
        GetEMLanguageRef(172, ref RecordDate, ref RecordDate);
        GetEMLanguageRef(173, ref WorkFlowIDInfo, ref WorkFlowIDInfo);
        GetEMLanguageRef(91, ref WorkFlowNameInfo, ref WorkFlowNameInfo);
        GetEMLanguageRef(153, ref FunctionIDInfo, ref FunctionIDInfo);
        GetEMLanguageRef(152, ref FunctionNameInfo, ref FunctionNameInfo);
        GetEMLanguageRef(174, ref PermitUPost, ref PermitUPost);
        GetEMLanguageRef(175, ref InvolvePost, ref InvolvePost);
        GetEMLanguageRef(176, ref Explanation, ref Explanation);
        GetEMLanguageRef(182, ref StrRestrict, ref StrRestrict);
        GetEMLanguageRef(183, ref NumRestrict, ref NumRestrict);
        // Here the first ref fills CheckContent and the second CheckContenttitle, unlike the calls
        // that pass one field twice.
        GetEMLanguageRef(181, ref CheckContent, ref CheckContenttitle);
        GetEMLanguageRef(177, ref CheckType, ref CheckType);
        GetEMLanguageRef(178, ref EasyCheck, ref EasyCheck);
        GetEMLanguageRef(179, ref ComplexCheck, ref ComplexCheck);
        GetEMLanguageRef(180, ref NoCheck, ref NoCheck);
        GetEMLanguageRef(184, ref SRContent, ref SRContent);
        GetEMLanguageRef(185, ref MaxValue, ref MaxValue);
        GetEMLanguageRef(186, ref MinValue, ref MinValue);
        // The exit and save buttons get separate text and title fields from one lookup each.
        GetEMLanguageRef(4, ref close, ref close_Title);
        GetEMLanguageRef(187, ref Save, ref Save_Title);
        GetEMLanguageRef(188, ref FunList, ref FunList);
        GetEMLanguageRef(18, ref Choose, ref Choose);
        GetEMLanguageRef(153, ref GNID, ref GNID);
        GetEMLanguageRef(152, ref GNName, ref GNName);

        GetEMLanguageRef(189, ref PostList, ref PostList);
        GetEMLanguageRef(127, ref PostID, ref PostID);
        GetEMLanguageRef(190, ref PostName, ref PostName);
        GetEMLanguageRef(17, ref Confirm, ref Confirm);
        GetEMLanguageRef(191, ref PleaseInputPostName, ref PleaseInputPostName);
        GetEMLanguageRef(154, ref Search, ref Search);
        GetEMLanguageRef(155, ref All, ref All);
        #region "错误信息###"
        // Message texts are looked up into locals that start empty. They are then added under the
        // same numbers to an EMLanguageRemindInfo, whose JsRemindInfo output is registered as the
        // client script block "remind_Info1".
        string remindInfo1 = "";
        GetEMLanguageRef(206, ref remindInfo1, ref remindInfo1);

        string remindInfo2 = "";
        GetEMLanguageRef(205, ref remindInfo2, ref remindInfo2);

        string remindInfo3 = "";
        GetEMLanguageRef(204, ref remindInfo3, ref remindInfo3);

        string remindInfo4 = "";
        GetEMLanguageRef(203, ref remindInfo4, ref remindInfo4);

        string remindInfo5 = "";
        GetEMLanguageRef(202, ref remindInfo5, ref remindInfo5);

        string remindInfo6 = "";
        GetEMLanguageRef(201, ref remindInfo6, ref remindInfo6);

        string remindInfo7 = "";
        GetEMLanguageRef(200, ref remindInfo7, ref remindInfo7);

        string remindInfo8 = "";
        GetEMLanguageRef(199, ref remindInfo8, ref remindInfo8);

        string remindInfo9 = "";
        GetEMLanguageRef(198, ref remindInfo9, ref remindInfo9);

        string remindInfo10 = "";
        GetEMLanguageRef(197, ref remindInfo10, ref remindInfo10);

        string remindInfo11 = "";
        GetEMLanguageRef(196, ref remindInfo11, ref remindInfo11);

        string remindInfo12 = "";
        GetEMLanguageRef(195, ref remindInfo12, ref remindInfo12);

        string remindInfo13 = "";
        GetEMLanguageRef(194, ref remindInfo13, ref remindInfo13);

        string remindInfo14 = "";
        GetEMLanguageRef(193, ref remindInfo14, ref remindInfo14);

        string remindInfo15 = "";
        GetEMLanguageRef(192, ref remindInfo15, ref remindInfo15);

        string nullPostUseName = "";
        GetEMLanguageRef(245, ref nullPostUseName, ref nullPostUseName);

        GetEMLanguageRef(255, ref BrowseWF, ref BrowseWF);
        MinoLix.Language.EMLanguageRemindInfo info =
            new MinoLix.Language.EMLanguageRemindInfo();
        info.Add(206, remindInfo1);
        info.Add(205, remindInfo2);
        info.Add(204, remindInfo3);
        info.Add(203, remindInfo4);
        info.Add(202, remindInfo5);
        info.Add(201, remindInfo6);
        info.Add(200, remindInfo7);
        info.Add(199, remindInfo8);
        info.Add(198, remindInfo9);
        info.Add(197, remindInfo10);
        info.Add(196, remindInfo11);
        info.Add(195, remindInfo12);
        info.Add(194, remindInfo13);
        info.Add(193, remindInfo14);
        info.Add(192, remindInfo15);
        // The post-search prompt and the empty-allowed-post message are added to the same set as
        // the numbered reminders.
        info.Add(191, PleaseInputPostName);
        info.Add(245, nullPostUseName);
        this.ClientScriptBlockRegister("remind_Info1", info.JsRemindInfo());
        #endregion
    }
    /// <summary>
    /// base.Page_Load runs first, so the base page's setup comes before localization and data
    /// loading.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Guid gId = Guid.NewGuid();
        string test1 = gId.ToString();

        #region 取得功能编号功能名称数据集
        string XmlData;
        string ErrorMessage;
        // Loaded before the record so the function-name lookup below and FuncationDataToHtmlTable
        // can read it.
        if (RoServer.WorkFlowConService().RetrieveFIDAndFN(out XmlData, out ErrorMessage) == true)
        {
            dsQuote = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(XmlData);
        }
        #endregion


        // ID selects the workflow record, Name chooses edit or view mode, and UserID keys the
        // language entity.
        string WFId = Request.QueryString["ID"];

        pageName = Request.QueryString["Name"];
        HidOperateType.Value = pageName;
        string userID = Request.QueryString["UserID"];
        // 多语言处理
        InitTranslate(userID);

        #region "查找行并显示于页面"
        String msg;
        string Data = "";
        // Only the first row of the first returned table is read, with every field taken by column
        // name.
        bool returncode = RoServer.WorkFlowConService().ViewWorkFlow(WFId, out Data, out msg);
        if (returncode)
        {
            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(Data);
            if (ds != null)
            {
                WFIDText.Value = ds.Tables[0].Rows[0]["流程编号"].ToString();
                WFNIText.Value = ds.Tables[0].Rows[0]["流程名称"].ToString();
                FIText.Value = ds.Tables[0].Rows[0]["功能编号"].ToString();
                //取功能名称
                for (int i = 0; i < dsQuote.Tables[0].Rows.Count; i++)
                {
                    // Linear scan of the function list. The first row whose ID string equals the
                    // record's function ID supplies the name; with no match FNText is left
                    // unchanged.
                    if (dsQuote.Tables[0].Rows[i]["功能编号"].ToString().Equals(ds.Tables[0].Rows[0]["功能编号"].ToString()))
                    {
                        FNText.Value = dsQuote.Tables[0].Rows[i]["功能名称"].ToString();
                        break;
                    }
                }
                // Constraint fields are looked up by the record's function ID, not by the workflow
                // ID.
                if (RoServer.WorkFlowConService().GetRestric(ds.Tables[0].Rows[0]["功能编号"].ToString(), out Restrict, out msg))
                {
                    // Example: Restrict "a,b,|c," gives numRestrict {a, b, ""} and strRestrict {c,
                    // ""}; strS[1] needs at least one '|' in the value.
                    string[] strS = Restrict.Split("|".ToCharArray());
                    numRestrict = strS[0].Split(",".ToCharArray());
                    strRestrict = strS[1].Split(",".ToCharArray());
                    numRestrictName = GetNumRestrict();
                    strRestrictName = GetStrRestrict();
                }
                // These values are set whether or not complex constraints are on; the non-complex
                // branch below sets the same values again.
                numRestrictSelectValue = ds.Tables[0].Rows[0]["数值型约束字段"].ToString();
                MinVText.Value = ds.Tables[0].Rows[0]["下限值"].ToString();
                MaxVText.Value = ds.Tables[0].Rows[0]["上限值"].ToString();
                strRestrictSelectValue = ds.Tables[0].Rows[0]["字符型约束字段"].ToString();
                SRCTextarea.Value = ds.Tables[0].Rows[0]["约束内容"].ToString();

                #region "取得允许使用岗位名称"
                string postNames = "";
                string postIDs = "";
                string postExtra = "";
                // Asks for the post names and IDs stored in the allowed-post column of the
                // workflow table for WFId; they go to PText and postUseID only when the call
                // succeeds.
                bool boo1 = RoServer.WorkFlowConService().RetrieveUsePost("工作流程表", "允许使用岗位编号",
                    WFId, null, out postIDs,
                    out postNames, out postExtra);
                if (boo1)
                {
                    PText.Value = postNames;
                    postUseID = postIDs;
                }
                #endregion

                #region "取得流程涉及岗位名称"
                postNames = "";
                postIDs = "";
                // Same lookup against the involved-post column, with the results going to VText
                // and postInvID.
                bool boo2 = RoServer.WorkFlowConService().RetrieveUsePost("工作流程表", "流程涉及岗位编号",
                    WFId, null, out postIDs,
                    out postNames, out postExtra);
                if (boo2)
                {
                    VText.Value = postNames;
                    postInvID = postIDs;
                }
                #endregion
                DText.Value = ds.Tables[0].Rows[0]["登记日期"].ToString();
                EText.Value = ds.Tables[0].Rows[0]["说明"].ToString();
                // HIdrestrinType tells the client which constraint mode applies: "1" for complex,
                // "0" when either simple field is set. When neither applies it keeps its markup
                // value.
                if (Convert.ToBoolean(ds.Tables[0].Rows[0]["启用复杂约束"]))
                {
                    string conditionStr = ds.Tables[0].Rows[0]["复杂约束内容"].ToString();
                    HIdrestrinType.Value = "1";
                    // The complex XML becomes an array literal in HidRepressContent's JsonDataStr
                    // attribute; an empty XML string gives an empty attribute.
                    HidRepressContent.Attributes.Add("JsonDataStr", GetHidConditionArray(conditionStr));
                }
                else
                {
                    numRestrictSelectValue = ds.Tables[0].Rows[0]["数值型约束字段"].ToString();

                    if (!string.IsNullOrEmpty(numRestrictSelectValue))
                    {
                        HIdrestrinType.Value = "0";
                        MinVText.Value = ds.Tables[0].Rows[0]["下限值"].ToString();
                        MaxVText.Value = ds.Tables[0].Rows[0]["上限值"].ToString();
                    }
                    strRestrictSelectValue = ds.Tables[0].Rows[0]["字符型约束字段"].ToString();
                    if (!string.IsNullOrEmpty(strRestrictSelectValue))
                    {
                        HIdrestrinType.Value = "0";
                        SRCTextarea.Value = ds.Tables[0].Rows[0]["约束内容"].ToString();
                    }

                }
                CMText.Value = ds.Tables[0].Rows[0]["责任人"].ToString();

                // The responsible-person column holds the staff number shown in CMText;
                // GetUserName resolves it to a display name, and on failure ChargeManName is left
                // as it was.
                string zerenStaffNumber = ds.Tables[0].Rows[0]["责任人"].ToString();
                string name;
                if (RoServer.WorkFlowConService().GetUserName(zerenStaffNumber, out msg, out name) == true)
                {
                    ChargeManName.Value = name;
                }
            }
        }
        else
        {
            msg = "无数据";
        }
        #endregion

        #region "如果pageName=viewDetails,对控件设不可编辑性"
        // Runs after the fields are filled, so their values stay visible; browsers do not post
        // disabled inputs, so view mode submits none of these fields.
        if (pageName.Equals("viewDetails"))
        {
            // The heading switches to the browse text loaded in InitTranslate.
            EditWorkFlow = BrowseWF;
            WFIDText.Disabled = true;
            WFNIText.Disabled = true;
            MinVText.Disabled = true;
            FIText.Disabled = true;
            FNText.Disabled = true;
            MinVText.Disabled = true;
            MaxVText.Disabled = true;
            PText.Disabled = true;
            VText.Disabled = true;
            DText.Disabled = true;
            EText.Disabled = true;
            CMText.Disabled = true;
            chkRepress.Disabled = true;
            chkCannelrestrain.Disabled = true;
            chkEasyRestrain.Disabled = true;
        }
        #endregion
    }
    /// <summary>
    /// Turns each XMLCondition node into an object whose keys are its child element names and whose
    /// values are their inner text in double quotes. For example,
    /// &lt;XMLCondition&gt;&lt;A&gt;1&lt;/A&gt;&lt;B&gt;2&lt;/B&gt;&lt;/XMLCondition&gt; yields
    /// [{A:"1",B:"2"}].
    /// </summary>
    private string GetHidConditionArray(string strXml)
    {
        if (strXml == string.Empty)
        {
            return "";
        }
        XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(strXml);
        StringBuilder text = new StringBuilder();
        text.Append("[");
        XmlNodeList nodeList = MinoLix.Util.Xml.XmlOperator.GetNodeList(doc, "XMLCondition");
        int i = 0;
        foreach (XmlNode node in nodeList)
        {
            text.Append("{");
            foreach (XmlNode cnode in node.ChildNodes)
            {
                text.Append(cnode.Name);
                text.Append(":\"");
                text.Append(cnode.InnerText);
                // i counts children within the current node so only the last child goes without a
                // trailing comma; it is reset after each node.
                if (i < node.ChildNodes.Count - 1)
                {
                    text.Append("\",");
                }
                else
                {
                    text.Append("\"");
                }
                i++;
            }
            text.Append("},");
            i = 0;
        }
        // Drops the comma left after the final object before the array is closed.
        text.Remove(text.Length - 1, 1);
        text.Append("]");
        return text.ToString();
    }
    //取得功能编号功能名称数据集
    public string FuncationDataToHtmlTable()
    {
        // Emits one table row per function in dsQuote. Each radio's id is the function ID and all
        // radios share the name CRName, so the browser allows one selection; clicking a row calls
        // showRadioSelRow.
        StringBuilder str = new StringBuilder();



        foreach (DataRow dr in dsQuote.Tables[0].Rows)
        {
            // IDs and names pass through HttpUtility.HtmlEncode, so markup characters in them are
            // shown as text.
            str.Append("<tr onclick=\"showRadioSelRow(this)\"> <td style=\"border-color:Gray\"><input id=\"" + HttpUtility.HtmlEncode(dr["功能编号"].ToString()) + "\" style=\"height:18px; width:50px;\" name=\"CRName\" type=\"radio\"/></td>");
            str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["功能编号"].ToString()) + "</td>");
            str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["功能名称"].ToString()) + "</td></tr>\n");
        }

        return str.ToString();
    }
    //取得岗位编号岗位名称的数据集
    public string FuncationPostDataToHtmlTable()
    {
        // Calls RetrieveDepartmentInfo on every use instead of reading page state. A failed call
        // yields an empty string.
        string Data = "";
        string returnMsg = "";
        StringBuilder str = new StringBuilder();
        bool returnCode = RoServer.WorkFlowConService().RetrieveDepartmentInfo(out Data, out returnMsg);
        if (returnCode)
        {
            foreach (DataRow dr in MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(Data).Tables[0].Rows)
            {
                // Rows carry a checkbox so several posts can be ticked; the name cell comes before
                // the ID cell, the reverse of the function table.
                str.Append("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input name=\"CRName\" type=\"checkbox\"/></td>");
                str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位名称"].ToString()) + "</td>");
                str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位编号"].ToString()) + "</td></tr>\n");
            }
        }
        return str.ToString();
    }


    /// <summary>
    /// 得到数值型约束名
    /// </summary>
    /// <returns></returns>
    public string GetNumRestrict()
    {
        // Starts with a blank option so no field can be chosen, then adds one option per entry
        // except the last element after the final comma. With numRestrict {a, b, ""} it yields the
        // blank option, then a and b.
        StringBuilder restrict = new StringBuilder();
        restrict.Append("<option value=\"\"></option>");
        for (int i = 0; i < numRestrict.Length - 1; i++)
        {
            restrict.Append("<option value=\"" + HttpUtility.HtmlEncode(numRestrict[i]) + "\">" + HttpUtility.HtmlEncode(numRestrict[i]) + "</option>");
        }
        return restrict.ToString();
    }
    /// <summary>
    /// 得到字符型约束名
    /// </summary>
    /// <returns></returns>
    public string GetStrRestrict()
    {
        // Works like GetNumRestrict but over strRestrict, and its value attribute uses single
        // quotes.
        StringBuilder restrict = new StringBuilder();
        restrict.Append("<option value=\"\"></option>");
        for (int i = 0; i < strRestrict.Length - 1; i++)
        {
            restrict.Append("<option value='" + HttpUtility.HtmlEncode(strRestrict[i]) + "'>" + HttpUtility.HtmlEncode(strRestrict[i]) + "</option>");
        }
        return restrict.ToString();
    }

}
