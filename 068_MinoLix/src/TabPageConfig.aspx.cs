/*
 * Prepares a tab-configuration dialog on first load. It stores the session GUID and module
 * function code in hidden fields, replaces the default button and form texts with localized ones,
 * and reads the iframe size from the query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public partial class EMSoft_Configure_TabPageConfig_TabPageConfig : EMSessionPage
{
    /// <summary>
    /// Defaults for the public texts; SetControlValue passes them by ref to GetEMLanguageRef, which
    /// may replace them.
    /// </summary>
    public   string strcmdAddName = "增加";          //增加的名字
    public   string strcmdAddTitle = "增加";        //增加的提示信息

    public   string strcmdEditName = "修改";          //编辑的名字
    public   string strcmdEditTitle = "修改";        //编辑的提示信息

    public   string strcmdDelName = "删除";          //删除的名字
    public   string strcmdDelTitle = "删除";        //删除的提示信息

    public   string strcmdCloseName = "关闭";         //关闭的名字
    public   string strcmdClostTitle = "关闭";       //关闭的提示信息

    public   string strFormTitle = "配置页签";      //窗体的名称
    public   string SelectData = "选择操作的数据！";       //请选择数据
    public   int ifrobjH;
    public  int ifrobjW;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            base.Page_Load(sender, e);
            this.txtGUID.Value = this.GUID;
            this.txtFunCode.Value = this.EMModuleInfo.FunCode.ToString();

            SetControlValue();

            // ifrobjH and ifrobjW must be integer query values or int.Parse throws; the height is
            // reduced by 70, so ifrobjH=500 gives 430. On postbacks both fields stay 0.
            ifrobjH = int.Parse(Request.QueryString["ifrobjH"]) - 70;
            ifrobjW = int.Parse(Request.QueryString["ifrobjW"]);
        }    
    }
    /// <summary>
    /// 设置指定控件的显示值
    /// </summary>
    private void SetControlValue()
    {
        this.GetEMLanguageRef(340, ref strFormTitle, ref strFormTitle);   //窗体名称
        
        this.GetEMLanguageRef(102, ref strcmdAddName, ref strcmdAddTitle);   //增加

        this.GetEMLanguageRef(104, ref strcmdEditName, ref strcmdEditTitle);  //修改

        this.GetEMLanguageRef(106, ref strcmdDelName, ref strcmdDelTitle);  //删除

        this.GetEMLanguageRef(124, ref strcmdCloseName, ref strcmdClostTitle);   //关闭

        this.GetEMLanguageRef(261, ref SelectData, ref SelectData);   //选择操作的数据
    }
}
