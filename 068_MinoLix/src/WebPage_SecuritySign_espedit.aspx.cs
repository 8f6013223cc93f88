/*
 * Lists electronic seal records in a GridView and prepares the captions and client message texts
 * used when adding, editing or deleting seals. Page_Load binds the list on every request, seeds
 * the hidden GUID and user id only on the first request, then translates every caption and sets
 * the application id. UILanguageTitle also relabels the grid columns and binds the grid a second
 * time, so the new headers and empty-data text apply to the data already bound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.Language;
using EntityClass.Sign;

public partial class WebPage_SecuritySign_espedit : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    //印章列表
    protected string lang_SealFileList = "电子印章文件列表";
    //新增印章
    protected string lang_AddSeal = "新增印章";
    //没有数据！
    protected string lang_NoData = "没有数据！";
    //印章名称
    protected string lang_SealName = "印章名称";
    //印章文件名
    protected string lang_SealFileName = "印章文件名";
    //是否启用
    protected string lang_IsEnable = "是否启用";
    //编辑
    protected string lang_Edit = "编辑";
    //删除
    protected string lang_Delete = "删除";
    //印章维护
    protected string lang_SealMaintenance = "印章维护";
    //印章使用人
    protected string lang_SealUser = "印章使用人";
    //印章描述
    protected string lang_SealDescription = "印章描述";
    //印章创建者
    protected string lang_SealCreator = "印章创建者";
    //印章口令
    protected string lang_SealPassword = "印章口令";
    //确认口令
    protected string lang_ConfirmPassword = "确认口令";
    //启用标志
    protected string lang_EnableMark = "启用标志";
    //印章源文件
    protected string lang_SealSourceFile = "印章源文件";
    //保存
    protected string lang_Save = "保存";
    //关闭
    protected string lang_Close = "关闭";
    //控件装载提示
    protected string lang_promoteInfo = "不能装载印章管理控件。请在检查浏览器的选项中检查浏览器的安全设置。";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Bound before UILanguageTitle runs, so the grid is bound twice per request when it has
        // more than five columns.
        BindSignList();

        if (!IsPostBack)
        {
            // Filled only on the first request, while txtAppID below is refreshed on every
            // request.
            hidGUID.Value = GUID;
            txtUserId.Value = UserID;
        }

        //多语言翻译
        // On every request, postbacks included: each response needs its own client language
        // variables, and the captions start from their Chinese defaults on each request.
        UILanguageTitle();

        txtAppID.Value = this.EMSessionBaseInfo.AppID;
    }

    private void BindSignList()
    {
        SignBll bll = new SignBll();
        DataSet ds = bll.GetSignList("");
        GridView1.DataSource = ds;
        GridView1.DataBind();
    }

    private void UILanguageTitle()
    {
        // Each caption is passed in both ref slots with its Chinese default, and the lookup result
        // replaces it. 101 and 124 are the same keys the other pages use for their save and close
        // captions.
        GetEMLanguageRef(9810113, ref lang_SealFileList, ref lang_SealFileList);
        GetEMLanguageRef(9810114, ref lang_AddSeal, ref lang_AddSeal);
        GetEMLanguageRef(9810115, ref lang_NoData, ref lang_NoData);
        GetEMLanguageRef(9810116, ref lang_SealName, ref lang_SealName);
        GetEMLanguageRef(9810117, ref lang_SealFileName, ref lang_SealFileName);
        GetEMLanguageRef(9810118, ref lang_IsEnable, ref lang_IsEnable);
        GetEMLanguageRef(161, ref lang_Edit, ref lang_Edit);
        GetEMLanguageRef(106, ref lang_Delete, ref lang_Delete);
        GetEMLanguageRef(9810119, ref lang_SealMaintenance, ref lang_SealMaintenance);
        GetEMLanguageRef(9810120, ref lang_SealUser, ref lang_SealUser);
        GetEMLanguageRef(9810121, ref lang_SealDescription, ref lang_SealDescription);
        GetEMLanguageRef(9810122, ref lang_SealCreator, ref lang_SealCreator);
        GetEMLanguageRef(9810123, ref lang_SealPassword, ref lang_SealPassword);
        GetEMLanguageRef(9810124, ref lang_ConfirmPassword, ref lang_ConfirmPassword);
        GetEMLanguageRef(9810125, ref lang_SealSourceFile, ref lang_SealSourceFile);
        GetEMLanguageRef(623, ref lang_EnableMark, ref lang_EnableMark);
        GetEMLanguageRef(101, ref lang_Save, ref lang_Save);
        GetEMLanguageRef(124, ref lang_Close, ref lang_Close);
        GetEMLanguageRef(9810126, ref lang_promoteInfo, ref lang_promoteInfo);

        #region 设置页面语言
        // These messages are not looked up here. Each default text is registered with its numeric
        // key, and RegisterLanguageVariableOperator turns them, using the current language, into
        // JavaScript variables emitted under the remindjs key.
        LanguageBase LB = new LanguageBase();
        LB.Add(9810104, "请输入印章名称");
        LB.Add(9810105, "请输入印章创建人");
        LB.Add(9810106, "请选择印章使用人");
        LB.Add(9810108, "印章口令不能为空或者不一致"); 
        LB.Add(9810107, "请选择印章源文件");
        LB.Add(1099, "创建印章错误");
        LB.Add(613, "密码长度必须大于6位！");
        LB.Add(9810109, "操作提示");
        LB.Add(211, "保存成功");
        LB.Add(9810110, "员工编号");
        LB.Add(9810111, "姓名");
        LB.Add(9810112, "您确定要删除此印章么");
        LB.Add(213, "删除成功！");
        RegisterLanguageVariableOperator lvo = new RegisterLanguageVariableOperator(LB, UILanguageEntity, Language);
        ClientScriptBlockRegister("remindjs", lvo.GetJsVarList());
        #endregion

        GridView1.EmptyDataText = lang_NoData;
        //列表绑定标题
        if (GridView1.Columns.Count > 5)
        {
            GridView1.Columns[1].HeaderText = lang_SealName;
            GridView1.Columns[2].HeaderText = lang_SealFileName;
            GridView1.Columns[3].HeaderText = lang_IsEnable;
            GridView1.Columns[4].HeaderText = lang_Edit;
            GridView1.Columns[5].HeaderText = lang_Delete;
            // Rebinding renders the rows again under the new header texts.
            GridView1.DataBind();
        }
    }
}
