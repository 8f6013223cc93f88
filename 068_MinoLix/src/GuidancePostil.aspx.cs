/*
 * Lets the current user enter a postil against a source record, optionally with an attachment, and
 * save it. Page_Load reads the source ID, function code and user, and looks up the source table
 * name. It also registers translated prompt texts for client script, and on first load it fills
 * the responsible-person field. btnSubmit_Click either inserts a new postil or updates the one in
 * HidPostilID, depending on HidIsEdit. On success it hands the prompt to AssociateInfo.aspx
 * through Server.Transfer.
 */
using MinoLix.Util.Xml;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.EMGeneral;
using MinoLix.EMData;

using MinoLix.Util.Str;
using MinoLix.Language;



public partial class GuidancePostil : EMSessionPage
{
    #region 构造声明相关类对象

    private WorkFlowClientAdapter wfAdapter = new WorkFlowClientAdapter();
    private WorkFlowHandleParameter wfhp = new WorkFlowHandleParameter();
    GuidancePostilBll PostilDBHelp = new GuidancePostilBll();

    public string KeyValue = "";//archive主键
    public string TableName = "";//表名
    public string AnnexName = "";//上传文档
    public string ExpertMind = "增加批示";//专家意见登记
    public string Prinple = "批示人";//责任人
    public string SubmitTime = "提交时间";//提交时间
    public string ExpertLimit = "";//请输入意见
    public string remindExpline = "";//请输入批示内容
    public string remindContent = "批示内容";
    public string UpAnex = "上传附件";
    public string Upload = "上传";
    public string Submit = "提交";
    /// <summary>
    /// Filled from language entry 39 by InitTranslate.
    /// </summary>
    public string ClickDownLoad = "";
    public string strMsg = "";
    private string strSourceID = "";//同专家意见主键，当工作流中为传入专家意见主键。(过度使用)
    private string strSourceType = "";//批示来源主表名称
    private int iCode = 0;//当前模块功能代码
    private string strUserId = "";
    private string strUserName = "";
    private string errMsg = "";
    #endregion

    #region 多语言翻译
    /// <summary>
    /// 多语言翻译
    /// </summary>
    /// <param name="userID"></param>
    private void InitTranslate(string userID)
    {
        // The same variable is passed for both ref arguments, so whatever the lookup writes ends
        // up in that one field.
        this.GetEMLanguageRef(287, ref ExpertLimit, ref ExpertLimit);
        this.GetEMLanguageRef(286, ref remindExpline, ref remindExpline);
        this.GetEMLanguageRef(39, ref ClickDownLoad, ref ClickDownLoad);

        string strExpertLimit = "";
        GetEMLanguageRef(287, ref strExpertLimit, ref strExpertLimit);

        string strPostilLimit = "";
        GetEMLanguageRef(288, ref strPostilLimit, ref strPostilLimit);

        // Texts 287 and 288 are registered under their codes in a client script block keyed
        // "remind_Info1".
        EMLanguageRemindInfo message = new EMLanguageRemindInfo();
        message.Add(287, strExpertLimit);
        message.Add(288, strPostilLimit);


        ClientScriptBlockRegister("remind_Info1", message.JsRemindInfo());
    }
    #endregion

    #region page load/btn click

    /// <summary>
    /// Page load
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 页面加载以及多语言加载

        base.Page_Load(sender, e);
        //主键 GUID 单据检索KeyValue、 功能模块检索模块代码iCode、 用户检索strUserId
        this.HidGUID.Value = this.GUID;
        // Page fields are recreated on each request, so strSourceID, iCode, strUserId and
        // strSourceType are set on every load, postbacks included. btnSubmit_Click reads them
        // after this has run. SourceID comes from the XML parameters, not the query string.
        strSourceID = XmlParam.GetParamValue("SourceID");
        iCode = EMModuleInfo.FunCode;
        strUserId = EMSessionBaseInfo.CurrentUserID;
        //获取批示来源主表名称
        strSourceType = PostilDBHelp.SelSourceType(iCode);

        InitTranslate(strUserId);
        if (!IsPostBack)
        {
            strUserName = PostilDBHelp.SelUserName(strUserId);
            // Shows the name followed by the user ID in brackets, e.g. "Name(u01)".
            txtZRR.Value = strUserName + "(" + strUserId + ")";
            // Starts as "false", so an update made without a new attachment uses the
            // three-argument UpdatePostil.
            this.txtFileChanged.Value = "false";

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(PostilDBHelp.SelPostilInfoByUserID(strSourceID, iCode, strUserId)))
            {
                this.HidIsEdit.Value = "false";
            }
            else
            {
                this.HidIsEdit.Value = "false";
            } 
        }

        #endregion   
    }

    /// <summary>
    /// 提交批示
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        bool operateFlag = false;

        bool isEdit = false;
        // The open checkbox is stored as 1 or 0.
        int isOpen = this.chkbox_IsOpen.Checked ? 1 : 0;
        if (this.HidIsEdit.Value == "true")
        {
            isEdit = true;
        }
     
        try
        {
            // Insert and update transfer away only when they succeed. A false result leaves the
            // user on this page with no message.
            if (!isEdit)
            {  
                if (PostilDBHelp.InsertPostil(strSourceID, strSourceType, iCode, this.areaPostil.Value,
                                                     strUserId, isOpen , this.txtFileGUID.Value, this.txtFileName.Value,this.Application))
                {
                    this.Context.Items.Add("PromptInfo", "添加批示成功");
                    // Context.Items carries the prompt because Server.Transfer keeps the same
                    // request context. The transfer ends this request with a ThreadAbortException.
                    // The catch below sees it, but the runtime rethrows it, so the transfer still
                    // completes.
                    Server.Transfer("~/WebPage/GuidancePostil/AssociateInfo.aspx");
                }
            }
            else
            {
                //更新批示
                if (this.txtFileChanged.Value == "true")//如果修改了附件
                {
                    // The attachment's GUID and name are passed only when the file-changed flag is
                    // "true". Otherwise the overload without attachment values is used.
                    operateFlag = PostilDBHelp.UpdatePostil(this.HidPostilID.Value, this.areaPostil.Value, isOpen,
                                                    txtFileGUID.Value, txtFileName.Value,this.Application);
                }
                else
                {
                    operateFlag = PostilDBHelp.UpdatePostil(this.HidPostilID.Value, this.areaPostil.Value, isOpen);
                }
                if (operateFlag)
                {
                    this.Context.Items.Add("PromptInfo", "更新批示成功");
                    Server.Transfer("~/WebPage/GuidancePostil/AssociateInfo.aspx");
                }
            }
        }
        catch (Exception ex)
        {
            errMsg = ex.Message;
        }
    }

    #endregion


}
