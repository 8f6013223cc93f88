/*
 * Prepares the edit form for a business-assistance request. On the first request it localizes the
 * captions, registers localized client hint messages and fills the assistance-category drop-down
 * from base data. On every request it asks the workflow service whether assistance is allowed for
 * the current user, function code and source record, and if so it locks the category. sourceID,
 * funcode and currentUser are read at the top of Page_Load because that workflow query needs them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Language;

public partial class AlviNo_OtherModule_BussinessCooperateion_Assistance_EditAssistancePage : EMSessionPage
{
    public string sourceID;
    public string execMode;
    public string coajantantIDCaption = "协助人编号";
    public string assistantSubject = "协助描述";
    public string saveCaption = "保存";
    public string saveTitle;
    public string closeCaption = "关闭";
    public string closeTitle;
    public string peopdomCaption = "权限";
    public string editCaption = "修改";
    public string supplementCaption = "补充";
    public string addAssistCaption = "新增业务协助";
    public string currentUser;
    public int funcode;

    /// <summary>
    /// 工作流客户端适配器
    /// </summary>
    private WorkFlowClientAdapter WKAdapter = new WorkFlowClientAdapter();

    /// <summary>
    /// 加载方法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        currentUser = EMSessionBaseInfo.CurrentUserID;
        string language = EMSessionBaseInfo.Language;
        sourceID = XmlParam.GetParamValue("sourceID");
        funcode = EMModuleInfo.FunCode;
        if (!Page.IsPostBack)
        {
            //进行初始化
            Translate(language);
            LoadRemindInfo();
            //下拉项由视图状态恢复，只在首次加载时绑定
            BindSelect();
        }
        string strRetXml = string.Empty;
        string strError = string.Empty;
        bool allowAssist, executeRemind;
        string spsID;
        // This runs on postbacks too, so the category lock is applied again on every request. The
        // lock is applied only when the call itself succeeds and reports allowAssist; the other
        // outputs are not used here.
        if (WKAdapter.GetWorkFlowAssistantRefer().GetExecuteRemindFlag(funcode, sourceID, currentUser, out strRetXml, out strError, out allowAssist, out executeRemind, out spsID))
        {
            if (allowAssist)
            {
                AssType.Disabled = true;
                AssType.Value = "审批协助";
            }
        }
    }

    /// <summary>
    /// 绑定协助类别下拉列表
    /// </summary>
    private void BindSelect()
    {

        EMAssistanceServer svr = new EMAssistanceServer();

        //加载基础数据
        string strRetXml = "";
        string strError = "";
        // If the lookup fails, nothing is added and the drop-down keeps whatever items it already
        // had.
        if (svr.GetBaseData().GetBaseDataXml("业务协助类别表", out strRetXml, out strError))
        {
            //加载XML文档
            XmlDocument doc = XmlOperator.Load(strRetXml);

            //分析基础数据，构造下拉列表
            XmlNodeList list = XmlOperator.GetNodeList(doc, "协助类别");
                foreach (XmlNode node in list)
                {
                    // Each category node's inner text is both the display text and the submitted
                    // value, so duplicate category names give duplicate items.
                    ListItem item = new ListItem(node.InnerText, node.InnerText);
                    AssType.Items.Add(item);
                }
        }
    }

    /// <summary>
    /// 国际化加载
    /// </summary>
    /// <param name="language"></param>
    private void Translate(string language)
    {
        string strTip = string.Empty;
        // Each lookup passes the current field value by reference, so the Chinese defaults from
        // the field initializers are the starting values. Tooltips the page does not keep go into
        // the throwaway strTip.
        GetEMLanguageRef(511, ref coajantantIDCaption, ref strTip);
        GetEMLanguageRef(514, ref assistantSubject, ref strTip);
        GetEMLanguageRef(101, ref saveCaption, ref saveTitle);
        GetEMLanguageRef(124, ref closeCaption, ref closeTitle);
        GetEMLanguageRef(1022, ref peopdomCaption, ref strTip);
        GetEMLanguageRef(104, ref editCaption, ref strTip);
        GetEMLanguageRef(122, ref supplementCaption, ref strTip);
        GetEMLanguageRef(516, ref addAssistCaption, ref strTip);
    }

    /// <summary>
    /// 加载提示信息
    /// </summary>
    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo emInfo = new EMLanguageRemindInfo();
        string hint1 = "请选择协助员工";
        GetEMLanguageRef(1036, ref hint1, ref hint1);
        string hint2 = "输入长度超出范围";
        GetEMLanguageRef(1427, ref hint2, ref hint2);
        string hint3 = "提交失败";
        GetEMLanguageRef(862, ref hint3, ref hint3);
        // Unlike the other three hints, this one gets no language lookup, so it is registered
        // under key 1911 with its default text.
        string hint4 = "您不能向自己或责任人请求协助！";
        emInfo.Add(1036, hint1);
        emInfo.Add(1427, hint2);
        emInfo.Add(862, hint3);
        emInfo.Add(1911, hint4);
        ClientScriptBlockRegister("remind_Info", emInfo.JsRemindInfo());
    }
}
