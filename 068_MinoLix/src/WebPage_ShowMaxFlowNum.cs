/*
 * Reports the current maximum flow number. Page_Load reads six values from XmlParam, passes them
 * in order to ShowMaxFlowNumBLL.GetMaxFlowNum, and writes the result after a fixed label meaning
 * "current maximum flow number:". The text goes out through Response.Write during Page_Load, so it
 * comes before anything the page markup renders.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Util.Xml;

public partial class WebPage_ShowMaxFlowNum : EMSessionPage, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string strAccountType = XmlParam.GetParamValue("accountType");
        string strExecDept = XmlParam.GetParamValue("execDept");
        string strBizCatalog = XmlParam.GetParamValue("bizCatalog");
        string strRetYear = XmlParam.GetParamValue("retYear");
        string strProgramCharacter = XmlParam.GetParamValue("programCharacter");
        // The values are passed by position, so their order in the call must match GetMaxFlowNum's
        // parameters.
        string strFlowNum = XmlParam.GetParamValue("flowNum");

        ShowMaxFlowNumBLL showMaxFlowNumBLL = new ShowMaxFlowNumBLL();
        string s = showMaxFlowNumBLL.GetMaxFlowNum(strAccountType, strExecDept, strBizCatalog, strRetYear, strProgramCharacter, strFlowNum);
        // The result is not formatted or checked before it is written.
        this.Response.Write("当前最大流水号：" + s);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_ShowMaxFlowNum()
    {
    }
}
