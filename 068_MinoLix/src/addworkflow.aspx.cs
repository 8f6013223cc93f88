/*
 * Prepares a blank form for adding a workflow. Page_Load makes a fresh GUID string, localizes
 * labels, presets the responsible person to the requesting user's ID and display name, and stamps
 * the current server date and time. The function and post lists are rendered as table rows by
 * FuncationDataToHtmlTable and FuncationPostDataToHtmlTable. Each of those calls the workflow
 * service itself, so neither depends on state set in Page_Load.
 */
using System;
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
/// Derives from EMSOABasePage for its Page_Load, UserEntity and language helpers;
/// IRequiresSessionState gives the request read/write session access.
/// </summary>
public class WorkFlowConfig_addworkflow : EMSOABasePage, IRequiresSessionState
{
    protected HtmlInputHidden guid;
    protected HtmlInputHidden WorkFlowID;
    protected HtmlInputText ChargeManName;
    protected HtmlInputText CMText;
    protected HtmlInputText DText;
    protected HtmlForm form1;

    /// <summary>
    /// Built-in label defaults, passed by ref in InitTranslate so the language lookup can replace
    /// them.
    /// </summary>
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
    public string Work = "类型";
    public string CompRName = "复杂约束名称";
    public string CompRContent = "复杂约束内容";
    public string Save_Title = "保存";
    public string close_Title = "退出";
    public string Save = "保存";
    public string close = "退出";

    public string quote = "";
    public string quote2 = "";
    public string quote3 = "";
    /// <summary>
    /// Set to a new GUID on every request in Page_Load.
    /// </summary>
    public string GuidString = "";
    /// <summary>
    /// Not passed through InitTranslate, so it keeps this text whatever the user's language.
    /// </summary>
    public string ConditionValNotNull = "条件值不能为空!";
    public string AddWorkFlow="添加工作流";
    public string CheckContent = "约束内容";
    public string CheckContenttitle = "约束内容";
    public string CheckType = "";
    public string EasyCheck = "";
    public string ComplexCheck = "";
    public string NoCheck = "";

    public string FunList = "功能列表";
    public string Choose = "选择";
    public string GNID = "";
    public string GNName = "";
    public string PostList = "";
    public string PostID = "";
    public string PostName = "";
    public string Confirm = "";
    public string Search = "";
    public string All = "";
    public string PleaseInputPostName = "请输入岗位名称查询";

    /// <summary>
    /// All service calls go through WorkFlowConService() on this instance and report success as a
    /// bool, with data in out parameters.
    /// </summary>
    private WFAccessROServer RoServer = new WFAccessROServer();

    private void InitTranslate(string userID)
    {
        // A direct cast: an empty slot gives a null UserEntity, while an object of another type
        // throws InvalidCastException.
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(userID);  //特定应用程序域中定义的常数值
        GetEMLanguageRef(171, ref AddWorkFlow, ref AddWorkFlow);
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
        // The first ref fills CheckContent and the second CheckContenttitle from one lookup.
        GetEMLanguageRef(181, ref CheckContent, ref CheckContenttitle);
        GetEMLanguageRef(177, ref CheckType, ref CheckType);
        GetEMLanguageRef(178, ref EasyCheck, ref EasyCheck);
        GetEMLanguageRef(179, ref ComplexCheck, ref ComplexCheck);
        GetEMLanguageRef(180, ref NoCheck, ref NoCheck);
        GetEMLanguageRef(184, ref SRContent, ref SRContent);
        GetEMLanguageRef(185, ref MaxValue, ref MaxValue);
        GetEMLanguageRef(186, ref MinValue, ref MinValue);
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
        // The same reminder set as the edit page except the 245 entry, registered under the same
        // "remind_Info1" key.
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
        info.Add(191, PleaseInputPostName);
        this.ClientScriptBlockRegister("remind_Info1", info.JsRemindInfo());
        #endregion
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Guid gId = Guid.NewGuid();
        GuidString = gId.ToString();
        // The key here is lowercase "userID"; ASP.NET query-string lookup ignores case, so it also
        // matches "UserID".
        string userID = Request.QueryString["userID"];
        // 多语言处理
        InitTranslate(userID);
        // The requesting user becomes the default responsible person.
        CMText.Value = userID;
        // Both parts follow the server thread's current culture: a short date, a space, then a
        // long time.
        DText.Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();

        #region "得到责任人用户名"
        string name;
        string msg;
        // If the lookup fails, ChargeManName keeps its markup value.
        if (RoServer.WorkFlowConService().GetUserName(userID, out msg, out name) == true)
        {
            ChargeManName.Value = name;
        }
        #endregion

    }
    //取得功能编号功能名称数据集
    public string FuncationDataToHtmlTable()
    {
        #region 取得功能编号功能名称数据集
        // Fetches the function list on every call, and a failed fetch gives an empty string. Each
        // row's radio has the function ID as its id and the shared name CRName, so only one can be
        // selected; values are HTML-encoded.
        String msg;
        string XmlData;
        StringBuilder str = new StringBuilder();
        if (RoServer.WorkFlowConService().RetrieveFIDAndFN(out XmlData, out msg) == true)
        {
            foreach (DataRow dr in MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(XmlData).Tables[0].Rows)
            {
                str.Append("<tr onclick=\"showRadioSelRow(this)\"> <td style=\"border-color:Gray\"><input id=\"" + HttpUtility.HtmlEncode(dr["功能编号"].ToString()) + "\" style=\"height:18px; width:60px;\" name=\"CRName\" type=\"radio\"/></td>");
                str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["功能编号"].ToString()) + "</td>");
                str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["功能名称"].ToString()) + "</td></tr>\n");
            }
        }
        #endregion

        return str.ToString();
    }

    //取得岗位编号岗位名称的数据集
    public string FuncationPostDataToHtmlTable()
    {
        #region 取得岗位编号岗位名称数据集
        // Fetches the post list on every call; a failed fetch gives an empty string.
        string Data;
        string msg;
        StringBuilder str = new StringBuilder();
        bool res = RoServer.WorkFlowConService().RetrieveDepartmentInfo
            (out  Data, out msg);
        if (res == true)
        {
            foreach (DataRow dr in MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(Data).Tables[0].Rows)
            {
                // Checkbox rows let several posts be ticked; the name cell comes before the ID
                // cell, and both are HTML-encoded.
                str.Append("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input name=\"CRName\" type=\"checkbox\"/></td>");
                str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位名称"].ToString()) + "</td>");
                str.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位编号"].ToString()) + "</td></tr>\n");
            }
        }
        #endregion

        return str.ToString();
    }
}
