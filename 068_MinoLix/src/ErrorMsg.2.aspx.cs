/*
 * On every load, sets the browser title of the error page; the class derives from the plain Page
 * rather than the session base page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Contract_ErrorMsg : System.Web.UI.Page
{
    #region 方法体
    /// <summary>
    /// 页面运载时
    /// </summary>
    /// <param name="sender">发送者</param>
    /// <param name="e">事件参数</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Page.Title = "示例软件--协同合同管理平台";
    }
    #endregion
}
