/*
 * Fills a form that maps an expert to an employee, using named parameters read through XmlParam:
 * the employee ID and name, a date, and the expert's ID and name. Localized labels and two client
 * messages are registered only on the first request, while the parameters are copied into the
 * inputs on every request. The expert values go into public fields, the row index and citation
 * flag go into hidden inputs, and the current user's UserID goes into hidUserID.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using MinoLix.Util.Xml;


public class WebPage_EvaluationPaper_ExpertMappedEmployee : EMSessionPage
{
	protected HtmlInputHidden HidRowIndex;
	protected HtmlInputHidden hidCiteExpert;
	protected HtmlInputHidden hidUserID;
	protected HtmlInputText txtTestObj;
	protected HtmlButton btnSelectObj;
	protected HtmlInputText txtTestObjName;
	protected HtmlInputText txtDate;
	protected HtmlForm form1;

	public string ExpertEvalorID = "";
	public string ExpertEvalorName = "";

	public string ExpertMap = "专家员工映射";
	public string ExpertID = "专家编号";
	public string ExpertName = "专家名称";
	public string strUserID = "用户编号";
	public string strUserName = "用户名称";
	public string HoldTime = "有效日期";
	public string StrSave = "提交";
	public string StrSaveTit = "提交";
	public string StrClose = "关闭";
	public string StrCloseTit = "关闭";

	protected void Page_Load(object sender, EventArgs e)
	{
		base.Page_Load(sender, e);
		if (!IsPostBack)
		{
			InitLanguage();
		}
		//专家编号
		ExpertEvalorID = XmlParam.GetParamValue("ExpertEvalorID");
		ExpertEvalorName = XmlParam.GetParamValue("ExpertEvalorName");

		//员工
		string employeeID = XmlParam.GetParamValue("EmployeeID");
		// Because this also runs on postbacks, the parameter values replace whatever the browser
		// posted into these inputs.
		txtTestObj.Value = employeeID;

		string employeeName = XmlParam.GetParamValue("EmployeeName");
		txtTestObjName.Value = employeeName;
		
		string rowIndex = XmlParam.GetParamValue("RowIndex");

		//是否引用过
		string bsCiteExpert = XmlParam.GetParamValue("CiteExpertRelatPerson");

		//有效日期
		string dateString = XmlParam.GetParamValue("RunFinishTime");
		txtDate.Value = dateString;

		hidCiteExpert.Value = bsCiteExpert;
		HidRowIndex.Value = rowIndex;
		hidUserID.Value = UserID;

	}

	private void InitLanguage()
	{
		GetEMLanguageRef(3003001, ref ExpertMap, ref ExpertMap);
		GetEMLanguageRef(3003002, ref ExpertID, ref ExpertID);
		GetEMLanguageRef(3003003, ref ExpertName, ref ExpertName);
		GetEMLanguageRef(3003004, ref strUserID, ref strUserID);
		GetEMLanguageRef(602, ref strUserName, ref strUserName);
		GetEMLanguageRef(3003005, ref HoldTime, ref HoldTime);
		// Save and Close each receive a label and a title through separate fields, while the other
		// labels pass the same field twice.
		GetEMLanguageRef(524, ref StrSave, ref StrSaveTit);
		GetEMLanguageRef(124, ref StrClose, ref StrCloseTit);

		LanguageBase lang = new LanguageBase();
		lang.Add(3003006, "请选择有效日期！");
		lang.Add(3003007, "引用专家映射员工");
		//变量转换
		RegisterLanguageVariableOperator languageVarOper = new RegisterLanguageVariableOperator(lang, this.UILanguageEntity, Language);
		ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), languageVarOper.GetJsVarList());

	}

}
