/*
 * Lets an expert read a pending consultation and submit an opinion with an optional attachment. On
 * every request, Page_Load builds wfhp from the GNID, keyVal and UserId XML parameters and loads
 * translated text. On first load, it fetches the pending consultation, fills the fields from its
 * first row, and stores the row's 编号 in KeyValueHidd for the postback. btnSubmit_Click sends wfhp,
 * that number, the opinion text and the file GUID and name to the adapter, then passes the result
 * message to ContidionSoaWorkFlow.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using MinoLix.Util.Xml;
using MinoLix.Language;

public partial class WorkFlow_WorkFlow_ExpertMind : EMSOABasePage
{
    private WorkFlowClientAdapter wfAdapter = new WorkFlowClientAdapter();
    private WorkFlowHandleParameter wfhp = new WorkFlowHandleParameter();
    /// <summary>
    /// Shared out targets for the adapter calls in both Page_Load and btnSubmit_Click.
    /// </summary>
    private string outXml;//调业务方法后的返回参数
    private string errMsg;//调业务方法后的返回参数
    /// <summary>
    /// Set only on the first load from the fetched row, so they are empty on postbacks.
    /// </summary>
    public string KeyValue = "";
    public string TableName = "";
    public string AnnexName = "";

    /// <summary>
    /// Label text stays empty until InitTranslate fills it in the user's language.
    /// </summary>
    public string ExpertMind = "";
    public string Prinple = "";
    public string SubmitTime = "";
    public string ExpertLimit = "";
    public string remindExpline = "";
    public string remindContent = "";

    public string UpAnex= "";
    public string Upload = "";
    public string Submit = "";
    public string ClickDownLoad = "";
   
    #region 页面初始化方法
    //载入多语言
    private void InitTranslate(string userID)
    {
        //初始化页面语言
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(userID);

        // Key 287 is used both for the ExpertLimit label and, below, as reminder Msg_1.
        GetEMLanguageRef(287, ref  ExpertLimit, ref ExpertLimit);
        GetEMLanguageRef(285, ref  ExpertMind, ref ExpertMind);
        GetEMLanguageRef(286, ref  remindExpline, ref remindExpline);
        GetEMLanguageRef(151, ref  Prinple, ref Prinple);
        GetEMLanguageRef(43, ref  SubmitTime, ref SubmitTime);
        GetEMLanguageRef(284, ref  remindContent, ref remindContent);
        GetEMLanguageRef(70, ref UpAnex, ref UpAnex);
        GetEMLanguageRef(80, ref Upload, ref Upload);
        GetEMLanguageRef(51, ref Submit, ref Submit);
        GetEMLanguageRef(39, ref ClickDownLoad, ref ClickDownLoad);

        //设置验证内容
        string Msg_1 = "";
        GetEMLanguageRef(287, ref  Msg_1, ref Msg_1);
        string Msg_2 = "";
        GetEMLanguageRef(288, ref  Msg_2, ref Msg_2);

        // Keys 287 and 288 are registered as client-side reminder text under the script name
        // "remind_Info1".
        EMLanguageRemindInfo remindInfo = new EMLanguageRemindInfo();
        remindInfo.Add(287, Msg_1);
        remindInfo.Add(288, Msg_2);
        this.ClientScriptBlockRegister("remind_Info1", remindInfo.JsRemindInfo());
    }
    /// <summary>
    /// 页面相关初始化内容
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Convert.ToInt32 turns a missing value (null) into 0 and throws on non-numeric text;
        // Page_Load has no try block around it.
        int GNID = Convert.ToInt32(XmlParam.GetParamValue("GNID"));
        string keyval = XmlParam.GetParamValue("keyVal");
        string userID = XmlParam.GetParamValue("UserId");
        // A new GUID is written on every request, postbacks included.
        HidGUID.Value = System.Guid.NewGuid().ToString();
        //审批意见征询只有一人时默认为common
        string remindType = "common";
        // The click handler picks its adapter call from this hidden field, not from the local
        // variable.
        HidRemindType.Value = remindType;
        wfhp.GNID = GNID;
        wfhp.PKInfo = keyval;
        wfhp.UserID = userID;
        // wfhp and the translations are rebuilt on every request, because the submit handler needs
        // wfhp too.
        InitTranslate(userID);

        if (!IsPostBack)
        {
            //根部征询人ID找到对应征询意见
            DataSet ds = new DataSet();
            if (remindType == "common")     //根据征询类型取得征询意见信息
            {
                // If the call returns false, the fields stay empty and errMsg is not shown.
                if (wfAdapter.GetSpecialExpertMindInfo(wfhp, out outXml, out errMsg))
                {
                    ds = DSXmlConvertor.GetDSFromXml(outXml);
                    // With no rows, an alert is written and loading stops before any field is
                    // filled.
                    if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                    {
                        Response.Write("<script>alert('没有待发表的意见');</script>");
                        return;
                    }
                    // Only the first row is used, even if several come back.
                    DataRow dr = ds.Tables[0].Rows[0];
                    // For example, name "Y" and ID "P01" show as "Y(P01)".
                    this.txtZRR.Value = dr["责任人姓名"].ToString() + "(" + dr["责任人"].ToString() + ")";
                    this.txtSubTime.Value = dr["提交时间"].ToString();
                    this.txtLimitTime.Value = dr["征询期限"].ToString();
                    // KeyValueHidd keeps 编号 across the postback, where btnSubmit_Click sends it to
                    // the adapter.
                    this.KeyValueHidd.Value = dr["编号"].ToString();
                    // The explanation is trimmed; the other fields are shown as returned.
                    this.txtMindExplain.Value = dr["提交说明"].ToString().Trim();

                    KeyValue = dr["编号"].ToString();
                    // TableName depends on the branch: "审批意见征询表" here and "征询财务意见表" in the finance
                    // branch.
                    TableName = "审批意见征询表";
                    AnnexName = (dr["征询附件文件名"]).ToString();
                }
            }
            else
            {
                if (wfAdapter.GetFinanceExpertMindInfo(wfhp, out outXml, out errMsg))   //取得意见财务征询信息 否则
                {
                    ds = DSXmlConvertor.GetDSFromXml(outXml);
                    if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                    {
                        Response.Write("<script>alert('没有待发表的意见');</script>");
                        return;
                    }
                    DataRow dr = ds.Tables[0].Rows[0];
                    this.txtZRR.Value = dr["责任人姓名"].ToString() + "(" + dr["责任人"].ToString() + ")";
                    this.txtSubTime.Value = dr["提交时间"].ToString();
                    this.txtLimitTime.Value = dr["征询期限"].ToString();
                    this.KeyValueHidd.Value = dr["编号"].ToString();
                    this.txtMindExplain.Value = dr["提交说明"].ToString().Trim();

                    KeyValue = dr["编号"].ToString();
                    TableName = "征询财务意见表";
                    AnnexName = (dr["征询附件文件名"]).ToString();
                }
            }
        }
    }
    #endregion

    #region 按钮方法的触发事件
    /// <summary>
    /// 提交征询意见按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The branch follows the posted-back HidRemindType value set during Page_Load.
        if (HidRemindType.Value == "common")
        {
            // The opinion text comes from MindArea, and the attachment GUID and name come from
            // txtFileGUID and txtFileName.
            if (this.wfAdapter.ExpressExpertMind(wfhp, this.KeyValueHidd.Value, this.MindArea.Value, txtFileGUID.Value, txtFileName.Value,out this.errMsg))
            {
                this.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>function aa(){alert('sd');}</script>");
                // On success, a fixed message is passed on; on failure, errMsg from the adapter is
                // passed on instead.
                GetContidionPageUrl(this.Context, "发表意见成功");
            }
            else
            {
                GetContidionPageUrl(this.Context, errMsg);
            }
        }
        else
        {
            // Same arguments as the other branch, but through the finance call.
            if (this.wfAdapter.ExpressFinanceMind(wfhp, this.KeyValueHidd.Value, this.MindArea.Value, txtFileGUID.Value, txtFileName.Value,out this.errMsg))
            {
                GetContidionPageUrl(this.Context, "发表意见成功");
            }
            else
            {
                GetContidionPageUrl(this.Context, errMsg);
            }
        }
    }
    #endregion

    #region 私有方法

    /// <summary>
    /// 得到根部条件跳转页面
    /// </summary>
    /// <param name="context">HttpContext</param>
    /// <param name="alertMsg">AlertMessage</param>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        // A new instance is made for each call, and the message is passed to it together with the
        // request context.
        ContidionSoaWorkFlow cc = new ContidionSoaWorkFlow();
        cc.ExectueContidionSOA(context, alertMsg);
    }
    #endregion
    /// <summary>
    /// Wrapper around protected variable Profile. Allows it
    /// to be accessed from user controls
    /// </summary>
    protected new 
 System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // A direct cast, so it throws InvalidCastException if Context.Profile is not a
            // DefaultProfile.
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Wrapper around protected variable ApplicationInstance. Allows it
    /// to be accessed from user controls
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
}
