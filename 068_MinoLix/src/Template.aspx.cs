/*
 * Prepares the bookmark template editor in one of three modes taken from the ModifyType query
 * value. "add" starts empty with today's date and the current user. "copy" loads an existing
 * template but gives it a new name, date and owner, and any other value edits the template as
 * stored. Loaded values go into inputs and hidden fields, and the template content is stored
 * through UpLoadFileBiz so that only its temporary GUID reaches the page. InitUI then sets
 * localized captions, and InitJsVar registers localized message variables.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BusinessPrimitive;
using MinoLix.UpLoadFile.BL;

using MinoLix.DataBaseClient;
public partial class WebPage_FormatBookmark_Template : EMSessionPage {
    public string strModifyType = "";        //区分是编辑还是复制（复制生成新的模板）
    public string strTemplateId = "";
    protected void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);
        txtGUID.Value = GUID;
        txtAppID.Value = base.EMSessionBaseInfo.AppID;
        hidLanguage.Value = Language;
        // ModifyType must be present, because Equals is called on this value below and a null
        // value throws.
        strModifyType = Request.QueryString["ModifyType"];

 
        txtcurrentUserID.Value = this.EMSessionBaseInfo.CurrentUserID;
        hidModifyType.Value = strModifyType;

        // This code has no IsPostBack check, so the fields are rewritten on every request,
        // postbacks included.
        if (strModifyType.Equals("add")) {
            // ToShortDateString formats the date with the current thread's culture.
            register.Value = DateTime.Now.ToShortDateString(); 
            hiddGNID.Value = EMModuleInfo.FunCode.ToString();
            txtUser.Value = EMSessionBaseInfo.CurrentUserID;
        } else {
            string strError = "";
            BMTemplateBLL bll = new BMTemplateBLL();
 
            strTemplateId = Request.QueryString["templateId"];         //获取选择的模板的ID
            hidEidtBookTemplateID.Value = strTemplateId;

            // Without a templateId, or when GetTemplate returns false, the template fields keep
            // their markup values.
            if (!string.IsNullOrEmpty(strTemplateId)) {
                object obj = null;
                bool result = bll.GetTemplate(strTemplateId, out strError, out obj);            //获取选择的模板的信息
                if (result) {
                    // The out object is cast without a check, so on success GetTemplate must
                    // return an EMBookmarkTemplate.
                    EMBookmarkTemplate templateEntiry = (EMBookmarkTemplate)obj;
                    remarks.Value = templateEntiry.Remark;
                    hiddGNID.Value = EMModuleInfo.FunCode.ToString();
                    txtGNID.Value = templateEntiry.MainGNID.ToString();

                    // A copy keeps the source's remarks, departments, public flag and JSON, but
                    // takes a new name, today's date and the current user.
                    if (strModifyType.Equals("copy")) {
                        register.Value = DateTime.Now.ToShortDateString();   
                        WordTemplateName.Value = "复制的新模板";
                        txtUser.Value = EMSessionBaseInfo.CurrentUserID;
                    } else {
                        WordTemplateName.Value = templateEntiry.TemplateName;              //当修改的时候加载模板名称
                        register.Value = templateEntiry.CreateTime.ToString();
                        txtUser.Value = templateEntiry.UserID;
                    }

                    //访问部门
                    txtDeptCodeList.Value = templateEntiry.DeptCodeList;

                    //是否共有
                    pubFlag.Checked = templateEntiry.OpenFlag;


                    //关联集版
                    hidEditAssociateJson.Value = templateEntiry.AssociateJson;
                    //书签批注
                    hidEditBookMarkJson.Value = templateEntiry.BookMarkJson;

                    string tempGuid = "";   //Guid取出来的文件Guid，写到页面上。
                    UpLoadFileBiz biz = new UpLoadFileBiz();
                    // The content bytes are stored as a temporary record, and only the returned
                    // GUID is written to the page.
                    biz.SaveBinaryDataToDB(templateEntiry.Content, out tempGuid);//保存二进制文件为临时文件 
                    hidTempGUID.Value = tempGuid;






                }          
                
            }
        }
        InitUI();
        InitJsVar();
    }


    /// <summary>
    /// Each GetEMLanguage call overwrites uiTitle and tooltip. These then become the next control's
    /// text and its title attribute, so each call must come before the assignments it feeds.
    /// </summary>
    public void InitUI() {
        string uiTitle = "";
        string tooltip = "";
        //模版名称
        GetEMLanguage(638, out uiTitle, out tooltip);
        lblTName.Text = uiTitle;
        lblTName.Attributes.Add("title", tooltip);
        //功能编号
        GetEMLanguage(652, out uiTitle, out tooltip);
        lblFunId.Text = uiTitle;
        lblFunId.Attributes.Add("title", tooltip);

        

        //导入
        GetEMLanguage(9810077, out uiTitle, out tooltip);
        btnUpload.Value = uiTitle;
        btnUpload.Attributes.Add("title", tooltip);

        //模板设计
        GetEMLanguage(9810078, out uiTitle, out tooltip);
        btnUpload0.Value = uiTitle;
        btnUpload0.Attributes.Add("title", tooltip);
        //使用部门
        GetEMLanguage(9810079, out uiTitle, out tooltip);
        lblDep.Text = uiTitle;
        lblDep.Attributes.Add("title", tooltip);
        //选择
        GetEMLanguage(9810080, out uiTitle, out tooltip);
        btnSelDep.Value = uiTitle;
        btnSelDep.Attributes.Add("title", tooltip);
        // btnSelFun reuses the caption and tooltip fetched for btnSelDep.
        btnSelFun.Value = uiTitle;
        btnSelFun.Attributes.Add("title", tooltip);
        //所属用户
         GetEMLanguage(601, out uiTitle, out tooltip);
         lblUser.Text = uiTitle;
        lblUser.Attributes.Add("title", tooltip);
        //相关关联
        GetEMLanguage(328, out uiTitle, out tooltip);
        lblConRel.Text = uiTitle;
        lblConRel.Attributes.Add("title", tooltip);
        //创建日期
        GetEMLanguage(625, out uiTitle, out tooltip);
        lblCreateDate.Text = uiTitle;
        lblCreateDate.Attributes.Add("title", tooltip);
 
        //是否公用
        GetEMLanguage(382, out uiTitle, out tooltip);
        lblPublic.Text = uiTitle;
        lblPublic.Attributes.Add("title", tooltip);
        //保存
        GetEMLanguage(101, out uiTitle, out tooltip);
        lblSave.Text = uiTitle;
        lblSave.Attributes.Add("title", tooltip);
        //用途
        GetEMLanguage(9810082, out uiTitle, out tooltip);
        lblUseFor.Text = uiTitle;
        lblUseFor.Attributes.Add("title", tooltip);
        //关闭
        GetEMLanguage(124, out uiTitle, out tooltip);
        lblClose.Text = uiTitle;
        lblClose.Attributes.Add("title", tooltip);

        GetEMLanguage(9810169, out uiTitle, out tooltip);
        lblAbandon.Text = uiTitle;
        lblAbandon.Attributes.Add("title", tooltip);

        GetEMLanguage(9810168, out uiTitle, out tooltip);
        lblCopy.Text = uiTitle;
        lblCopy.Attributes.Add("title", tooltip);
    }
    public void InitJsVar() {
        // Each Add pairs a message number with a default text. RegisterLanguageVariableOperator
        // turns that list into JavaScript variables for the page language.
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        lb.Add(9810031, "请选择功能编号！");
        lb.Add(9810140, "模板名称不能为空，请填写!");
        lb.Add(9810141, "使用部门不能为空，请选择！");
        lb.Add(9810142, "功能编号不能为空，请选择！");
        lb.Add(9810143, "请导入并且设计模板！");
        lb.Add(9810038, "上传文件！");

        lb.Add(608, "添加成功！");
        lb.Add(214, "修改成功！");
        RegisterLanguageVariableOperator op = new RegisterLanguageVariableOperator(lb, this.UILanguageEntity, Language);
        // A fresh GUID key keeps this block from colliding with any other registration. The
        // three-argument overload adds no script tags, so GetJsVarList output is written exactly
        // as returned.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), op.GetJsVarList());
        
    }
     
}
