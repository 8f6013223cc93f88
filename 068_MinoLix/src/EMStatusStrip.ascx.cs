/*
 * Fills a status strip's labels. Title captions for user, department, post, online and version are
 * looked up through a language manager backed by the application data cache. The employee name and
 * department are then taken from EMPDataSet, and the post's name and number from PostDataSet.
 * EMLanguage, EMPDataSet and PostDataSet must be assigned before this control's Load, because
 * Page_Load reads each of them once.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Contract_UserControl_EMStatusStrip : System.Web.UI.UserControl
{
	protected System.Web.UI.WebControls.Label lab_UserTitle;
	protected System.Web.UI.WebControls.Label lab_UserID;
	protected System.Web.UI.WebControls.Label lab_deptNameTitle;
	protected System.Web.UI.WebControls.Label lab_deptName;
	protected System.Web.UI.WebControls.Label lab_postTitle;
	protected System.Web.UI.WebControls.Label Label5;
	protected System.Web.UI.WebControls.Label lab_verTitle;
	protected System.Web.UI.WebControls.Label lab_ver;
	protected System.Web.UI.WebControls.Label lab_onlineTitle;

	private string _language;

	/// <summary>
	/// 语言
	/// </summary>
	public string EMLanguage
	{
		get { return _language; }
		set { _language = value; }
	}
	private System.Data.DataSet _EMPDataSet;

	/// <summary>
	/// 员工档案数据集
	/// </summary>
	public System.Data.DataSet EMPDataSet
	{
		get { return _EMPDataSet; }
		set { _EMPDataSet = value; }
	}
	private System.Data.DataSet _PostDataSet;

	/// <summary>
	/// 岗位档案数据集
	/// </summary>
	public System.Data.DataSet PostDataSet
	{
		get { return _PostDataSet; }
		set { _PostDataSet = value; }
	}
	public string PostId;
	public string postName;
	protected void Page_Load(object sender, EventArgs e)
	{
		string strUserTitle = "用户名称";
		string strDeptTitle = "部门名称";
		string strOnline = "在线员工";
		string strVer = "版本信息";
		string strPostTitle = "当前岗位";


		EMDataCache.EMClientDataCache dccp = new EMDataCache.EMClientDataCache();
		dccp.DataCacheContainer = Application;
		// Built from EMLanguage and the cache's EMUILanguage, which is why the cache container is
		// assigned on the line before.
		EMLanguageManage boLanguage = new EMLanguageManage(this._language, dccp.EMUILanguage);
		strUserTitle = boLanguage.GetLanguageCaption(156);
		strDeptTitle = boLanguage.GetLanguageCaption(432);
		strOnline = boLanguage.GetLanguageCaption(434);
		strPostTitle = boLanguage.GetLanguageCaption(440);
		strVer = boLanguage.GetLanguageCaption(1901);

		lab_UserTitle.Text = strUserTitle;
		lab_deptNameTitle.Text = strDeptTitle;
		lab_postTitle.Text = strPostTitle;
		lab_onlineTitle.Text = strOnline;
		lab_verTitle.Text = strVer;

		// Only row 0 of table 0 is read, and any later rows are ignored. When the helper reports
		// the set as empty, both labels keep their markup text.
		if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this._EMPDataSet))
		{
			DataRow drEmp = _EMPDataSet.Tables[0].Rows[0];
			lab_UserID.Text = drEmp["姓名"].ToString();
			lab_deptName.Text = drEmp["部门名称"].ToString();
		}
		if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this._PostDataSet))
		{
			DataRow r = _PostDataSet.Tables[0].Rows[0];
			// Post values go into public fields rather than labels, so PostId and postName stay
			// null when PostDataSet is empty.
			this.postName = r["岗位名称"].ToString();
			this.PostId = r["岗位编号"].ToString();
		}
		lab_ver.Text = "";
	}

	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			// The 'as' cast yields null instead of throwing when the context profile is not a
			// DefaultProfile.
			return this.Context.Profile as System.Web.Profile.DefaultProfile;
		}
	}

	protected System.Web.HttpApplication ApplicationInstance
	{
		get { return this.Context.ApplicationInstance; }
	}
}
