/*
 * Page code-behind that, after the base page load, copies the session grid mode and the dataset
 * GUID into hidden inputs so client script can read them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class WebPage_DController_DC_DetailTransfer : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtGridMode;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 页面事件
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender">对象</param>
    /// <param name="e">事件参数</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        txtGridMode.Value = EMSessionBaseInfo.GridMode;
        txtGUID.Value = GUID;
    }
    #endregion
}
