/*
 * Prepares an Office document viewing page. Page_Load reads its settings from XmlParam into fields
 * and hidden inputs, registers localized client text, then sorts the file by extension. Names
 * outside the Office list are redirected to a download page, and Word and Excel names set a
 * read-only mode. It then loads the stored file, checks whether the user is the responsible person
 * or the last workflow user, and reads the function permission that decides printing. Finally it
 * points URL at ReadDoc.aspx with the same GUID and XmlParam. A failed file fetch or permission
 * check alerts through the shared JavaScriptAdapter and stops the load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using MinoLix.UpLoadFile.BL;
using RemObjects.SDK.Types;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Util;
using MinoLix.UpLoadFile;
using MinoLix.Javascript;
using MinoLix.EMData;
using MinoLix.DataCache;
using Mirono.DEO.Typed;

public partial class EMSoft_OtherModule_Office_OfficeBrowsePage : EMSessionPage, IRequiresSessionState
{
    #region 变量
    #region Page types
    /// <summary>
    /// URL stays empty unless Page_Load reaches its last step.
    /// </summary>
    public string URL = "";
    public string strOpenType = "";
    public string strDocName = "";
    /// <summary>
    /// Holds "1" for Word files and "2" for Excel files, and stays empty otherwise; Page_Load sets
    /// it from the extension.
    /// </summary>
    public string strIsReadonly = "";
    public string strCantOpen = "不能装载文档控件。请在检查浏 览器的选项中检查浏览器的安全设置。";
    public string strTitle = "Office编辑页面";
    public string strDoc1Name = "文件名称";
    public string strClose = "关闭";
    public string strRemind = "";
    /// <summary>
    /// Holds the lowercased text of the permission row's Output value.
    /// </summary>
    public string strIsSave = "";
    public string strIsPrint = "";
    public string strFieldVal = "";
    public string strTableName = "";
    public string strImageField = "";
    public string notLoading = "还未载入文档";
    #endregion
    #endregion
    /// <summary>
    /// 页面加载
    /// </summary>
    #region Method types
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The same GUID goes into txtGUID and into the ReadDoc.aspx address at the end, so this
        // page and the document request it points to carry the same value.
        string gid = GUID;
        string fieldName = XmlParam.GetParamValue("FieldName");
        this.strTableName = XmlParam.GetParamValue("TableName");
        this.strFieldVal = XmlParam.GetParamValue("FieldVal");
        this.strImageField = XmlParam.GetParamValue("ImageField");
        this.strOpenType = XmlParam.GetParamValue("OpenType");
        this.strDocName = XmlParam.GetParamValue("DocName");
        string docDUID = XmlParam.GetParamValue("DocDUID");

        this.txtUserCode.Value = EMSessionBaseInfo.CurrentUserID;
        txtGUID.Value = gid;
        txtUserId.Value = "修改人编号：" + UserID; //系统上下文参数
        this.txtFieldVal.Value = strFieldVal;
        this.txtImageField.Value = strImageField;
        this.txtTableName.Value = strTableName;

        var languageEntity = this.UILanguageEntity;
        // 客户端代码中调用C#代码，需要使用EMTech.Javascript.JavaScriptAdapter类的提供的函数。
        // 这个类为单件模式，调用时需要传入响应的对象。
        MinoLix.Javascript.JavaScriptAdapter jsAdapter = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;

        // The adapter is one shared instance, so Response must be assigned before any Alert call
        // on this request.
        jsAdapter.Initiator = Response;

        this.LoadLanguageInfo();


        // With no document name the page stops after filling the hidden fields and language text,
        // and URL stays empty.
        if (strDocName == "")
        {
            return;
        }
        //获取文件类型
        try
        {
            // Takes the part after the last backslash and splits it on dots, so the last element
            // is the extension. For example, "D:\docs\plan.v2.DOCX" gives "plan", "v2", "DOCX",
            // which is checked as "docx". A name with no dot yields itself, which is how "新建文件"
            // (new file) matches. Any exception in this block is swallowed and loading continues.
            string[] arrDocName = strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split('.');
            // Every allowed extension is compared in lower case except the new-file marker, which
            // must match exactly.
            if (arrDocName[arrDocName.Length - 1].ToLower() != "doc" && arrDocName[arrDocName.Length - 1].ToLower() != "xls" && arrDocName[arrDocName.Length - 1].ToLower() != "ppt" && arrDocName[arrDocName.Length - 1].ToLower() != "vsd" && arrDocName[arrDocName.Length - 1].ToLower() != "mpp" && arrDocName[arrDocName.Length - 1].ToLower() != "wps" && arrDocName[arrDocName.Length - 1].ToLower() != "docx" && arrDocName[arrDocName.Length - 1].ToLower() != "xlsx" && arrDocName[arrDocName.Length - 1].ToLower() != "pptx" && arrDocName[arrDocName.Length - 1] != "新建文件")
            {
                //如果是非Office文件则直接下载并打开文件
                string urllink = "../UpLoadFile/DownLoadDocument.aspx?FieldName=" + Encryptor.Base64enCode(fieldName)
                                + "&TableName=" + Encryptor.Base64enCode(strTableName)
                                + "&FieldVal=" + Encryptor.Base64enCode(strFieldVal)
                                + "&ImageField=" + Encryptor.Base64enCode(strImageField)
                                + "&DocName=" + Encryptor.Base64enCode(strDocName);
                // Every parameter is Base64-encoded for the download page.
                Response.Redirect(urllink);
                return;
            }
            //文件类型为doc doc.设置为只读
            if (arrDocName[arrDocName.Length - 1].ToLower() == "doc" || arrDocName[arrDocName.Length - 1].ToLower() == "docx")
            {
                strIsReadonly = "1";
            }
            // Excel files get mode "2", distinct from Word's "1"; other Office types leave the
            // field empty.
            if (arrDocName[arrDocName.Length - 1].ToLower() == "xls" || arrDocName[arrDocName.Length - 1].ToLower() == "xlsx")
                strIsReadonly = "2";
            // Only English sessions rename the new-file marker; other languages keep the Chinese
            // name.
            if (arrDocName[arrDocName.Length - 1] == "新建文件" && EMSessionBaseInfo.Language == "English")
            {
                this.strDocName = "new_Doc";
            }
        }
        catch
        {
        }

        //取得文件
        Binary binaryVar = new Binary();//客户端接收到的字节流
        string msg1 = "";

        MinoLix.UpLoadFile.UpLoadFileSer proxyUpLoadFileSer = new MinoLix.UpLoadFile.UpLoadFileSer();
        // On failure msg1 carries the service's message, which is alerted before the page stops.
        bool isSuccess = proxyUpLoadFileSer.GetImageFieldVal(docDUID, fieldName, strFieldVal, strImageField, strTableName, out binaryVar, out msg1);
        if (!isSuccess)
        {
            jsAdapter.Alert(msg1);
            return;
        }


        string strData = "";
        string resultUserId = "";
        //获取修改责任人，如果当前登录用户为修改责任人则可以修改签章
        if (new MinoLix.CommonService.CalnoTro().GetDataXml(this.EMModuleInfo.FunCode, this.strFieldVal, out strData, out msg1))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strData);
            resultUserId = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "责任人");
        }
        // Signature editing is withdrawn only when a responsible person is recorded and it is
        // someone else. With no record, txtIsZrr keeps its markup value.
        if (this.UserID != resultUserId && resultUserId != string.Empty)
        {

            this.txtIsZrr.Value = "false";
        }
        //设置是否是指派任务用户，若是其也可以修改签章
        WorkFlowClientAdapter wfAssistent = new WorkFlowClientAdapter();
        string msg;
        // A true result marks the user as the last workflow instance user, which sets hidIsZsr to
        // "true".
        if (wfAssistent.GetWorkFlowAssistantRefer().GetLastInstanceUser(EMSessionBaseInfo.CurrentUserID, EMModuleInfo.FunCode, strFieldVal, out msg))
        {
            this.hidIsZsr.Value = "true";
        }

        #region 从数据缓存中取得数据
        EMDataCache.EMClientDataCache emDataCache = new EMDataCache.EMClientDataCache();
        emDataCache.DataCacheContainer = this.Application;
        EntitySet<PopedomOperate> popedomData = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(EMSessionBaseInfo.CurrentUserID, EMModuleInfo.FunCode));
        // An empty permission set alerts "您没有权限访问" (no access permission) and stops; a missing row
        // for this function code does the same just below.
        if (popedomData == null || popedomData.Items.Count == 0)
        {
            string blankMsg = "您没有权限访问";
            jsAdapter.Alert(blankMsg);
            return;

        }
        PopedomOperate popedom = popedomData.FindFirst("FunctionID", EMModuleInfo.FunCode);
        if (popedom == null)
        {
            string blankMsg = "您没有权限访问";
            jsAdapter.Alert(blankMsg);
            return;
        }
        strIsPrint = popedom.Output.ToString().ToLower();

        string strValue = "";
        string breakMsg = "";
        // View 104 is queried with UserID, and when it returns, the 姓名 (name) node is appended to
        // the modifier text.
        if (new MinoLix.CommonService.CalnoTro().GetViewDataXml(104, UserID, out strValue, out breakMsg))
        {
            XmlDocument xmlWGLX = XmlOperator.Load(strValue);

            //增加修改人姓名显示
            this.txtUserId.Value += ",姓名：" + XmlOperator.GetInnerText(xmlWGLX, "姓名");
        }

        // XmlParam is passed on raw from the query string, so ReadDoc.aspx reads the same
        // parameters.
        this.URL = "ReadDoc.aspx?GUID=" + gid + "&XmlParam=" + Request.QueryString["XmlParam"];
        #endregion

    }
    /// <summary>
    /// 加载语言属性
    /// </summary>
    private void LoadLanguageInfo()
    {
        // temp receives the second output for strClose, leaving only the first ref tied to that
        // field.
        string temp = "";
        GetEMLanguageRef(1603, ref strRemind, ref strRemind);
        GetEMLanguageRef(187001, ref strTitle, ref strTitle);
        GetEMLanguageRef(846, ref strDoc1Name, ref strDoc1Name);
        GetEMLanguageRef(124, ref strClose, ref temp);
        GetEMLanguageRef(187008, ref strCantOpen, ref strCantOpen);
        GetEMLanguageRef(9810062, ref notLoading, ref notLoading);
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        // Only key 9810062, with its default text, goes into the client-side variable list.
        lb.Add(9810062, "还未载入文档！");
        RegisterLanguageVariableOperator parage = new RegisterLanguageVariableOperator(lb, this.UILanguageEntity, this.Language);
        // A new GUID key on each call means ClientScript never treats the block as a duplicate, so
        // it is registered every time the method runs.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), parage.GetJsVarList());
    }
    #endregion
}
