/*
 * Office document editing page with electronic seals. Page_Load reads table, key value, image
 * field and open type from XmlParam and copies them into fields and hidden inputs. It then loads
 * language texts and looks up the record to get its responsible person and document name. From the
 * file extension it sets the Word or Excel mode. Next it checks workflow and permissions, adds the
 * user's real name and builds the ReadDoc URL. LoadSecSign then fills the seal list. The page may
 * return early when no document name is found or when permission is missing, and later steps are
 * then skipped.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.CommonService;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using Mirono.DEO.Typed;
using MinoLix.Javascript;
using System.Xml;
using System.Configuration;
using MinoLix.Translate;
using MinoLix.Language;
using EntityClass.Sign;

public partial class EMSoft_OtherModule_Office_OfficePageForSign : EMSessionPage
{
	public string URL = "";
	public string strOpenType = "";
	public string strDocName = "";
	public string strIsReadonly = "";
	public string strCantOpen = "不能装载文档控件。请在检查浏 览器的选项中检查浏览器的安全设置。";
	public string strTitle = "Office编辑页面";
	public string strHistory = "历史版本";
	public string strDoc1Name = "文件名称";
	public string strSave = "保存";
	public string strClose = "关闭";
	public string strRemind = "";
	public string strsignalert = "不能在该类型文档中使用安全签名印章!";
	public string strIsSave = "";
	public string strIsPrint = "";
	public string strFieldVal = "";
	public string strTableName = "";
	public string strImageField = "";
    /// <summary>
    /// Stays "Server" unless the officeSignMode app setting is non-empty.
    /// </summary>
    public string strSignMode = "Server";//印章模式 默认服务器模式 ：Server 客户端模式为：Client；
    protected string strImportWordType = "";
    public string notedit = "您并没有做任何修改";
    public string notLoading = "还未载入文档";
	protected void Page_Load(object sender, EventArgs e)
	{
        base.Page_Load(sender, e);
		

        String guid = this.GUID;   
		string filedName = this.XmlParam.GetParamValue("FieldName");
		this.strTableName = this.XmlParam.GetParamValue("TableName") ;
		this.strFieldVal = this.XmlParam.GetParamValue("FieldVal");
		this.strImageField = this.XmlParam.GetParamValue("ImageField");
		this.strOpenType = this.XmlParam.GetParamValue("OpenType");
		string docNameSaveField = this.XmlParam.GetParamValue("DocNameSaveField");
		this.txtUserCode.Value = base.EMSessionBaseInfo.CurrentUserID;
		this.txtGUID.Value = guid;
		this.txtUserId.Value = "修改人编号：" + this.UserID;
		this.txtFieldVal.Value = this.strFieldVal;
		this.txtImageField.Value = this.strImageField;
		this.txtTableName.Value = this.strTableName;
		EntitySet<MinoLix.EMData.EMUILanguage> uiLanguageEntity = base.UILanguageEntity;
        JavaScriptAdapter javaScriptAdapter = JavaScriptAdapter.UniqueInstance;
		javaScriptAdapter.Initiator = base.Response;
        if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["officeSignMode"]))
        {
            strSignMode = System.Configuration.ConfigurationManager.AppSettings["officeSignMode"];
        }


        // Left empty when XmlParam has no ImportWordType entry.
        if (XmlParam.Contains("ImportWordType"))
        {
            strImportWordType = XmlParam.GetParamValue("ImportWordType");
        }
        //加载多语言提示信息
        LoadLanguageInfo();


		string strImageNameVal = "";
		string fieldVal = "";
		string personalXmlVal = "";
		CalnoTro commonSer = new CalnoTro();
		// Loads the record's XML; the 责任人 node gives the responsible person, and the node named by
		// DocNameSaveField gives the document name.
		if (commonSer.GetDataXml(base.EMModuleInfo.FunCode, this.strFieldVal, out strImageNameVal, out fieldVal))
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(strImageNameVal);
			personalXmlVal = XmlOperator.GetInnerText(doc, "责任人");
			this.strDocName = XmlOperator.GetInnerText(doc, docNameSaveField);
		}
		// txtIsZrr becomes "false" only when a responsible person is recorded and is not the
		// current user; otherwise it is not changed.
		if (this.UserID != personalXmlVal && personalXmlVal != string.Empty)
		{
			this.txtIsZrr.Value = "false";
		}
		// Without a document name the method stops here, so the permission check, URL and seal
		// list are skipped, and URL stays "".
		if (this.strDocName == "")
		{
			return;
		}
		// Keeps the part after the last backslash and splits it on dots. "C:\\a\\report.v2.docx"
		// gives {"report","v2","docx"}; a name without a dot yields only itself.
		string[] strFieldArr = this.strDocName.Substring(strDocName.LastIndexOf('\\') + 1).Split(new char[] { '.' });
		// "1" marks Word files and "2" marks Excel files, compared case-insensitively; other
		// extensions leave strIsReadonly as "".
		if (strFieldArr[strFieldArr.Length - 1].ToLower() == "doc" || strFieldArr[strFieldArr.Length - 1].ToLower() == "docx")
		{
			this.strIsReadonly = "1";
		}
		if (strFieldArr[strFieldArr.Length - 1].ToLower() == "xls" || strFieldArr[strFieldArr.Length - 1].ToLower() == "xlsx")
		{
			this.strIsReadonly = "2";
		}
		// The match is case-sensitive and applies only to the English UI, where the blank-document
		// name is replaced by new_Doc.
		if (strFieldArr[strFieldArr.Length - 1] == "新建文件" &&
			base.EMSessionBaseInfo.Language == "English")
		{
			//新建文件用来区分初始空白文档
			this.strDocName = "new_Doc";
		}
		// The seal panel is shown only under the simplified Chinese translation version.
		this.divSecSign.Visible = false;
		if (TranslateVer.GetCurrentTranslateVerSign() == TranslateVer.EMTranslateVerSignControlls.ChinaSimplified)
		{
			this.divSecSign.Visible = true;
		}
		WorkFlowClientAdapter clientAdapter = new WorkFlowClientAdapter();
		string lastInstanceUser = "";
		// hidIsZsr is set to "true" only when the workflow lookup for this user, function and
		// record returns true.
		if (clientAdapter.GetWorkFlowAssistantRefer().GetLastInstanceUser(base.EMSessionBaseInfo.CurrentUserID, this.EMModuleInfo.FunCode, this.strFieldVal, out lastInstanceUser))
		{
			this.hidIsZsr.Value = "true";
		}
		EMDataCache.EMClientDataCache CacheProvider = new EMDataCache.EMClientDataCache();
        CacheProvider.DataCacheContainer = base.Application;

        EMPopedomBiz pb = new EMPopedomBiz();
        var rls = pb.GetPopedomData(base.EMSessionBaseInfo.CurrentUserID, this.EMModuleInfo.FunCode);


        EntitySet<MinoLix.EMData.PopedomOperate> cacheEntitySet = new EntitySet<MinoLix.EMData.PopedomOperate>(rls);
		// An empty permission set shows an alert and ends the method before the print flag, user
		// name, URL and seals are set.
		if (cacheEntitySet == null || cacheEntitySet.Items.Count == 0)
		{
			string userWarn2 = "您没有权限访问";
			javaScriptAdapter.Alert(userWarn2);
			return;
		}
		// A permission set with no entry for this function code is treated the same as no
		// permission.
		MinoLix.EMData.PopedomOperate entity = cacheEntitySet.FindFirst("FunctionID", this.EMModuleInfo.FunCode);
		if (entity == null)
		{
			string userWarn = "您没有权限访问";
			javaScriptAdapter.Alert(userWarn);
			return;
		}
		// strIsPrint holds the lowercased text of the Output permission.
		this.strIsPrint = entity.Output.ToString().ToLower();
		string userRealNameXmlVal = "";
		string fieldValVal = "";
		// Query 104 by user ID returns the real name, and the hidden field becomes
		// "修改人编号：<id>,姓名：<name>".
		if (commonSer.GetViewDataXml(104, this.UserID, out userRealNameXmlVal, out fieldValVal))
		{
			XmlDocument doc = XmlOperator.Load(userRealNameXmlVal);
			this.txtUserId.Value = this.txtUserId.Value + ",姓名：" + XmlOperator.GetInnerText(doc, "姓名");
		}

		{
            string param = Request.QueryString["XmlParam"];
            // Passes the page GUID and the raw XmlParam query value to ReadDoc.aspx, both
            // URL-encoded.
            URL = "ReadDoc.aspx?GUID=" + HttpUtility.UrlEncode(guid) + "&XmlParam=" + HttpUtility.UrlEncode(param);
			LoadSecSign();
		}
	}
	/// <summary>
	/// Each lookup overwrites a default string by its numeric key. It then registers client script
	/// variables built from a LanguageBase filled with keys 187009, 9810062 and 9810063 and their
	/// default texts.
	/// </summary>
	private void LoadLanguageInfo()
	{
		string tmpVal = "";
		//获取功能权序列号、program_language、uilanguage表的Label字段
		#region
		base.GetEMLanguageRef(1603, ref this.strRemind, ref this.strRemind);
		base.GetEMLanguageRef(187001, ref this.strTitle, ref this.strTitle);
		base.GetEMLanguageRef(722, ref this.strHistory, ref this.strHistory);
		base.GetEMLanguageRef(846, ref this.strDoc1Name, ref this.strDoc1Name);
		// Save and Close pass tmpVal as the second reference, so only their first argument is the
		// page field.
		base.GetEMLanguageRef(101, ref this.strSave, ref tmpVal);
		base.GetEMLanguageRef(124, ref this.strClose, ref tmpVal);
		base.GetEMLanguageRef(187008, ref this.strCantOpen, ref this.strCantOpen);
		base.GetEMLanguageRef(9810061, ref this.strsignalert, ref this.strsignalert);
        base.GetEMLanguageRef(187009, ref this.notedit, ref this.notedit);
        base.GetEMLanguageRef(9810062, ref this.notLoading, ref this.notLoading);
        
		#endregion

        //多语言
        LanguageBase lang = new LanguageBase();
        lang.Add(187009, "您并没有做任何修改");
        lang.Add(9810062, "还未载入文档！");
        lang.Add(9810063, "您没有做任何修改！");
        RegisterLanguageVariableOperator langOperator = new RegisterLanguageVariableOperator(lang, UILanguageEntity, Language);
        // A new GUID is used as the script key, so the block does not clash with keys from other
        // registrations.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), langOperator.GetJsVarList());
	}
	/// <summary>
	/// In any mode other than Browse, adds each of the user's seals with UseFlag=1 to the dropdown,
	/// with the seal name as text and the seal ID as value. With no such seal, it puts a message in
	/// the seal panel instead. In browseBadge mode it also hides the add button. In Browse mode the
	/// panel is emptied.
	/// </summary>
	private void LoadSecSign()
	{
		if (this.strOpenType != "Browse")
		{
			SignBll signBll = new SignBll();
			DataSet ds = signBll.GetSignList(base.EMSessionBaseInfo.CurrentUserID);
			// Only rows with UseFlag=1 are listed; the first table of the returned set is assumed
			// to exist.
			DataRow[] drs = ds.Tables[0].Select("UseFlag=1");
			if (drs.Length > 0)
			{
				for (int i = 0; i < drs.Length; i++)
				{
					ListItem item = new ListItem();
					item.Text = drs[i]["SignName"].ToString();
					item.Value = drs[i]["SignID"].ToString();
					this.ddl_SignList.Items.Add(item);
				}
			}
			else
			{

				string strMsg = "您还没有适用的电子签章!";
                GetEMLanguageRef(9810060, ref strMsg, ref strMsg);
				this.divSecSign.InnerHtml = strMsg;
				if (this.strOpenType == "browseBadge")//表格中印章查看(由于没有权限，是查看状态)，没有安全签名的时候，不允许点击添加印章按钮
				{
					this.cmdAddData.Visible = false;
				}
			}
		}
		else
		{
			this.divSecSign.InnerHtml = "";
		}
	}
}
